/*
 * Shows a three-colour overprint target and lets the user switch between up to three measurement
 * conditions, M0, M1 and M3, each with its own tolerance editor panel. SetTargetInk enables a
 * condition only when it is in the supported list and Color1 of the target has data for it. It
 * then passes the target to that condition's panel and selects the first available condition in
 * the order M0, M1, M3. Finally it fills the names and swatches and shows only the selected panel.
 * Clicks on a condition's label or radio button rerun the same selection switch, while the other
 * public setters forward their settings to all three panels through ExecuteOnCreateThread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;
using AlraLio.UI;
using AlraLio.Utility;

namespace ATSIICore.UI.Targets
{
    public partial class Pnl3ColorOverprintEditor : UserControl
    {
        #region @@@ Variables @@@

        /// <summary>
        /// Read only by ReloadInkAndName and ReloadColorSwatch, which are reached only from
        /// SetTargetInk after this field is assigned.
        /// </summary>
        private Target3ColorOverprint _targetInk;
        /// <summary>
        /// SetTargetInk overwrites this only when at least one condition qualifies; otherwise the
        /// earlier value stays and ReloadSelectedMeasurementCondition applies it again.
        /// </summary>
        private DeviceMeasurementCondition _selectedMeasurementCondition;

        #endregion

        #region @@@ Constructor @@@

        public Pnl3ColorOverprintEditor()
        {
            InitializeComponent();
        }

        #endregion

        #region @@@ PUBLIC Methods @@@

        public void SetTargetInk(Target3ColorOverprint targetInk, IList<DeviceMeasurementCondition> supportedMeasurementConditions)
        {
            this.ExecuteOnCreateThread(delegate
            {
                // Layout is suspended for the whole batch of enable, select and visibility changes
                // and resumed once at the end.
                SuspendLayout();

                _targetInk = targetInk;

                // All three conditions are first reset to disabled and unselected, so nothing from
                // a previously shown target survives unless the checks below turn it back on.
                _lblColorimetricM0.Enabled = false;
                _rdColorimetricM0.Enabled = false;
                _rdColorimetricM0.Selected = false;

                _lblColorimetricM1.Enabled = false;
                _rdColorimetricM1.Enabled = false;
                _rdColorimetricM1.Selected = false;

                _lblColorimetricM3.Enabled = false;
                _rdColorimetricM3.Enabled = false;
                _rdColorimetricM3.Selected = false;

                // A condition qualifies only if the caller supports it and Color1 has data for it;
                // Color2 and Color3 are not checked. A panel whose condition does not qualify is
                // not given the new target.
                if (supportedMeasurementConditions.Contains(DeviceMeasurementCondition.ColorimetricM0) && targetInk.TargetColor.Color1.HasColorDataFor(DeviceMeasurementCondition.ColorimetricM0))
                {
                    _lblColorimetricM0.Enabled = true;
                    _rdColorimetricM0.Enabled = true;
                    _rdColorimetricM0.Selected = true;

                    _pnlTarTolEditorM0.SetTargetOverprint(targetInk, DeviceMeasurementCondition.ColorimetricM0);

                    _selectedMeasurementCondition = DeviceMeasurementCondition.ColorimetricM0;
                }

                if (supportedMeasurementConditions.Contains(DeviceMeasurementCondition.ColorimetricM1) && targetInk.TargetColor.Color1.HasColorDataFor(DeviceMeasurementCondition.ColorimetricM1))
                {
                    _lblColorimetricM1.Enabled = true;
                    _rdColorimetricM1.Enabled = true;

                    // M1 becomes the selection only when M0 did not qualify. For example, if only
                    // M1 and M3 qualify, M1 is selected and M3 is enabled but left unselected.
                    if (!_rdColorimetricM0.Selected)
                    {
                        _rdColorimetricM1.Selected = true;
                        _selectedMeasurementCondition = DeviceMeasurementCondition.ColorimetricM1;
                    }

                    _pnlTarTolEditorM1.SetTargetOverprint(targetInk, DeviceMeasurementCondition.ColorimetricM1);
                }

                if (supportedMeasurementConditions.Contains(DeviceMeasurementCondition.ColorimetricM3) && targetInk.TargetColor.Color1.HasColorDataFor(DeviceMeasurementCondition.ColorimetricM3))
                {
                    _lblColorimetricM3.Enabled = true;
                    _rdColorimetricM3.Enabled = true;

                    // M3 is selected only when neither M0 nor M1 was selected above, which
                    // completes the M0, M1, M3 priority order.
                    if (!_rdColorimetricM0.Selected && !_rdColorimetricM1.Selected)
                    {
                        _rdColorimetricM3.Selected = true;
                        _selectedMeasurementCondition = DeviceMeasurementCondition.ColorimetricM3;
                    }

                    _pnlTarTolEditorM3.SetTargetOverprint(targetInk, DeviceMeasurementCondition.ColorimetricM3);
                }

                // Names and swatches are filled before the selection is applied. The selection
                // step then sets the radio states again and shows only the matching panel.
                ReloadInkAndName();
                ReloadSelectedMeasurementCondition();

                ResumeLayout(true);
            });
        }

        /// <summary>
        /// Forwarded to all three panels whether or not their condition is enabled, so a panel is
        /// already configured when it later becomes visible.
        /// </summary>
        public void SetDensityVisibleControls(bool isDensityOnly)
        {
            this.ExecuteOnCreateThread(() => {
                _pnlTarTolEditorM0.SetDensityVisibleControls(isDensityOnly);
                _pnlTarTolEditorM1.SetDensityVisibleControls(isDensityOnly);
                _pnlTarTolEditorM3.SetDensityVisibleControls(isDensityOnly);
            });
        }

        public void SetFilterEditable(bool isFilterEditable)
        {
            this.ExecuteOnCreateThread(() => {
                _pnlTarTolEditorM0.SetFilterEditable(isFilterEditable);
                _pnlTarTolEditorM1.SetFilterEditable(isFilterEditable);
                _pnlTarTolEditorM3.SetFilterEditable(isFilterEditable);
            });
        }

        /// <summary>
        /// The same three lists are handed to every panel. Targets, action tolerances and control
        /// tolerances are therefore editable in the same way under every measurement condition.
        /// </summary>
        public void SetEditableTarTols(List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
        {
            this.ExecuteOnCreateThread(() => {
                _pnlTarTolEditorM0.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                _pnlTarTolEditorM1.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                _pnlTarTolEditorM3.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            }); 
        }

        #endregion

        #region @@@ PRIVATE Methods @@@

        private void ReloadInkAndName()
        {
            ReloadColorSwatch();

            _lblName.Text = _targetInk.TargetColor.ColorName;

            _colorName1.Text = _targetInk.TargetColor.Color1.ColorName;
            _colorName2.Text = _targetInk.TargetColor.Color2.ColorName;
            _colorName3.Text = _targetInk.TargetColor.Color3.ColorName;
        }

        private void ReloadColorSwatch()
        {
            // EmptySwatch is cleared after each colour is set because the designer starts every
            // swatch as empty.
            _colorSwatch.Color = _targetInk.TargetColor.GetColor();
            _colorSwatch.EmptySwatch = false;

            _colorSwatch1.Color = _targetInk.TargetColor.Color1.GetColor();
            _colorSwatch1.EmptySwatch = false;

            _colorSwatch2.Color = _targetInk.TargetColor.Color2.GetColor();
            _colorSwatch2.EmptySwatch = false;

            _colorSwatch3.Color = _targetInk.TargetColor.Color3.GetColor();
            _colorSwatch3.EmptySwatch = false;
        }

        private void ReloadSelectedMeasurementCondition()
        {
            // Values other than the three listed cases match no branch and leave radios and panels
            // unchanged. Each case selects exactly one radio and shows exactly one panel.
            switch (_selectedMeasurementCondition)
            {
                case DeviceMeasurementCondition.ColorimetricM0:
                    _rdColorimetricM0.Selected = true;
                    _rdColorimetricM1.Selected = false;
                    _rdColorimetricM3.Selected = false;

                    _pnlTarTolEditorM0.Visible = true;
                    _pnlTarTolEditorM1.Visible = false;
                    _pnlTarTolEditorM3.Visible = false;

                    break;

                case DeviceMeasurementCondition.ColorimetricM1:
                    _rdColorimetricM0.Selected = false;
                    _rdColorimetricM1.Selected = true;
                    _rdColorimetricM3.Selected = false;

                    _pnlTarTolEditorM0.Visible = false;
                    _pnlTarTolEditorM1.Visible = true;
                    _pnlTarTolEditorM3.Visible = false;

                    break;

                case DeviceMeasurementCondition.ColorimetricM3:
                    _rdColorimetricM0.Selected = false;
                    _rdColorimetricM1.Selected = false;
                    _rdColorimetricM3.Selected = true;

                    _pnlTarTolEditorM0.Visible = false;
                    _pnlTarTolEditorM1.Visible = false;
                    _pnlTarTolEditorM3.Visible = true;

                    break;
            }
        }

        /// <summary>
        /// Both the M0 label and the M0 radio button are wired to this handler, so clicking either
        /// one selects M0 and swaps the visible panel.
        /// </summary>
        private void OnM0Clicked(object sender, EventArgs e)
        {
            SuspendLayout();
            _selectedMeasurementCondition = DeviceMeasurementCondition.ColorimetricM0;
            ReloadSelectedMeasurementCondition();
            ResumeLayout(true);
        }

        private void OnM1Clicked(object sender, EventArgs e)
        {
            SuspendLayout();
            _selectedMeasurementCondition = DeviceMeasurementCondition.ColorimetricM1;
            ReloadSelectedMeasurementCondition();
            ResumeLayout(true);
        }

        private void OnM3Clicked(object sender, EventArgs e)
        {
            SuspendLayout();
            _selectedMeasurementCondition = DeviceMeasurementCondition.ColorimetricM3;
            ReloadSelectedMeasurementCondition();
            ResumeLayout(true);
        }

        #endregion
    }
}
