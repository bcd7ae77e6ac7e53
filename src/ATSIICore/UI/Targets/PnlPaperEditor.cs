/*
 * Edits one paper target under up to three measurement conditions, M0, M1 and M3. Each condition
 * has its own label, radio button and PnlPaperTarTolEditor, and only the selected condition's
 * editor is visible. SetTargetInk loads the target, enables the conditions that qualify and picks
 * the initial one. The other public methods run on the control's creating thread and forward
 * settings to all three editors. UpdateLABValues replaces the target's colour data from handheld
 * readings, then refreshes the editors and the swatch.
 */
using ATSIICore.Targets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.ColorEnumerations;
using AlraLio.UI.Scalable.Control;
using AlraLio.Utility;

namespace ATSIICore.UI.Targets
{
    public partial class PnlPaperEditor : ScalablePanel
    {
        /// <summary>
        /// Set only by SetTargetInk and read without a null check by UpdateLABValues and the reload
        /// methods, so SetTargetInk must run before them.
        /// </summary>
        private TargetPaper _targetInk;
        /// <summary>
        /// Changed only when a condition qualifies in SetTargetInk or its radio or label is
        /// clicked; if no condition qualifies, it keeps its previous value.
        /// </summary>
        private DeviceMeasurementCondition _selectedMeasurementCondition;

		public PnlPaperEditor()
		{
			InitializeComponent();
		}

		public void SetTargetInk(TargetPaper targetInk, IList<DeviceMeasurementCondition> supportedMeasConditions)
		{
            // The whole body runs through ExecuteOnCreateThread on the thread that created the
            // control, so callers on other threads can use it.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
            {
                this.SuspendLayout();
                _targetInk = targetInk;

                // Every pair is first disabled and unselected so a repeated call with fewer
                // qualifying conditions leaves no stale enabled or selected controls.
                _lblColorimetricM0.Enabled = false;
                _rdColorimetricM0.Enabled = false;
                _rdColorimetricM0.Selected = false;
                _lblColorimetricM1.Enabled = false;
                _rdColorimetricM1.Enabled = false;
                _rdColorimetricM1.Selected = false;
                _lblColorimetricM3.Enabled = false;
                _rdColorimetricM3.Enabled = false;
                _rdColorimetricM3.Selected = false;

                // A condition qualifies only if the device supports it and the target has colour
                // data for it. Selection precedence is M0, then M1, then M3. For example, with M1
                // and M3 both qualifying, M1 is selected and M3 is only enabled.
                if (supportedMeasConditions.Contains(DeviceMeasurementCondition.M0) && targetInk.TargetColor.HasColorDataFor(DeviceMeasurementCondition.M0))
                {
                    _lblColorimetricM0.Enabled = true;
                    _rdColorimetricM0.Enabled = true;
                    _rdColorimetricM0.Selected = true;
                    _pnlTarTolEditorM0.SetTargetPaper(targetInk, DeviceMeasurementCondition.M0);
                    _selectedMeasurementCondition = DeviceMeasurementCondition.M0;
                }

                if (supportedMeasConditions.Contains(DeviceMeasurementCondition.M1) && targetInk.TargetColor.HasColorDataFor(DeviceMeasurementCondition.M1))
                {
                    _lblColorimetricM1.Enabled = true;
                    _rdColorimetricM1.Enabled = true;
                    // This relies on the M0 radio having been reset above, so Selected is true
                    // only if M0 qualified in this call.
                    if (!_rdColorimetricM0.Selected)
                    {
                        _rdColorimetricM1.Selected = true;
                        _selectedMeasurementCondition = DeviceMeasurementCondition.M1;
                    }
                    _pnlTarTolEditorM1.SetTargetPaper(targetInk, DeviceMeasurementCondition.M1);
                }

                if (supportedMeasConditions.Contains(DeviceMeasurementCondition.M3) && targetInk.TargetColor.HasColorDataFor(DeviceMeasurementCondition.M3))
                {
                    _lblColorimetricM3.Enabled = true;
                    _rdColorimetricM3.Enabled = true;
                    if (!_rdColorimetricM0.Selected && !_rdColorimetricM1.Selected)
                    {
                        _rdColorimetricM3.Selected = true;
                        _selectedMeasurementCondition = DeviceMeasurementCondition.M3;
                    }
                    _pnlTarTolEditorM3.SetTargetPaper(targetInk, DeviceMeasurementCondition.M3);
                }

                // Runs after the sub-editors are loaded; ReloadSelectedMeasurementCondition then
                // syncs the radios and shows only the selected editor.
                ReloadInkAndName();
                ReloadSelectedMeasurementCondition();
                this.ResumeLayout(true);
            });
        }

