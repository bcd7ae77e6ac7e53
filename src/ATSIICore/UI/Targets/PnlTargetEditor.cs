using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using Handheld;
using AlraLio.ColorEnumerations;
using AlraLio.UI.Scalable;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.UI.TigerStudio;
using AlraLio.Utility;

namespace ATSIICore.UI.Targets
{
    /// <summary>
    /// This control is used to display and edit target ink values.
    /// </summary>
    public partial class PnlTargetEditor : ScalablePanel
    {

        #region Private fields

        /// <summary>
        /// This private field stores an instance of a TargetInk object.
        /// </summary>
        private TargetInk _targetInk;

        /// <summary>
        /// Stores the currently selected illum/ob combination.
        /// </summary>
        private DeviceMeasurementCondition _selectedMeasurementCondition;
        #endregion Private fields
        #region Public methods

        /// <summary>
        /// This constructor creates a new instance of an PnlTargetEditor control.
        /// </summary>
        public PnlTargetEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method sets the target ink to be displayed and editable.
        /// </summary>
        /// <param name="targetInk">A TargetInk object.</param>
        public void SetTargetInk(TargetInk targetInk)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
           {
               // Suspending layout batches all enable, select and visibility changes into the
               // single ResumeLayout(true) at the end.
               SuspendLayout();

               // Passing all three conditions means none is filtered by instrument support, only
               // by the presence of color data.
               SetTargetInk(targetInk, new[] { DeviceMeasurementCondition.MCOND_BAB_M0, DeviceMeasurementCondition.MCOND_BAB_M1, DeviceMeasurementCondition.MCOND_BAB_M2 });
               _targetInk = targetInk;
               // Clearing all three first matters for two reasons. Controls from a previous ink
               // must not stay enabled when the new ink lacks that condition, and the M1 and M2
               // checks below read Selected from these radios.
               _lblColorimetricM0.Enabled = _rdColorimetricM0.Enabled = _rdColorimetricM0.Selected = false;
               _lblColorimetricM1.Enabled = _rdColorimetricM1.Enabled = _rdColorimetricM1.Selected = false;
               _lblColorimetricM3.Enabled = _rdColorimetricM3.Enabled = _rdColorimetricM3.Selected = false;

               if (targetInk.TargetColor.HasColorDataFor(DeviceMeasurementCondition.MCOND_BAB_M0))
               {
                   _lblColorimetricM0.Enabled = _rdColorimetricM0.Enabled = _rdColorimetricM0.Selected = true;
                   _pnlTarTolEditorM0.SetTargetInk(targetInk, DeviceMeasurementCondition.MCOND_BAB_M0);
                   _selectedMeasurementCondition = DeviceMeasurementCondition.MCOND_BAB_M0;
               }

               if (targetInk.TargetColor.HasColorDataFor(DeviceMeasurementCondition.MCOND_BAB_M1))
               {
                   _lblColorimetricM1.Enabled = _rdColorimetricM1.Enabled = true;

                   // Selection priority is M0, then M1, then M2. The first condition with data is
                   // selected, and later ones are only enabled.
                   if (!_rdColorimetricM0.Selected)
                   {
                       _rdColorimetricM1.Selected = true;
                       _selectedMeasurementCondition = DeviceMeasurementCondition.MCOND_BAB_M1;
                   }

                   // The editor gets the ink whether or not M1 is selected, so switching radios
                   // needs no reload. Editors for conditions without data keep whatever ink they
                   // were given before.
                   _pnlTarTolEditorM1.SetTargetInk(targetInk, DeviceMeasurementCondition.MCOND_BAB_M1);
               }

               if (targetInk.TargetColor.HasColorDataFor(DeviceMeasurementCondition.MCOND_BAB_M2))
               {
                   _lblColorimetricM3.Enabled = _rdColorimetricM3.Enabled = true;

                   if (!_rdColorimetricM0.Selected && !_rdColorimetricM1.Selected)
                   {
                       _rdColorimetricM3.Selected = true;
                       _selectedMeasurementCondition = DeviceMeasurementCondition.MCOND_BAB_M2;
                   }

                   _pnlTarTolEditorM3.SetTargetInk(targetInk, DeviceMeasurementCondition.MCOND_BAB_M2);
               }

               // ReloadSelectedMeasurementCondition runs after the radios are set, so the editor
               // matching the chosen condition is the only one made visible.
               ReloadInkAndName();
               ReloadSelectedMeasurementCondition();

               ResumeLayout(true);
           });
        }

        /// <summary>
        /// This method sets the target ink to be displayed and editable and also takes into account what illum/ob
        /// combinations are supported.  This method is so that if the instrument only supports a few illum/ob combinations,
        /// then only those combinations can be seen for each target.  Any combination not supported by instrument is ignored.
        /// </summary>
        /// <param name="targetInk">A TargetInk object.</param>
        /// <param name="supportedMeasConditions">A list of IlluminantObserver objects that are supported.</param>
        public void SetTargetInk(TargetInk targetInk, IList<DeviceMeasurementCondition> supportedMeasConditions)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
           {
               SuspendLayout();
               _targetInk = targetInk;
               // _selectedMeasurementCondition is not reset here. When no condition qualifies, the
               // previous value stays and ReloadSelectedMeasurementCondition acts on it.
               _lblColorimetricM0.Enabled = _rdColorimetricM0.Enabled = _rdColorimetricM0.Selected = false;
               _lblColorimetricM1.Enabled = _rdColorimetricM1.Enabled = _rdColorimetricM1.Selected = false;
               _lblColorimetricM3.Enabled = _rdColorimetricM3.Enabled = _rdColorimetricM3.Selected = false;

               // A condition is offered only when the instrument supports it and the target has
               // color data for it. If either is missing, its label and radio stay disabled.
               if (supportedMeasConditions.Contains(DeviceMeasurementCondition.MCOND_BAB_M0) &&
                   targetInk.TargetColor.HasColorDataFor(DeviceMeasurementCondition.MCOND_BAB_M0))
               {
                   _lblColorimetricM0.Enabled = _rdColorimetricM0.Enabled = _rdColorimetricM0.Selected = true;
                   _pnlTarTolEditorM0.SetTargetInk(targetInk, DeviceMeasurementCondition.MCOND_BAB_M0);
                   _selectedMeasurementCondition = DeviceMeasurementCondition.MCOND_BAB_M0;

               }

               if (supportedMeasConditions.Contains(DeviceMeasurementCondition.MCOND_BAB_M1) &&
                   targetInk.TargetColor.HasColorDataFor(DeviceMeasurementCondition.MCOND_BAB_M1))
               {
                   _lblColorimetricM1.Enabled = _rdColorimetricM1.Enabled = true;

                   if (!_rdColorimetricM0.Selected)
                   {
                       _rdColorimetricM1.Selected = true;
                       _selectedMeasurementCondition = DeviceMeasurementCondition.MCOND_BAB_M1;
                   }
                   _pnlTarTolEditorM1.SetTargetInk(targetInk, DeviceMeasurementCondition.MCOND_BAB_M1);
               }

               if (supportedMeasConditions.Contains(DeviceMeasurementCondition.MCOND_BAB_M2) &&
                   targetInk.TargetColor.HasColorDataFor(DeviceMeasurementCondition.MCOND_BAB_M2))
               {
                   _lblColorimetricM3.Enabled = _rdColorimetricM3.Enabled = true;

                   // M2 is selected only when neither M0 nor M1 was, which relies on both radios
                   // having been cleared above.
                   if (!_rdColorimetricM0.Selected && !_rdColorimetricM1.Selected)
                   {
                       _rdColorimetricM3.Selected = true;
                       _selectedMeasurementCondition = DeviceMeasurementCondition.MCOND_BAB_M2;
                   }
                   _pnlTarTolEditorM3.SetTargetInk(targetInk, DeviceMeasurementCondition.MCOND_BAB_M2);
               }

               ReloadInkAndName();
               ReloadSelectedMeasurementCondition();

               ResumeLayout(true);
           });
        }

        /// <summary>
        /// This method is called to update the measurement data.
        /// </summary>
        /// <param name="handheldDatas">An list of HandheldData objects that should contain the new measurement data.</param>
        public void UpdateLABValues(IList<HandheldData> handheldDatas)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                // Each new ColorData takes its reflectance, cal space and condition from the
                // measurement, but its illum/obs and density status from the target's current data
                // for the same condition. Every measured condition is therefore expected to exist
                // in the target already.
                var newColorList = (from hhData in handheldDatas
                                    select new ColorData(hhData.GetReflectanceArray(), _targetInk.TargetColor.ColorDataFor(hhData.ColorimetricMeasurementCondition).GetIllumObs(),
                                        _targetInk.TargetColor.ColorDataFor(hhData.ColorimetricMeasurementCondition).GetDensityStatus(),
                                        hhData.CalSpaceType, hhData.ColorimetricMeasurementCondition)).ToList();

                // The whole list is replaced, so any condition missing from handheldDatas loses
                // its color data. For example, a target with M0, M1 and M2 data updated with a
                // single M0 measurement keeps only M0, and an empty list leaves no color data.
                _targetInk.TargetColor.ColorDataList = newColorList;

                // All three editors are refreshed, including hidden ones and ones that were not
                // handed this ink.
                _pnlTarTolEditorM0.UpdateLabValues();
                _pnlTarTolEditorM1.UpdateLabValues();
                _pnlTarTolEditorM3.UpdateLabValues();

                ReloadColorSwatch();
            });
        }

        /// <summary>
        /// This method is used to tell the components in displaying only density or colorimetric values.
        /// </summary>
        /// <param name="isDensityOnly"></param>
        public void SetDensityVisibleControls(bool isDensityOnly)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                _pnlTarTolEditorM0.SetDensityVisibleControls(isDensityOnly);
                _pnlTarTolEditorM1.SetDensityVisibleControls(isDensityOnly);
                _pnlTarTolEditorM3.SetDensityVisibleControls(isDensityOnly);
            });
        }

        /// <summary>
        /// This method is used to enable/disable filter visibility and editability.
        /// </summary>
        /// <param name="isFilterEditable">A flag indicating if the filter should editable or not.</param>
        public void SetFilterEditable(bool isFilterEditable)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                _pnlTarTolEditorM0.SetFilterEditable(isFilterEditable);
                _pnlTarTolEditorM1.SetFilterEditable(isFilterEditable);
                _pnlTarTolEditorM3.SetFilterEditable(isFilterEditable);
            });
        }

        /// <summary>
        /// This method is used to tell the control that certain targe types and/or tolerance types are 
        /// editable by the user of the control.
        /// </summary>
        /// <param name="editableTargetTypes"></param>
        /// <param name="editableActionToleranceTypes"></param>
        /// <param name="editableControlToleranceTypes"></param>
        public void SetEditableTarTols(List<EAttributeType> editableTargetTypes,
            List<EAttributeType> editableActionToleranceTypes,
            List<EAttributeType> editableControlToleranceTypes)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                _pnlTarTolEditorM0.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                _pnlTarTolEditorM1.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                _pnlTarTolEditorM3.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            });
        }

        /// <summary>
        /// This method updates values in the TargetInk if there were any changes made.
        /// </summary>
        /// <returns>A boolean indicating if the target tolerances were sucessfully changed.</returns>
        public bool UpdateValues()
        {
            // The && short-circuits, so once an editor returns false the editors after it are not
            // updated at all; M0 is updated first and M3 last.
            return _pnlTarTolEditorM0.UpdateValues() && _pnlTarTolEditorM1.UpdateValues() && _pnlTarTolEditorM3.UpdateValues();
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// This method is used to reload the selected measurement condition.
        /// </summary>
        private void ReloadSelectedMeasurementCondition()
        {
            // The M3 controls are bound to MCOND_BAB_M2 throughout this class. Exactly one radio
            // is selected and one editor shown, and any other condition value leaves the controls
            // as they were.
            switch (_selectedMeasurementCondition)
            {
                case DeviceMeasurementCondition.MCOND_BAB_M0:
                    _rdColorimetricM0.Selected = true;
                    _rdColorimetricM1.Selected = false;
                    _rdColorimetricM3.Selected = false;
                    _pnlTarTolEditorM0.Visible = true;
                    _pnlTarTolEditorM1.Visible = false;
                    _pnlTarTolEditorM3.Visible = false;
                    break;
                case DeviceMeasurementCondition.MCOND_BAB_M1:
                    _rdColorimetricM0.Selected = false;
                    _rdColorimetricM1.Selected = true;
                    _rdColorimetricM3.Selected = false;
                    _pnlTarTolEditorM0.Visible = false;
                    _pnlTarTolEditorM1.Visible = true;
                    _pnlTarTolEditorM3.Visible = false;
                    break;
                case DeviceMeasurementCondition.MCOND_BAB_M2:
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
        /// This method updates the UI to show the m0 option as selected.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Additional information about the click event.</param>
        private void OnM0Clicked(object sender, EventArgs e)
        {
            // Layout is suspended so that the three visibility changes cause a single layout pass
            // in ResumeLayout(true).
            SuspendLayout();

            _selectedMeasurementCondition = DeviceMeasurementCondition.MCOND_BAB_M0;
            ReloadSelectedMeasurementCondition();

            ResumeLayout(true);
        }

        /// <summary>
        /// This method updates the UI to show the m1 option as selected.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Additional information about the click event.</param>
        private void OnM1Clicked(object sender, EventArgs e)
        {
            SuspendLayout();

            _selectedMeasurementCondition = DeviceMeasurementCondition.MCOND_BAB_M1;
            ReloadSelectedMeasurementCondition();

            ResumeLayout(true);
        }

        /// <summary>
        /// This method updates the UI to show the m3 option as selected.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">Additional information about the click event.</param>
        private void OnM3Clicked(object sender, EventArgs e)
        {
            SuspendLayout();

            _selectedMeasurementCondition = DeviceMeasurementCondition.MCOND_BAB_M2;
            ReloadSelectedMeasurementCondition();

            ResumeLayout(true);
        }

        /// <summary>
        /// This method updates the target name and the current target color.
        /// </summary>
        private void ReloadInkAndName()
        {
            ReloadColorSwatch();
            _lblName.Text = _targetInk.TargetColor.ColorName;
        }

        /// <summary>
        /// This reloads the color swatch.
        /// </summary>
        private void ReloadColorSwatch()
        {
            _colorSwatch.Color = _targetInk.TargetColor.GetColor();
            _colorSwatch.EmptySwatch = false;

        }

        /// <summary>
        /// Event Handler for the TVICurveImportBtn.Click Event. 
        /// Allows the user to choose the "tvicurve ini file" containing TVI values for the tints 25%, 40%, 50%, 75% and 80%, after which the dot gain values and threshold
        /// values for the above mentioned tints are changed according to the imported TVI Values.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The Parameter that Conatins Event Data.</param>
        private void TVICurveImportBtn_Click(object sender, EventArgs e)
        {            
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = @"ini files (*.ini)|*.ini";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string file = openFileDialog.FileName;
                    // The ini file name has to be set before the Get...PercentTVI calls below,
                    // which read through the same helper.
                    ATSIIAppsHelper.GetTVICurveIniFile().SetIniFileName(file);
                }
                catch (Exception)
                {
                    // If the file cannot be set, the import stops with no message and no tolerance
                    // is changed.
                    return;                    
                }
            }
            else
            {
                // A cancelled dialog also returns before any tolerance is touched.
                return;
            }

            // Tolerances written by the import: the 25%, 75% and 80% tints get dotGainL/dotGainAB
            // (3.0 and 1.5), and the 40% and 50% tints get dotGainL4080/dotGainAB4080 (4.0 and
            // 2.0). Only the TVI value comes from the ini file.
            double dotGainL = 3.0;
            double dotGainAB = 1.5;

            double dotGainL4080 = 4.0;
            double dotGainAB4080 = 2.0;

            // Only tints that already have a dot gain tolerance for the selected condition are
            // replaced. No tint is added, and the other conditions are left untouched.
            if (_targetInk.HasTintTarTol(25, EAttributeType.ATTRIBUTE_DOT_GAIN, _selectedMeasurementCondition))
            {

                TarTolData newTarTolData = new TarTolData(dotGainL, dotGainAB, ATSIIAppsHelper.GetTVICurveIniFile().Get25PercentTVI(), _selectedMeasurementCondition);

                _targetInk.SetTintTarTol(25, EAttributeType.ATTRIBUTE_DOT_GAIN, _selectedMeasurementCondition, newTarTolData);                
            }

            if (_targetInk.HasTintTarTol(40, EAttributeType.ATTRIBUTE_DOT_GAIN, _selectedMeasurementCondition))
            {
                TarTolData newTarTolData = new TarTolData(dotGainL4080, dotGainAB4080, ATSIIAppsHelper.GetTVICurveIniFile().Get40PercentTVI(), _selectedMeasurementCondition);
                _targetInk.SetTintTarTol(40, EAttributeType.ATTRIBUTE_DOT_GAIN, _selectedMeasurementCondition, newTarTolData);
            }

            if (_targetInk.HasTintTarTol(50, EAttributeType.ATTRIBUTE_DOT_GAIN, _selectedMeasurementCondition))
            {
                TarTolData newTarTolData = new TarTolData(dotGainL4080, dotGainAB4080, ATSIIAppsHelper.GetTVICurveIniFile().Get50PercentTVI(), _selectedMeasurementCondition);
                _targetInk.SetTintTarTol(50, EAttributeType.ATTRIBUTE_DOT_GAIN, _selectedMeasurementCondition, newTarTolData);
            }

            if (_targetInk.HasTintTarTol(75, EAttributeType.ATTRIBUTE_DOT_GAIN, _selectedMeasurementCondition))
            {

                TarTolData newTarTolData = new TarTolData(dotGainL, dotGainAB, ATSIIAppsHelper.GetTVICurveIniFile().Get75PercentTVI(), _selectedMeasurementCondition);

                _targetInk.SetTintTarTol(75, EAttributeType.ATTRIBUTE_DOT_GAIN, _selectedMeasurementCondition, newTarTolData);
            }

            if (_targetInk.HasTintTarTol(80, EAttributeType.ATTRIBUTE_DOT_GAIN, _selectedMeasurementCondition))
            {
                TarTolData newTarTolData = new TarTolData(dotGainL, dotGainAB, ATSIIAppsHelper.GetTVICurveIniFile().Get80PercentTVI(), _selectedMeasurementCondition);

                _targetInk.SetTintTarTol(80, EAttributeType.ATTRIBUTE_DOT_GAIN, _selectedMeasurementCondition, newTarTolData);
            }

        }
        #endregion Private methods
    }
}
