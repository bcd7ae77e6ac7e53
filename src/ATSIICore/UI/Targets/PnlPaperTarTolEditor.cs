/*
 * A panel for viewing and editing a paper target's density, brightness and Lab targets and
 * tolerances, and its density filter response, under one measurement condition. SetTargetPaper
 * stores the target and condition, then Reload fills the widgets and picks which rows are shown.
 * Widget edit events write each change straight into the TarTolData objects that the target's
 * getters return, and a click in the filter list changes the target color's density response.
 * SetEditableTarTols, SetDensityVisibleControls and SetFilterEditable only gate what the user may
 * see or change. Calls before SetTargetPaper are ignored by Reload, but UpdateLabValues and the
 * edit handlers assume a target is already set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;
using AlraLio.ColorLibIII;
using AlraLio.UI.Impl;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.UI.TigerStudio.Tabs;
using AlraLio.Utility;
using AlraLio.UI.TigerStudio;

namespace ATSIICore.UI.Targets
{
    public class PnlPaperTarTolEditor : ScalablePanel
    {
        #region Fields

        /// <summary>
        /// The TargetPaper being edited, despite the field name. It stays null until
        /// SetTargetPaper, and while it is null Reload does nothing.
        /// </summary>
        private TargetPaper _targetInk;
        /// <summary>
        /// Condition passed to every TarTol getter and to ColorDataFor, so the rows show and edit
        /// only the data for this condition.
        /// </summary>
        private DeviceMeasurementCondition _measurementCondition;
        /// <summary>
        /// Starts false, so clicks in the filter list are ignored until SetFilterEditable(true) is
        /// called.
        /// </summary>
        private bool _isFilterEditable;
        /// <summary>
        /// Panel-level density-only flag set by SetDensityVisibleControls. It is separate from
        /// ApplicationOptions.IsDensityOnly, which decides whether the Spot filter is offered.
        /// </summary>
        private bool _isDensityOnly;
        /// <summary>
        /// Maps each filter list item to its density response. The keys are the same ListBoxItem
        /// instances that are added to the list, so a clicked item can be turned back into its
        /// response.
        /// </summary>
        private readonly IDictionary<ListBoxItem, EDensityResponse> _densityResponses = new Dictionary<ListBoxItem, EDensityResponse>();

        #endregion

        #region Constructors
        /// <summary>
        /// InitFilterTypes must run after InitializeComponent, because it fills _lstFilterTypes,
        /// which InitializeComponent creates.
        /// </summary>
        public PnlPaperTarTolEditor()
        {
            InitializeComponent();
            _tarTolBrightness.Visible = true;
            InitFilterTypes();

        }

        #endregion

        #region Public Methods
        /// <summary>
        /// The target and the condition are stored before Reload runs, since Reload reads both
        /// fields. The logos and the expiry text are refreshed on every call, and targetInk must
        /// not be null because its TargetColor is read at once.
        /// </summary>
        public void SetTargetPaper(TargetPaper targetInk, DeviceMeasurementCondition measurementCondition)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this,
                                                           delegate
                                                               {
                                                                   _targetInk = targetInk;
                                                                   _measurementCondition = measurementCondition;
                                                                   _xrgaLogo.Visible = targetInk.TargetColor.GetCalibrationSpaceType() == ECalSpaceType.GLOBAL;
                                                                   _pantoneLiveLogo.Visible = targetInk.TargetColor.IsRealPantoneLive();
                                                                   _plExpirationText.Text = targetInk.TargetColor.GetPantoneLiveStatusText();

                                                                   Reload();
                                                               });


        }

        /// <summary>
        /// Hides or shows the Lab and brightness rows and their labels, but leaves the density row
        /// alone. The flag is kept, so the next Reload applies the same choice. Reload can still
        /// hide a row whose data is missing, even when the flag is false.
        /// </summary>
        public void SetDensityVisibleControls(bool isDensityOnly)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this,
                                                           delegate
                                                               {
                                                                   _isDensityOnly = isDensityOnly;

                                                                   _lblBrightness.Visible = !isDensityOnly;
                                                                   _tarTolBrightness.Visible = !isDensityOnly;
                                                                   _lblColor.Visible = !isDensityOnly;
                                                                   _lblL.Visible = !isDensityOnly;
                                                                   _lbla.Visible = !isDensityOnly;
                                                                   _lblb.Visible = !isDensityOnly;
                                                                   _tartolL.Visible = !isDensityOnly;
                                                                   _tartola.Visible = !isDensityOnly;
                                                                   _tartolb.Visible = !isDensityOnly;
                                                                   _lblDeltaE.Visible = !isDensityOnly;
                                                               });
        }

        /// <summary>
        /// Stored without marshalling and read only by OnDensityFilterChanged.
        /// </summary>
        public void SetFilterEditable(bool isFilterEditable)
        {
            _isFilterEditable = isFilterEditable;
        }

        /// <summary>
        /// Refills the L, a* and b* widgets with the Lab value from the target color's data for the
        /// current condition, with both tolerances set to zero. This also clears the delta E
        /// tolerances shown on the a* row. _targetInk must already be set, and unlike the other
        /// setters this runs on the calling thread.
        /// </summary>
        public void UpdateLabValues()
        {
            AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD lab = _targetInk.TargetColor.ColorDataFor(_measurementCondition).GetLab();
            _tartolL.SetTarTolData(0, 0, lab.L);
            _tartola.SetTarTolData(0, 0, lab.a);
            _tartolb.SetTarTolData(0, 0, lab.b);
        }

        /// <summary>
        /// Example: targets {ATTRIBUTE_L}, action {ATTRIBUTE_DELTAE_CIE94}, control empty. The L
        /// widget becomes fully editable. For a*, only the action field is editable. b* and the
        /// density and brightness widgets stay locked. An empty list locks every field that depends
        /// on it.
        /// </summary>
        public void SetEditableTarTols(
            List<EAttributeType> editableTargetTypes,
            List<EAttributeType> editableActionToleranceTypes,
            List<EAttributeType> editableControlToleranceTypes)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this,
                delegate
                {
                    SetLABEditable(editableTargetTypes);
                    SetDeltaEEditable(editableActionToleranceTypes, editableControlToleranceTypes);
                    SetDensityEditable(editableTargetTypes, editableActionToleranceTypes,
                                       editableControlToleranceTypes);
                    SetBrightnessEditable(editableTargetTypes, editableActionToleranceTypes,
                                          editableControlToleranceTypes);
                });
        }

        /// <summary>
        /// For L and b*, all three fields follow the target list alone. For a*, only the target
        /// field is set here. Its action and control fields carry the delta E tolerances and are
        /// set by SetDeltaEEditable.
        /// </summary>
        private void SetLABEditable(ICollection<EAttributeType> editableTargetTypes)
        {
            _tartolL.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);
            _tartolL.ActionEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);
            _tartolL.ControlEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);
            _tartola.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_A);
            _tartolb.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
            _tartolb.ActionEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
            _tartolb.ControlEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
        }

        /// <summary>
        /// The delta E tolerance is edited through the a* widget, so its action and control fields
        /// unlock when any delta E formula is in the matching list.
        /// </summary>
        private void SetDeltaEEditable(
            ICollection<EAttributeType> actionToleranceTypes,
            ICollection<EAttributeType> controlToleranceTypes)
        {
            _tartola.ActionEditable = ContainsDeltaEAttributeType(actionToleranceTypes);
            _tartola.ControlEditable = ContainsDeltaEAttributeType(controlToleranceTypes);
        }

        private void SetDensityEditable(
            ICollection<EAttributeType> editableTargetTypes,
            ICollection<EAttributeType> editableActionToleranceTypes,
            ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolDensity,
                                           EAttributeType.ATTRIBUTE_DENSITY,
                                           editableTargetTypes,
                                           editableActionToleranceTypes,
                                           editableControlToleranceTypes);
        }

        private void SetBrightnessEditable(
            ICollection<EAttributeType> editableTargetTypes,
            ICollection<EAttributeType> editableActionToleranceTypes,
            ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tarTolBrightness,
                                           EAttributeType.ATTRIBUTE_BRIGHTNESS,
                                           editableTargetTypes,
                                           editableActionToleranceTypes,
                                           editableControlToleranceTypes);
        }

        /// <summary>
        /// Each field is checked against its own list. For example, ATTRIBUTE_DENSITY in the target
        /// and control lists but not in the action list leaves only the action field locked.
        /// </summary>
        private static void SetPnlTarTolDataWidgetEditable(
            TarTolWidget tarTolWidget,
            EAttributeType attributeType,
            ICollection<EAttributeType> editableTargetTypes,
            ICollection<EAttributeType> editableActionToleranceTypes,
            ICollection<EAttributeType> editableControlToleranceTypes)
        {
            tarTolWidget.TargetEditable = editableTargetTypes.Contains(attributeType);
            tarTolWidget.ActionEditable = editableActionToleranceTypes.Contains(attributeType);
            tarTolWidget.ControlEditable = editableControlToleranceTypes.Contains(attributeType);
        }

        /// <summary>
        /// Any one of the four delta E attribute types is enough. {ATTRIBUTE_DELTAE_CMC} gives
        /// true, and {ATTRIBUTE_DENSITY} or an empty list gives false.
        /// </summary>
        private static bool ContainsDeltaEAttributeType(ICollection<EAttributeType> editableToleranceTypes)
        {
            return editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE2000) ||
                   editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE94) ||
                   editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CMC) ||
                   editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_LAB);
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Fills each row from the target and sets its visibility, then updates the filter list and
        /// its selection. The early return comes before SuspendLayout, so suspend and resume stay
        /// paired.
        /// </summary>
        private void Reload()
        {
            if (_targetInk == null)
                return;

            SuspendLayout();

            TarTolData tarTolData;

            // The density row is shown whenever its data exists, even in density-only mode.
            if (_targetInk.HasPaperTarTol(EAttributeType.ATTRIBUTE_DENSITY, _measurementCondition))
            {
                tarTolData = _targetInk.GetPaperDensityTarTol(_measurementCondition);
                _tartolDensity.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
                _tartolDensity.Visible = true;
            }
            else
                _tartolDensity.Visible = false;

            if (_targetInk.HasPaperTarTol(EAttributeType.ATTRIBUTE_BRIGHTNESS, _measurementCondition))
            {
                tarTolData = _targetInk.GetPaperBrightnessTarTol(_measurementCondition);
                _tarTolBrightness.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
                // Brightness data is present, but the row stays hidden while the panel is
                // density-only.
                _tarTolBrightness.Visible = !_isDensityOnly;
            }
            else
                _tarTolBrightness.Visible = false;

            // The L entry alone decides whether the whole Lab row is shown. When it is present,
            // the a*, b* and delta E entries are read as well.
            if (_targetInk.HasPaperTarTol(EAttributeType.ATTRIBUTE_L, _measurementCondition))
            {
                tarTolData = _targetInk.GetPaperTarTolDeltaE(_measurementCondition);
                double DeltaEActionTolerance = tarTolData.ActionTolerance;
                double DeltaEControlTolerance = tarTolData.ControlTolerance;

                // L and b* show targets only, with zero tolerances. The a* widget also shows the
                // delta E action and control tolerances.
                _tartolL.SetTarTolData(0, 0, _targetInk.GetPaperLTarTol(_measurementCondition).Target);
                _tartola.SetTarTolData(DeltaEActionTolerance, DeltaEControlTolerance,
                                       _targetInk.GetPaperATarTol(_measurementCondition).Target);
                _tartolb.SetTarTolData(0, 0, _targetInk.GetPaperBTarTol(_measurementCondition).Target);
                _tartolL.Visible = !_isDensityOnly;
                _tartola.Visible = !_isDensityOnly;
                _tartolb.Visible = !_isDensityOnly;

                _lblL.Visible = !_isDensityOnly;
                _lbla.Visible = !_isDensityOnly;
                _lblb.Visible = !_isDensityOnly;
                _lblDeltaE.Visible = !_isDensityOnly;
            }
            else
            {
                _tartolL.Visible = false;
                _tartola.Visible = false;
                _tartolb.Visible = false;

                _lblL.Visible = false;
                _lbla.Visible = false;
                _lblb.Visible = false;
                _lblDeltaE.Visible = false;
            }

            // Without reflectance data, the Spot item is taken out of both the list and the map.
            // Once removed, later reloads do not add it back.
            if (!_targetInk.TargetColor.ColorDataFor(_measurementCondition).IsReflsAvailable())
            {
                foreach (KeyValuePair<ListBoxItem, EDensityResponse> entry in _densityResponses)
                {
                    if (entry.Value == EDensityResponse.SPOT)
                    {
                        _lstFilterTypes.ListBoxItems.Remove(entry.Key);
                        _densityResponses.Remove(entry.Key);
                        // The break must follow the Remove at once: going on with the foreach
                        // after changing the dictionary would throw InvalidOperationException.
                        break;
                    }
                }
                // Rows get taller when there is no Spot item. Compare the 38-pixel height that
                // InitFilterTypes uses when Spot is listed.
                _lstFilterTypes.ListBoxItemHeightPx = 48;
            }

            // In application density-only mode no Spot item exists, so a SPOT response is handed
            // to SetDeterminedDensityResponse before it is selected.
            if (_targetInk.TargetColor.DensityResponse == EDensityResponse.SPOT && ApplicationOptions.IsDensityOnly())
            {
                _targetInk.TargetColor.SetDeterminedDensityResponse();
            }

            SelectDensityResponse(_targetInk.TargetColor.DensityResponse);

            ResumeLayout();
        }

        private void InitFilterTypes()
        {
            // Visual, Cyan, Magenta and Yellow are always offered. Spot is added only outside
            // application density-only mode, which gives five items at 38 pixels each.
            _densityResponses.Add(new ListBoxItem("Visual"), EDensityResponse.VISUAL);
            _densityResponses.Add(new ListBoxItem("Cyan"), EDensityResponse.CYAN);
            _densityResponses.Add(new ListBoxItem("Magenta"), EDensityResponse.MAGENTA);
            _densityResponses.Add(new ListBoxItem("Yellow"), EDensityResponse.YELLOW);

            if (!ApplicationOptions.IsDensityOnly())
            {
                _densityResponses.Add(new ListBoxItem("Spot"), EDensityResponse.SPOT);
                _lstFilterTypes.ListBoxItemHeightPx = 38;
            }

            _lstFilterTypes.AddItems(_densityResponses.Keys);
        }

        /// <summary>
        /// Each response appears only once in the map, so at most one item ends up selected. If the
        /// response has no item, for example a removed Spot, no item is selected. Refresh then
        /// repaints the list.
        /// </summary>
        private void SelectDensityResponse(EDensityResponse densityResponse)
        {
            foreach (KeyValuePair<ListBoxItem, EDensityResponse> entry in _densityResponses)
            {
                entry.Key.Selected = entry.Value == densityResponse;
            }

            _lstFilterTypes.Refresh();
        }

        /// <summary>
        /// Each edit handler below sets the value on the TarTolData object that the getter returns
        /// for the current condition. They all assume _targetInk is set.
        /// </summary>
        private void OnDensityActionChanged(double obj)
        {
            _targetInk.GetPaperDensityTarTol(_measurementCondition).ActionTolerance = obj;
        }

        private void OnDensityControlChanged(double obj)
        {
            _targetInk.GetPaperDensityTarTol(_measurementCondition).ControlTolerance = obj;
        }

        private void OnDensityTargetChanged(double obj)
        {
            _targetInk.GetPaperDensityTarTol(_measurementCondition).Target = obj;
        }

        private void OnBrightnessActionChanged(double obj)
        {
            _targetInk.GetPaperBrightnessTarTol(_measurementCondition).ActionTolerance = obj;
        }

        private void OnBrightnessControlChanged(double obj)
        {
            _targetInk.GetPaperBrightnessTarTol(_measurementCondition).ControlTolerance = obj;
        }

        private void OnBrightnessTargetChanged(double obj)
        {
            _targetInk.GetPaperBrightnessTarTol(_measurementCondition).Target = obj;
        }

        /// <summary>
        /// Clicks are ignored unless SetFilterEditable(true) has been called. The clicked item must
        /// be a key of _densityResponses, or the indexer throws KeyNotFoundException.
        /// </summary>
        private void OnDensityFilterChanged(ListBoxItem obj)
        {
            if (!_isFilterEditable)
                return;

            EDensityResponse dr = _densityResponses[obj];
            // The new response is written to the target color first, then the list selection is
            // moved to match.
            _targetInk.TargetColor.DensityResponse = dr;
            SelectDensityResponse(dr);
        }

        private void OnTargetLChanged(double obj)
        {
            _targetInk.GetPaperLTarTol(_measurementCondition).Target = obj;
        }

        private void OnTargetAChanged(double obj)
        {
            _targetInk.GetPaperATarTol(_measurementCondition).Target = obj;
        }

        private void OnTargetBChanged(double obj)
        {
            _targetInk.GetPaperBTarTol(_measurementCondition).Target = obj;
        }
        /// <summary>
        /// Wired to the a* widget's control tolerance: the a* row is where the delta E tolerances
        /// are edited.
        /// </summary>
        private void OnDeltaEControlChanged(double obj)
        {
            _targetInk.GetPaperTarTolDeltaE(_measurementCondition).ControlTolerance = obj;
        }

        /// <summary>
        /// Wired to the a* widget's action tolerance, paired with OnDeltaEControlChanged.
        /// </summary>
        private void OnDeltaEActionChanged(double obj)
        {
            _targetInk.GetPaperTarTolDeltaE(_measurementCondition).ActionTolerance = obj;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Child controls created in InitializeComponent. The TarTolWidget fields raise the Target,
        /// Action and Control modified events that the handlers above are subscribed to.
        /// </summary>
        private ScalablePanel _pnlTargets;
        private AlraLio.UI.XRGALogo _xrgaLogo;
        private ScalableLabel _lblDeltaE;
        private ScalableLabel _lblb;
        private ScalableLabel _lbla;
        private ScalableLabel _lblL;
        /// <summary>
        /// Filter list whose ListBoxItemClicked event calls OnDensityFilterChanged. Its items come
        /// from _densityResponses.
        /// </summary>
        private AlraLio.UI.TigerStudio.ListBox.ScalableListControl _lstFilterTypes;
        private ScalableLabel _lblFilter;
        private AlraLio.UI.LightGrayPanel _pnlFilter;
        private ScalablePanel _pnlLowerRight;
        private AlraLio.UI.TigerStudio.GrayPanel _pnlColorPanel;
        private AlraLio.UI.TigerStudio.TarTolWidget _tartola;
        private AlraLio.UI.TigerStudio.TarTolWidget _tartolb;
        private AlraLio.UI.TigerStudio.TarTolWidget _tartolL;
        private AlraLio.UI.TigerStudio.TarTolWidget _tarTolBrightness;
        private AlraLio.UI.TigerStudio.TarTolWidget _tartolDensity;
        private AlraLio.UI.TigerStudio.ZebraPanel _pnlTints;
        private ScalableLabel _lblBrightness;
        private ScalableLabel _lblDensity;
        private ScalableLabel _lblTolerances;
        private ScalableLabel _lblTargets;
        private ScalableLabel _lblTargetType;
        private AlraLio.UI.TigerStudio.ZebraPanel _pnlTarTols;
        private AlraLio.UI.TigerStudio.ZebraPanel _pnlTargetTitles;
        private ScalableLabel _lblColor;
        /// <summary>
        /// Shown only when IsRealPantoneLive is true for the target color, next to
        /// _plExpirationText, which holds the status text.
        /// </summary>
        private AlraLio.UI.PantoneLiveLogoVSmall _pantoneLiveLogo;
        private AlraLio.UI.Scalable.Control.ScalableLabel _plExpirationText;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed resources held by components are released here, and only when called
            // with disposing set to true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in every case, so the panel's own resources are released even
            // when components is null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlPaperTarTolEditor));
            _pnlTargets = new ScalablePanel();
            _xrgaLogo = new AlraLio.UI.XRGALogo();
            _lblDeltaE = new ScalableLabel();
            _lblb = new ScalableLabel();
            _lbla = new ScalableLabel();
            _lblL = new ScalableLabel();
            _lstFilterTypes = new AlraLio.UI.TigerStudio.ListBox.ScalableListControl();
            _lblFilter = new ScalableLabel();
            _pnlFilter = new AlraLio.UI.LightGrayPanel();
            _pnlLowerRight = new ScalablePanel();
            _pnlColorPanel = new AlraLio.UI.TigerStudio.GrayPanel();
            _tartola = new AlraLio.UI.TigerStudio.TarTolWidget();
            _tartolb = new AlraLio.UI.TigerStudio.TarTolWidget();
            _tartolL = new AlraLio.UI.TigerStudio.TarTolWidget();
            _tarTolBrightness = new AlraLio.UI.TigerStudio.TarTolWidget();
            _tartolDensity = new AlraLio.UI.TigerStudio.TarTolWidget();
            _pnlTints = new AlraLio.UI.TigerStudio.ZebraPanel();
            _lblBrightness = new ScalableLabel();
            _lblDensity = new ScalableLabel();
            _lblTolerances = new ScalableLabel();
            _lblTargets = new ScalableLabel();
            _lblTargetType = new ScalableLabel();
            _pnlTarTols = new AlraLio.UI.TigerStudio.ZebraPanel();
            _pnlTargetTitles = new AlraLio.UI.TigerStudio.ZebraPanel();
            _lblColor = new ScalableLabel();
            _pantoneLiveLogo = new AlraLio.UI.PantoneLiveLogoVSmall();
            _plExpirationText = new AlraLio.UI.Scalable.Control.ScalableLabel();
            ((ISupportInitialize)(_xrgaLogo)).BeginInit();
            ((ISupportInitialize)(_pantoneLiveLogo)).BeginInit();
            SuspendLayout();
            // 
            // _pnlTargets
            // 
            resources.ApplyResources(_pnlTargets, "_pnlTargets");
            _pnlTargets.BackColor = Color.FromArgb(242, 242, 242);
            _pnlTargets.BackGroundImageSelected = null;
            _pnlTargets.BackGroundImageUnSelected = null;
            _pnlTargets.Name = "_pnlTargets";
            _pnlTargets.Selected = false;
            // 
            // _xrgaLogo
            // 
            resources.ApplyResources(_xrgaLogo, "_xrgaLogo");
            _xrgaLogo.BackColor = Color.FromArgb(242, 242, 242);
            _xrgaLogo.Name = "_xrgaLogo";
            _xrgaLogo.TabStop = false;
            _xrgaLogo.TransparentColor = Color.FromArgb(255, 0, 0);
            // 
            // _lblDeltaE
            // 
            resources.ApplyResources(_lblDeltaE, "_lblDeltaE");
            _lblDeltaE.BackColor = Color.FromArgb(230, 230, 230);
            _lblDeltaE.BorderColor = Color.Red;
            _lblDeltaE.CausesValidation = false;
            _lblDeltaE.ForeColor = Color.FromArgb(91, 91, 91);
            _lblDeltaE.Name = "_lblDeltaE";
            _lblDeltaE.PaintBorder = false;
            _lblDeltaE.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblDeltaE.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            _lblDeltaE.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _lblb
            // 
            resources.ApplyResources(_lblb, "_lblb");
            _lblb.BackColor = Color.FromArgb(230, 230, 230);
            _lblb.BorderColor = Color.Red;
            _lblb.CausesValidation = false;
            _lblb.ForeColor = Color.FromArgb(91, 91, 91);
            _lblb.Name = "_lblb";
            _lblb.PaintBorder = false;
            _lblb.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblb.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            _lblb.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _lbla
            // 
            resources.ApplyResources(_lbla, "_lbla");
            _lbla.BackColor = Color.FromArgb(242, 242, 242);
            _lbla.BorderColor = Color.Red;
            _lbla.CausesValidation = false;
            _lbla.ForeColor = Color.FromArgb(91, 91, 91);
            _lbla.Name = "_lbla";
            _lbla.PaintBorder = false;
            _lbla.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lbla.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            _lbla.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _lblL
            // 
            resources.ApplyResources(_lblL, "_lblL");
            _lblL.BackColor = Color.FromArgb(230, 230, 230);
            _lblL.BorderColor = Color.Red;
            _lblL.CausesValidation = false;
            _lblL.ForeColor = Color.FromArgb(91, 91, 91);
            _lblL.Name = "_lblL";
            _lblL.PaintBorder = false;
            _lblL.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblL.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            _lblL.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _lstFilterTypes
            // 
            resources.ApplyResources(_lstFilterTypes, "_lstFilterTypes");
            _lstFilterTypes.BackColor = Color.White;
            _lstFilterTypes.BackGroundImageSelected = null;
            _lstFilterTypes.BackGroundImageUnSelected = null;
            _lstFilterTypes.Name = "_lstFilterTypes";
            _lstFilterTypes.Selected = false;
            _lstFilterTypes.ListBoxItemClicked += new Action<ListBoxItem>(OnDensityFilterChanged);
            // 
            // _lblFilter
            // 
            resources.ApplyResources(_lblFilter, "_lblFilter");
            _lblFilter.BackColor = Color.FromArgb(242, 242, 242);
            _lblFilter.BorderColor = Color.Red;
            _lblFilter.CausesValidation = false;
            _lblFilter.ForeColor = Color.FromArgb(91, 91, 91);
            _lblFilter.Name = "_lblFilter";
            _lblFilter.PaintBorder = false;
            _lblFilter.AlraLioFontSize = AlraLio.UI.EFontSize.Large;
            _lblFilter.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _pnlFilter
            // 
            resources.ApplyResources(_pnlFilter, "_pnlFilter");
            _pnlFilter.BackColor = Color.FromArgb(196, 204, 210);
            _pnlFilter.BackGroundImageSelected = null;
            _pnlFilter.BackGroundImageUnSelected = null;
            _pnlFilter.Name = "_pnlFilter";
            _pnlFilter.Selected = false;
            // 
            // _pnlLowerRight
            // 
            resources.ApplyResources(_pnlLowerRight, "_pnlLowerRight");
            _pnlLowerRight.BackColor = Color.FromArgb(196, 204, 210);
            _pnlLowerRight.BackGroundImageSelected = null;
            _pnlLowerRight.BackGroundImageUnSelected = null;
            _pnlLowerRight.Name = "_pnlLowerRight";
            _pnlLowerRight.Selected = false;
            // 
            // _pnlColorPanel
            // 
            resources.ApplyResources(_pnlColorPanel, "_pnlColorPanel");
            _pnlColorPanel.BackColor = Color.White;
            _pnlColorPanel.BackGroundImageSelected = null;
            _pnlColorPanel.BackGroundImageUnSelected = null;
            _pnlColorPanel.Name = "_pnlColorPanel";
            _pnlColorPanel.Selected = false;
            // 
            // _tartola
            // 
            resources.ApplyResources(_tartola, "_tartola");
            _tartola.BackColor = Color.FromArgb(242, 242, 242);
            _tartola.BackGroundImageSelected = null;
            _tartola.BackGroundImageUnSelected = null;
            _tartola.Name = "_tartola";
            _tartola.Selected = false;
            _tartola.TargetModified += new Action<double>(OnTargetAChanged);
            _tartola.ActionToleranceModified += new Action<double>(OnDeltaEActionChanged);
            _tartola.ControlToleranceModified += new Action<double>(OnDeltaEControlChanged);
            // 
            // _tartolb
            // 
            _tartolb.ActionEditable = false;
            _tartolb.ActionVisible = false;
            resources.ApplyResources(_tartolb, "_tartolb");
            _tartolb.BackColor = Color.FromArgb(230, 230, 230);
            _tartolb.BackGroundImageSelected = null;
            _tartolb.BackGroundImageUnSelected = null;
            _tartolb.ControlEditable = false;
            _tartolb.ControlVisible = false;
            _tartolb.Name = "_tartolb";
            _tartolb.Selected = false;
            _tartolb.TargetModified += new Action<double>(OnTargetBChanged);
            // 
            // _tartolL
            // 
            _tartolL.ActionEditable = false;
            _tartolL.ActionVisible = false;
            resources.ApplyResources(_tartolL, "_tartolL");
            _tartolL.BackColor = Color.FromArgb(230, 230, 230);
            _tartolL.BackGroundImageSelected = null;
            _tartolL.BackGroundImageUnSelected = null;
            _tartolL.ControlEditable = false;
            _tartolL.ControlVisible = false;
            _tartolL.Name = "_tartolL";
            _tartolL.Selected = false;
            _tartolL.TargetModified += new Action<double>(OnTargetLChanged);
            // 
            // _tarTolBrightness
            // 
            resources.ApplyResources(_tarTolBrightness, "_tarTolBrightness");
            _tarTolBrightness.BackColor = Color.FromArgb(230, 230, 230);
            _tarTolBrightness.BackGroundImageSelected = null;
            _tarTolBrightness.BackGroundImageUnSelected = null;
            _tarTolBrightness.Name = "_tarTolBrightness";
            _tarTolBrightness.Selected = false;
            _tarTolBrightness.TargetModified += new Action<double>(OnBrightnessTargetChanged);
            _tarTolBrightness.ActionToleranceModified += new Action<double>(OnBrightnessActionChanged);
            _tarTolBrightness.ControlToleranceModified += new Action<double>(OnBrightnessControlChanged);
            // 
            // _tartolDensity
            // 
            resources.ApplyResources(_tartolDensity, "_tartolDensity");
            _tartolDensity.BackColor = Color.FromArgb(242, 242, 242);
            _tartolDensity.BackGroundImageSelected = null;
            _tartolDensity.BackGroundImageUnSelected = null;
            _tartolDensity.Name = "_tartolDensity";
            _tartolDensity.Selected = false;
            _tartolDensity.TargetModified += new Action<double>(OnDensityTargetChanged);
            _tartolDensity.ActionToleranceModified += new Action<double>(OnDensityActionChanged);
            _tartolDensity.ControlToleranceModified += new Action<double>(OnDensityControlChanged);
            // 
            // _pnlTints
            // 
            resources.ApplyResources(_pnlTints, "_pnlTints");
            _pnlTints.BackColor = Color.White;
            _pnlTints.BackGroundImageSelected = null;
            _pnlTints.BackGroundImageUnSelected = null;
            _pnlTints.Name = "_pnlTints";
            _pnlTints.Selected = false;
            _pnlTints.StartOddColor = false;
            // 
            // _lblBrightness
            // 
            resources.ApplyResources(_lblBrightness, "_lblBrightness");
            _lblBrightness.BackColor = Color.FromArgb(230, 230, 230);
            _lblBrightness.BorderColor = Color.Red;
            _lblBrightness.CausesValidation = false;
            _lblBrightness.ForeColor = Color.FromArgb(91, 91, 91);
            _lblBrightness.Name = "_lblBrightness";
            _lblBrightness.PaintBorder = false;
            _lblBrightness.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblBrightness.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            _lblBrightness.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _lblDensity
            // 
            resources.ApplyResources(_lblDensity, "_lblDensity");
            _lblDensity.BackColor = Color.FromArgb(242, 242, 242);
            _lblDensity.BorderColor = Color.Red;
            _lblDensity.CausesValidation = false;
            _lblDensity.ForeColor = Color.FromArgb(91, 91, 91);
            _lblDensity.Name = "_lblDensity";
            _lblDensity.PaintBorder = false;
            _lblDensity.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblDensity.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            _lblDensity.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _lblTolerances
            // 
            resources.ApplyResources(_lblTolerances, "_lblTolerances");
            _lblTolerances.BackColor = Color.FromArgb(230, 230, 230);
            _lblTolerances.BorderColor = Color.Red;
            _lblTolerances.CausesValidation = false;
            _lblTolerances.ForeColor = Color.FromArgb(91, 91, 91);
            _lblTolerances.Name = "_lblTolerances";
            _lblTolerances.PaintBorder = false;
            _lblTolerances.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblTolerances.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            _lblTolerances.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _lblTargets
            // 
            resources.ApplyResources(_lblTargets, "_lblTargets");
            _lblTargets.BackColor = Color.FromArgb(230, 230, 230);
            _lblTargets.BorderColor = Color.Red;
            _lblTargets.CausesValidation = false;
            _lblTargets.ForeColor = Color.FromArgb(91, 91, 91);
            _lblTargets.Name = "_lblTargets";
            _lblTargets.PaintBorder = false;
            _lblTargets.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblTargets.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            _lblTargets.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _lblTargetType
            // 
            resources.ApplyResources(_lblTargetType, "_lblTargetType");
            _lblTargetType.BackColor = Color.FromArgb(242, 242, 242);
            _lblTargetType.BorderColor = Color.Red;
            _lblTargetType.CausesValidation = false;
            _lblTargetType.ForeColor = Color.FromArgb(91, 91, 91);
            _lblTargetType.Name = "_lblTargetType";
            _lblTargetType.PaintBorder = false;
            _lblTargetType.AlraLioFontSize = AlraLio.UI.EFontSize.Large;
            _lblTargetType.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _pnlTarTols
            // 
            resources.ApplyResources(_pnlTarTols, "_pnlTarTols");
            _pnlTarTols.BackColor = Color.White;
            _pnlTarTols.BackGroundImageSelected = null;
            _pnlTarTols.BackGroundImageUnSelected = null;
            _pnlTarTols.Name = "_pnlTarTols";
            _pnlTarTols.Selected = false;
            _pnlTarTols.StartOddColor = false;
            // 
            // _pnlTargetTitles
            // 
            resources.ApplyResources(_pnlTargetTitles, "_pnlTargetTitles");
            _pnlTargetTitles.BackColor = Color.White;
            _pnlTargetTitles.BackGroundImageSelected = null;
            _pnlTargetTitles.BackGroundImageUnSelected = null;
            _pnlTargetTitles.Name = "_pnlTargetTitles";
            _pnlTargetTitles.Selected = false;
            _pnlTargetTitles.StartOddColor = true;
            // 
            // _lblColor
            // 
            resources.ApplyResources(_lblColor, "_lblColor");
            _lblColor.BackColor = Color.FromArgb(230, 230, 230);
            _lblColor.BorderColor = Color.Red;
            _lblColor.CausesValidation = false;
            _lblColor.ForeColor = Color.FromArgb(91, 91, 91);
            _lblColor.Name = "_lblColor";
            _lblColor.PaintBorder = false;
            _lblColor.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _lblColor.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            _lblColor.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // _pantoneLiveLogo
            // 
            resources.ApplyResources(_pantoneLiveLogo, "_pantoneLiveLogo");
            _pantoneLiveLogo.BackColor = Color.Transparent;
            _pantoneLiveLogo.Name = "_pantoneLiveLogo";
            _pantoneLiveLogo.TabStop = false;
            _pantoneLiveLogo.TransparentColor = Color.FromArgb(255, 0, 0);
            // 
            // _plExpirationText
            // 
            resources.ApplyResources(_plExpirationText, "_plExpirationText");
            _plExpirationText.BackColor = Color.FromArgb(242, 242, 242);
            _plExpirationText.BorderColor = Color.Red;
            _plExpirationText.CausesValidation = false;
            _plExpirationText.ForeColor = Color.FromArgb(91, 91, 91);
            _plExpirationText.Name = "_plExpirationText";
            _plExpirationText.PaintBorder = false;
            _plExpirationText.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            _plExpirationText.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            _plExpirationText.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            // 
            // PnlPaperTarTolEditor
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(_plExpirationText);
            Controls.Add(_pantoneLiveLogo);
            Controls.Add(_lblColor);
            Controls.Add(_xrgaLogo);
            Controls.Add(_lblDeltaE);
            Controls.Add(_lblb);
            Controls.Add(_lbla);
            Controls.Add(_lblL);
            Controls.Add(_lstFilterTypes);
            Controls.Add(_lblFilter);
            Controls.Add(_pnlFilter);
            Controls.Add(_pnlLowerRight);
            Controls.Add(_pnlColorPanel);
            Controls.Add(_tartola);
            Controls.Add(_tartolb);
            Controls.Add(_tartolL);
            Controls.Add(_tarTolBrightness);
            Controls.Add(_tartolDensity);
            Controls.Add(_pnlTints);
            Controls.Add(_lblBrightness);
            Controls.Add(_lblDensity);
            Controls.Add(_lblTolerances);
            Controls.Add(_lblTargets);
            Controls.Add(_lblTargetType);
            Controls.Add(_pnlTarTols);
            Controls.Add(_pnlTargetTitles);
            Controls.Add(_pnlTargets);
            Name = "PnlPaperTarTolEditor";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)(_xrgaLogo)).EndInit();
            ((ISupportInitialize)(_pantoneLiveLogo)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