        /// <summary>
        /// Forwarded to all three editors, including those whose condition is disabled.
        /// </summary>
        public void SetDensityVisibleControls(bool isDensityOnly)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
            {
                _pnlTarTolEditorM0.SetDensityVisibleControls(isDensityOnly);
                _pnlTarTolEditorM1.SetDensityVisibleControls(isDensityOnly);
                _pnlTarTolEditorM3.SetDensityVisibleControls(isDensityOnly);
            });
        }

        public void SetFilterEditable(bool isFilterEditable)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
            {
                _pnlTarTolEditorM0.SetFilterEditable(isFilterEditable);
                _pnlTarTolEditorM1.SetFilterEditable(isFilterEditable);
                _pnlTarTolEditorM3.SetFilterEditable(isFilterEditable);
            });
        }

        public void UpdateLABValues(IList<Handheld.HandheldData> handheldDatas)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
            {
                // Each reading becomes a ColorData combining its own reflectances with the
                // illuminant/observer from the target's data for the reading's colorimetric
                // condition and the density status from its densitometric condition. The target
                // must therefore already hold data for both conditions.
                List<ColorData> colorDatas = handheldDatas.Select(hhData => new ColorData(hhData.GetReflectanceArray(), _targetInk.TargetColor.ColorDataFor(hhData.ColorimetricMeasurementCondition).GetIllumObs(), _targetInk.TargetColor.ColorDataFor(hhData.DensitometricMeasurementCondition).GetDensityStatus(), hhData.CalSpaceType, hhData.ColorimetricMeasurementCondition)).ToList();
                // A new list is assigned in place of the current one, so the target's data now
                // comes only from these readings.
                _targetInk.TargetColor.ColorDataList = colorDatas;

                // Each editor re-reads values after the list changes, whether or not it is
                // visible.
                _pnlTarTolEditorM0.UpdateLabValues();
                _pnlTarTolEditorM1.UpdateLabValues();
                _pnlTarTolEditorM3.UpdateLabValues();
                ReloadColorSwatch();
            });
        }

		/// <summary>
		/// The same three attribute lists go to every editor, so editability cannot differ per
		/// condition.
		/// </summary>
		public void SetEditableTarTols(List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
		{
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
            {
                _pnlTarTolEditorM0.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                _pnlTarTolEditorM1.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                _pnlTarTolEditorM3.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            });
        }
        private void ReloadInkAndName()
        {
            ReloadColorSwatch();
            _lblName.Text = _targetInk.TargetColor.ColorName;
        }

        private void ReloadColorSwatch()
        {
            _colorSwatch.Color = _targetInk.TargetColor.GetColor();
            // The designer starts the swatch as empty, so this flag must be cleared for the loaded
            // colour to show.
            _colorSwatch.EmptySwatch = false;
        }

        private void ReloadSelectedMeasurementCondition()
        {
            // A value other than M0, M1 or M3 matches no case and leaves selection and visibility
            // as they were.
            switch (_selectedMeasurementCondition)
            {
                case DeviceMeasurementCondition.M0:
                    _rdColorimetricM0.Selected = true;
                    _rdColorimetricM1.Selected = false;
                    _rdColorimetricM3.Selected = false;
                    _pnlTarTolEditorM0.Visible = true;
                    _pnlTarTolEditorM1.Visible = false;
                    _pnlTarTolEditorM3.Visible = false;
                    break;

                case DeviceMeasurementCondition.M1:
                    _rdColorimetricM0.Selected = false;
                    _rdColorimetricM1.Selected = true;
                    _rdColorimetricM3.Selected = false;
                    _pnlTarTolEditorM0.Visible = false;
                    _pnlTarTolEditorM1.Visible = true;
                    _pnlTarTolEditorM3.Visible = false;
                    break;

                case DeviceMeasurementCondition.M3:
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
        /// The designer wires this to both the M0 label and the M0 radio. Suspending layout batches
        /// the three visibility changes into one layout pass.
        /// </summary>
        private void OnM0Clicked(object sender, EventArgs e)
		{
            this.SuspendLayout();
			_selectedMeasurementCondition = DeviceMeasurementCondition.M0;
			ReloadSelectedMeasurementCondition();
            this.ResumeLayout(true);
        }

		private void OnM1Clicked(object sender, EventArgs e)
		{
            this.SuspendLayout();
            _selectedMeasurementCondition = DeviceMeasurementCondition.M1;
			ReloadSelectedMeasurementCondition();
            this.ResumeLayout(true);
        }

		private void OnM3Clicked(object sender, EventArgs e)
		{
            this.SuspendLayout();
            _selectedMeasurementCondition = DeviceMeasurementCondition.M3;
			ReloadSelectedMeasurementCondition();
            this.ResumeLayout(true);
        }
	}
}
