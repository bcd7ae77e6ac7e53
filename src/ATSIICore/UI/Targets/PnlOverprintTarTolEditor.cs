/*
 * Edits the target values and the action and control tolerances of an overprint target for one
 * measurement condition, and also edits the density filter response of its target color.
 * SetTargetOverprint stores the target and the condition, then calls Reload. Reload shows a
 * TarTolWidget row only when the target has data for that attribute, and fills the row from the
 * matching TarTolData. When a widget fires one of its modified events, the matching handler writes
 * the edit straight back into the target. SetEditableTarTols and SetDensityVisibleControls decide
 * which fields can be edited or seen, and SetFilterEditable decides whether a click in the filter
 * list changes the color's density response. The public setters that touch controls run their work
 * on the thread that created the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using AlraLio;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.ColorEnumerations;
using AlraLio.ColorLib;
using AlraLio.Utility;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;

namespace ATSIICore.UI.Targets
{
    public class PnlOverprintTarTolEditor : ScalablePanel
    {
        #region Variables

        /// <summary>
        /// Stays null until SetTargetOverprint runs; Reload does nothing while it is null, and
        /// every change handler reads from it.
        /// </summary>
        private TargetOverprint _targetInk;
        /// <summary>
        /// Every TarTolData lookup and every ColorDataFor call passes this, so each row is fetched
        /// and edited for this one condition.
        /// </summary>
        private DeviceMeasurementCondition _measurementCondition;
        /// <summary>
        /// Read only by OnDensityFilterChanged; while false, clicks in the filter list leave the
        /// color's density response unchanged.
        /// </summary>
        private bool _isFilterEditable;
        /// <summary>
        /// Remembered so that Reload can hide the Lab rows and their labels again after it reloads
        /// the data.
        /// </summary>
        private bool _isDensityOnly;
        /// <summary>
        /// Maps each filter list item to its density response; the keys are the same instances
        /// passed to _lstFilterTypes, so any item that is removed must be taken out of both.
        /// </summary>
        private readonly IDictionary<ListBoxItem, AlraLio.ColorEnumerations.EDensityResponse> _densityResponses = new Dictionary<ListBoxItem, AlraLio.ColorEnumerations.EDensityResponse>();

        #endregion

        #region Constructor

        public PnlOverprintTarTolEditor()
        {
            // Must come first, because InitFilterTypes uses _lstFilterTypes, which this call
            // creates.
            InitializeComponent();
            InitFilterTypes();
        }

        #endregion

        #region Public

        public void SetTargetOverprint(TargetOverprint targetInk, DeviceMeasurementCondition measurementCondition)
        {
            // Send change to the UI thread.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
            {
                _targetInk = targetInk;
                _measurementCondition = measurementCondition;

                // The XRGA logo appears only when the target color's calibration space is XRGA.
                _xrgaLogo.Visible = (targetInk.TargetColor.GetCalibrationSpaceType() == ECalSpaceType.XRGA);

                // Reload runs inside the same UI-thread delegate, so it reads the new target and
                // condition set just above.
                Reload();
            });
        }

        public void SetDensityVisibleControls(bool isDensityOnly)
        {
            // Send change to the UI thread.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
            {
                _isDensityOnly = isDensityOnly;
                
                // These set visibility whether or not the target has Lab data. If the target has
                // no L data, the next Reload hides these controls again.
                _lblColor.Visible = !isDensityOnly;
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

        public void SetFilterEditable(bool isFilterEditable)
        {
            // Not marshalled to the UI thread; it only stores the flag that OnDensityFilterChanged
            // checks on each click.
            _isFilterEditable = isFilterEditable;
        }

        public void SetEditableTarTols(List<EAttributeType> editableTargetTypes,
            List<EAttributeType> editableActionToleranceTypes,
            List<EAttributeType> editableControlToleranceTypes)
        {
            // Send change to the UI thread.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
            {
                // The order of these calls matters: SetLABEditable sets all three flags on
                // _tartolL and _tartolb, but only the target flag on _tartola. SetDeltaEEditable
                // then sets _tartola's action and control flags from the tolerance lists.
                SetLABEditable(editableTargetTypes);
                SetDeltaEEditable(editableActionToleranceTypes, editableControlToleranceTypes);
                SetDensityEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                SetTrappingEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                SetHueErrorEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                SetGraynessEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            });
        }

        private void SetLABEditable(ICollection<EAttributeType> editableTargetTypes)
        {
            // For the L and b rows, all three flags depend only on the target list. For example,
            // if the list holds only ATTRIBUTE_L, the L row is fully editable and the b row is
            // not.
            _tartolL.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);
            _tartolL.ActionEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);
            _tartolL.ControlEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);

            _tartola.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_A);

            _tartolb.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
            _tartolb.ActionEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
            _tartolb.ControlEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
        }

        /// <summary>
        /// The a row carries the delta E tolerances (Reload puts them there), so its action and
        /// control flags follow the delta E types.
        /// </summary>
        private void SetDeltaEEditable(ICollection<EAttributeType> actionToleranceTypes, ICollection<EAttributeType> controlToleranceTypes)
        {
            // For example, if the action list holds ATTRIBUTE_DELTAE_CMC,
            // ContainsDeltaEAttributeType returns true and the a row's action tolerance becomes
            // editable.
            _tartola.ActionEditable = ContainsDeltaEAttributeType(actionToleranceTypes);
            _tartola.ControlEditable = ContainsDeltaEAttributeType(controlToleranceTypes);
        }

        private void SetDensityEditable(ICollection<EAttributeType> editableTargetTypes, 
                                              ICollection<EAttributeType> editableActionToleranceTypes, 
                                              ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolDensity, EAttributeType.ATTRIBUTE_DENSITY, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
        }

        private void SetTrappingEditable(ICollection<EAttributeType> editableTargetTypes,
                                              ICollection<EAttributeType> editableActionToleranceTypes,
                                              ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolTrapping, EAttributeType.ATTRIBUTE_TRAPPING, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
        }

        private void SetHueErrorEditable(ICollection<EAttributeType> editableTargetTypes,
                                              ICollection<EAttributeType> editableActionToleranceTypes,
                                              ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolHueError, EAttributeType.ATTRIBUTE_HUE_ERROR, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
        }

        private void SetGraynessEditable(ICollection<EAttributeType> editableTargetTypes,
                                              ICollection<EAttributeType> editableActionToleranceTypes,
                                              ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolGrayness, EAttributeType.ATTRIBUTE_GRAYNESS, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
        }

        /// <summary>
        /// Each flag is a plain Contains test on its own list. An empty list makes that column
        /// read-only for this widget.
        /// </summary>
        private static void SetPnlTarTolDataWidgetEditable(TarTolWidget tarTolWidget, EAttributeType attributeType, ICollection<EAttributeType> editableTargetTypes, ICollection<EAttributeType> editableActionToleranceTypes, ICollection<EAttributeType> editableControlToleranceTypes)
        {
            tarTolWidget.TargetEditable = editableTargetTypes.Contains(attributeType);
            tarTolWidget.ActionEditable = editableActionToleranceTypes.Contains(attributeType);
            tarTolWidget.ControlEditable = editableControlToleranceTypes.Contains(attributeType);
        }

        private static bool ContainsDeltaEAttributeType(ICollection<EAttributeType> editableToleranceTypes)
        {
            // True when any one of the four delta E formulas is present. Which formula it is does
            // not change the result.
            return editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE2000) || 
                editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE94) ||
                editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CMC) ||
                editableToleranceTypes.Contains( EAttributeType.ATTRIBUTE_DELTAE_LAB);
        }

        #endregion

        #region Private

        /// <summary>
        /// Called once from the constructor. It fills the dictionary first, then gives its keys to
        /// the list, so both hold the same items in the same order.
        /// </summary>
        private void InitFilterTypes()
        {
            _densityResponses.Add(new ListBoxItem("Visual"), EDensityResponse.EDensityVisual);
            _densityResponses.Add(new ListBoxItem("Cyan"), EDensityResponse.EDensityCyan);
            _densityResponses.Add(new ListBoxItem("Magenta"), EDensityResponse.EDensityMagenta);
            _densityResponses.Add(new ListBoxItem("Yellow"), EDensityResponse.EDensityYellow);

            // Spot is offered only outside density-only mode. With its five items the list uses 38
            // px rows, which is about 5 × 38 = 190 px in total.
            if (!ApplicationOptions.IsDensityOnly())
            {
                _densityResponses.Add(new ListBoxItem("Spot"), EDensityResponse.EDensitySpot);
                _lstFilterTypes.ListBoxItemHeightPx = 38;
            }

            _lstFilterTypes.AddItems(_densityResponses.Keys);            
        }    

        /// <summary>
        /// Fills each row from the target for the current measurement condition. It hides rows the
        /// target has no data for, trims the Spot filter when reflectance is missing, and selects
        /// the color's current density response.
        /// </summary>
        private void Reload()
        {
            if (_targetInk == null)
                return;

            // Suspended layout here is paired with ResumeLayout(true) at the end, so the many
            // visibility changes cause only one layout pass.
            SuspendLayout();

            // Reused for the density, trapping, grayness and hue error rows. Each branch
            // overwrites it before it is read.
            TargetTolerance.TarTolData tarTolData;
            // Each row follows the same pattern: if HasOverprintTarTol is true, fetch the data,
            // push action, control and target into the widget, and show it; otherwise hide the row
            // without changing its old values.
            if (_targetInk.HasOverprintTarTol(EAttributeType.ATTRIBUTE_DENSITY, _measurementCondition))
            {
                tarTolData = _targetInk.GetOverprintDensityTarTol(_measurementCondition);
                _tartolDensity.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
                _tartolDensity.Visible = true;
            }
            else
            {
                _tartolDensity.Visible = false;
            }

            if (_targetInk.HasOverprintTarTol(EAttributeType.ATTRIBUTE_TRAPPING, _measurementCondition))
            {
                tarTolData = _targetInk.GetOverprintTrappingTarTol(_measurementCondition);
                _tartolTrapping.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
                _tartolTrapping.Visible = true;
            }
            else
            {
                _tartolTrapping.Visible = false;
            }

            if (_targetInk.HasOverprintTarTol(EAttributeType.ATTRIBUTE_GRAYNESS, _measurementCondition))
            {
                tarTolData = _targetInk.GetOverprintGraynessTarTol(_measurementCondition);
                _tartolGrayness.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
                 _tartolGrayness.Visible = true;
            }
            else
            {
                _tartolGrayness.Visible = false;
            }

            if (_targetInk.HasOverprintTarTol(EAttributeType.ATTRIBUTE_HUE_ERROR, _measurementCondition))
            {
                tarTolData = _targetInk.GetOverprintHueErrorTarTol(_measurementCondition);
                _tartolHueError.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
                _tartolHueError.Visible = true;
            }
            else
            {
                _tartolHueError.Visible = false;
            }

            // The ATTRIBUTE_L check decides for the whole Lab group: the L, a and b rows and their
            // labels are all shown or all hidden together.
            if (_targetInk.HasOverprintTarTol(EAttributeType.ATTRIBUTE_L, _measurementCondition))
            {
                TarTolData deltaE = _targetInk.GetOverprintTarTolDeltaE(_measurementCondition);

                double actionTolerance = deltaE.ActionTolerance;
                double controlTolerance = deltaE.ControlTolerance;

                // L and b show only targets, with their tolerances set to zero. The single delta E
                // action and control tolerances are shown on the a row instead.
                _tartolL.SetTarTolData(0, 0, _targetInk.GetOverprintLTarTol(_measurementCondition).Target);
                _tartola.SetTarTolData(actionTolerance, controlTolerance, _targetInk.GetOverprintATarTol(_measurementCondition).Target);
                _tartolb.SetTarTolData(0, 0, _targetInk.GetOverprintBTarTol(_measurementCondition).Target);
                // Even when the data exists, the Lab rows stay hidden in density-only mode.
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

            // If either of the overprint's two component colors has no reflectance data for this
            // condition, Spot is removed from the filter list.
            if (!_targetInk.TargetColor.Color1.ColorDataFor(_measurementCondition).IsReflsAvailable() ||
                !_targetInk.TargetColor.Color2.ColorDataFor(_measurementCondition).IsReflsAvailable())
            {
                // The search stops at the first Spot entry. That is the only entry, because Spot
                // is added at most once.
                foreach (KeyValuePair<ListBoxItem, AlraLio.ColorEnumerations.EDensityResponse> keyValuePair in _densityResponses)
                {
                    if (keyValuePair.Value == EDensityResponse.EDensitySpot)
                    {
                        // The item is removed from both the list and the dictionary, so a later
                        // click lookup cannot receive an item the dictionary no longer holds.
                        _lstFilterTypes.ListBoxItems.Remove(keyValuePair.Key);
                        _densityResponses.Remove(keyValuePair.Key);
                        break;
                    }
                }
                // With four items left, 48 px rows give 4 × 48 = 192 px. The height is set
                // whenever this branch runs, even when Spot was never added.
                _lstFilterTypes.ListBoxItemHeightPx = 48;
            }

            //if the target color's filter value ever gets set to spot while the application is in densityOnly mode,
            //the color will stay that way and never allow the set of UI values to go back to normal.  Consequently,
            //we let the color determine its density response again to fix that problem.
            if ((_targetInk.TargetColor.DensityResponse == AlraLio.ColorEnumerations.EDensityResponse.EDensitySpot) && 
                ApplicationOptions.IsDensityOnly())
            {
                _targetInk.TargetColor.SetDeterminedDensityResponse();
            }

            // If the response is still Spot after the steps above but Spot was removed from the
            // list, no item matches and none is selected.
            SelectDensityResponse(_targetInk.TargetColor.DensityResponse);

            ResumeLayout(true);
        }

        /// <summary>
        /// Selects the single item whose response equals the argument and clears the selection on
        /// every other item, then repaints the list so the change shows.
        /// </summary>
        private void SelectDensityResponse(AlraLio.ColorEnumerations.EDensityResponse densityResponse)
        {
            foreach (KeyValuePair<ListBoxItem, AlraLio.ColorEnumerations.EDensityResponse> keyValuePair in _densityResponses)
            {
                keyValuePair.Key.Selected = (keyValuePair.Value == densityResponse);
            }

            _lstFilterTypes.Refresh();
        }

        /// <summary>
        /// Each of these handlers writes the edited value into the TarTolData returned for the
        /// current condition. They use _targetInk without a null check.
        /// </summary>
        private void OnDensityActionChanged(double obj)
        {
            _targetInk.GetOverprintDensityTarTol(_measurementCondition).ActionTolerance = obj;
        }

        private void OnDensityControlChanged(double obj)
        {
            _targetInk.GetOverprintDensityTarTol(_measurementCondition).ControlTolerance = obj;
        }

        private void OnDensityTargetChanged(double obj)
        {
            _targetInk.GetOverprintDensityTarTol(_measurementCondition).Target = obj;
        }

        private void OnGraynessTargetChanged(double obj)
        {
            _targetInk.GetOverprintGraynessTarTol(_measurementCondition).Target = obj;
        }

        private void OnGraynessControlChanged(double obj)
        {
            _targetInk.GetOverprintGraynessTarTol(_measurementCondition).ControlTolerance = obj;
        }

        private void OnGraynessActionChanged(double obj)
        {
            _targetInk.GetOverprintGraynessTarTol(_measurementCondition).ActionTolerance = obj;
        }

        private void OnTargetLChanged(double obj)
        {
            _targetInk.GetOverprintLTarTol(_measurementCondition).Target = obj;
        }

        private void OnTargetAChanged(double obj)
        {
            _targetInk.GetOverprintATarTol(_measurementCondition).Target = obj;
        }

        private void OnTargetBChanged(double obj)
        {
            _targetInk.GetOverprintBTarTol(_measurementCondition).Target = obj;
        }

        /// <summary>
        /// The delta E handlers are wired to the a row's tolerance events, not to a separate delta
        /// E widget.
        /// </summary>
        private void OnDeltaEControlChanged(double obj)
        {
            _targetInk.GetOverprintTarTolDeltaE(_measurementCondition).ControlTolerance = obj;
        }

        private void OnDeltaEActionChanged(double obj)
        {
            _targetInk.GetOverprintTarTolDeltaE(_measurementCondition).ActionTolerance = obj;
        }

        /// <summary>
        /// Raised by _lstFilterTypes when an item is clicked. It changes the color's response and
        /// the highlighted item only when filter editing is enabled.
        /// </summary>
        private void OnDensityFilterChanged(ListBoxItem obj)
        {
            if (!_isFilterEditable)
                return;

            // The dictionary indexer throws KeyNotFoundException if the item is not in
            // _densityResponses.
            AlraLio.ColorEnumerations.EDensityResponse densityResponse = _densityResponses[obj];
            _targetInk.TargetColor.DensityResponse = densityResponse;

            // Reselects the item so the highlight follows the new response, rather than whatever
            // the list itself selected on the click.
            SelectDensityResponse(densityResponse);
        }

        private void OnHueErrorActionChanged(double obj)
        {
            _targetInk.GetOverprintHueErrorTarTol(_measurementCondition).ActionTolerance = obj;
        }

        private void OnHueErrorControlChanged(double obj)
        {
            _targetInk.GetOverprintHueErrorTarTol(_measurementCondition).ControlTolerance = obj;
        }

        private void OnHueErrorTargetChanged(double obj)
        {
            _targetInk.GetOverprintHueErrorTarTol(_measurementCondition).Target = obj;
        }

        private void OnTrappingTargetChanged(double obj)
        {
            _targetInk.GetOverprintTrappingTarTol(_measurementCondition).Target = obj;
        }

        private void OnTrappingControlChanged(double obj)
        {
            _targetInk.GetOverprintTrappingTarTol(_measurementCondition).ControlTolerance = obj;
        }

        private void OnTrappingActionChanged(double obj)
        {
            _targetInk.GetOverprintTrappingTarTol(_measurementCondition).ActionTolerance = obj;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Child controls are created and wired in InitializeComponent. Each TarTolWidget sends its
        /// TargetModified, ActionToleranceModified and ControlToleranceModified events to the
        /// change handlers above.
        /// </summary>
        private IContainer components;
        private ScalableLabel _lblColor;
        private XRGALogo _xrgaLogo;
        private ScalableLabel _lblDeltaE;
        private ScalableLabel _lblb;
        private ScalableLabel _lbla;
        private ScalableLabel _lblL;
        private ScalableListControl _lstFilterTypes;
        private ScalableLabel _lblFilter;
        private LightGrayPanel _pnlFilter;
        private ScalablePanel _pnlLowerRight;
        private GrayPanel _pnlColorPanel;
        private TarTolWidget _tartola;
        private TarTolWidget _tartolb;
        private TarTolWidget _tartolL;
        private TarTolWidget _tartolDensity;
        private ZebraPanel _pnlTints;
        private ScalableLabel _lblDensity;
        private ScalableLabel _lblTolerances;
        private ScalableLabel _lblTargets;
        private ScalableLabel _lblTargetType;
        private ZebraPanel _pnlTarTols;
        private ZebraPanel _pnlTargetTitles;
        private ScalablePanel _pnlTargets;
        private TarTolWidget _tartolHueError;
        private TarTolWidget _tartolGrayness;
        private ScalableLabel _lblHueError;
        private ScalableLabel _lblGrayness;
        private TarTolWidget _tartolTrapping;
        private ScalableLabel _lblTrapping;

        /// <summary>
        /// Disposes the designer component container when it exists, then lets the base panel
        /// dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies their layout from the form's resources, and hooks up
        /// events. The L and b widgets hide their action and control fields and wire only
        /// TargetModified. The a widget sends its tolerance events to the delta E handlers. The
        /// filter list sends clicks to OnDensityFilterChanged.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlOverprintTarTolEditor));
            this._lblColor = new ScalableLabel();
            this._xrgaLogo = new XRGALogo();
            this._lblDeltaE = new ScalableLabel();
            this._lblb = new ScalableLabel();
            this._lbla = new ScalableLabel();
            this._lblL = new ScalableLabel();
            this._lstFilterTypes = new ScalableListControl();
            this._lblFilter = new ScalableLabel();
            this._pnlFilter = new LightGrayPanel();
            this._pnlLowerRight = new ScalablePanel();
            this._pnlColorPanel = new GrayPanel();
            this._tartola = new TarTolWidget();
            this._tartolb = new TarTolWidget();
            this._tartolL = new TarTolWidget();
            this._tartolDensity = new TarTolWidget();
            this._pnlTints = new ZebraPanel();
            this._lblDensity = new ScalableLabel();
            this._lblTolerances = new ScalableLabel();
            this._lblTargets = new ScalableLabel();
            this._lblTargetType = new ScalableLabel();
            this._pnlTarTols = new ZebraPanel();
            this._pnlTargetTitles = new ZebraPanel();
            this._pnlTargets = new ScalablePanel();
            this._tartolHueError = new TarTolWidget();
            this._tartolGrayness = new TarTolWidget();
            this._lblHueError = new ScalableLabel();
            this._lblGrayness = new ScalableLabel();
            this._tartolTrapping = new TarTolWidget();
            this._lblTrapping = new ScalableLabel();
            ((ISupportInitialize)(this._xrgaLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblColor
            // 
            resources.ApplyResources(this._lblColor, "_lblColor");
            this._lblColor.BackColor = Color.FromArgb(230, 230, 230);
            this._lblColor.BorderColor = Color.Red;
            this._lblColor.CausesValidation = false;
            this._lblColor.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblColor.Name = "_lblColor";
            this._lblColor.PaintBorder = false;
            this._lblColor.AlraLioFontSize = EFontSize.Small;
            this._lblColor.AlraLioFontStyle = EFontStyle.Bold;
            this._lblColor.AlraLioFontType = EFontType.Regular;
            // 
            // _xrgaLogo
            // 
            resources.ApplyResources(this._xrgaLogo, "_xrgaLogo");
            this._xrgaLogo.BackColor = Color.FromArgb(242, 242, 242);
            this._xrgaLogo.Name = "_xrgaLogo";
            this._xrgaLogo.TabStop = false;
            this._xrgaLogo.TransparentColor = Color.FromArgb(255, 0, 0);
            // 
            // _lblDeltaE
            // 
            resources.ApplyResources(this._lblDeltaE, "_lblDeltaE");
            this._lblDeltaE.BackColor = Color.FromArgb(230, 230, 230);
            this._lblDeltaE.BorderColor = Color.Red;
            this._lblDeltaE.CausesValidation = false;
            this._lblDeltaE.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblDeltaE.Name = "_lblDeltaE";
            this._lblDeltaE.PaintBorder = false;
            this._lblDeltaE.AlraLioFontSize = EFontSize.Small;
            this._lblDeltaE.AlraLioFontStyle = EFontStyle.Bold;
            this._lblDeltaE.AlraLioFontType = EFontType.Regular;
            // 
            // _lblb
            // 
            resources.ApplyResources(this._lblb, "_lblb");
            this._lblb.BackColor = Color.FromArgb(230, 230, 230);
            this._lblb.BorderColor = Color.Red;
            this._lblb.CausesValidation = false;
            this._lblb.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblb.Name = "_lblb";
            this._lblb.PaintBorder = false;
            this._lblb.AlraLioFontSize = EFontSize.Small;
            this._lblb.AlraLioFontStyle = EFontStyle.Bold;
            this._lblb.AlraLioFontType = EFontType.Regular;
            // 
            // _lbla
            // 
            resources.ApplyResources(this._lbla, "_lbla");
            this._lbla.BackColor = Color.FromArgb(242, 242, 242);
            this._lbla.BorderColor = Color.Red;
            this._lbla.CausesValidation = false;
            this._lbla.ForeColor = Color.FromArgb(91, 91, 91);
            this._lbla.Name = "_lbla";
            this._lbla.PaintBorder = false;
            this._lbla.AlraLioFontSize = EFontSize.Small;
            this._lbla.AlraLioFontStyle = EFontStyle.Bold;
            this._lbla.AlraLioFontType = EFontType.Regular;
            // 
            // _lblL
            // 
            resources.ApplyResources(this._lblL, "_lblL");
            this._lblL.BackColor = Color.FromArgb(230, 230, 230);
            this._lblL.BorderColor = Color.Red;
            this._lblL.CausesValidation = false;
            this._lblL.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblL.Name = "_lblL";
            this._lblL.PaintBorder = false;
            this._lblL.AlraLioFontSize = EFontSize.Small;
            this._lblL.AlraLioFontStyle = EFontStyle.Bold;
            this._lblL.AlraLioFontType = EFontType.Regular;
            // 
            // _lstFilterTypes
            // 
            resources.ApplyResources(this._lstFilterTypes, "_lstFilterTypes");
            this._lstFilterTypes.BackColor = Color.White;
            this._lstFilterTypes.BackGroundImageSelected = null;
            this._lstFilterTypes.BackGroundImageUnSelected = null;
            this._lstFilterTypes.Name = "_lstFilterTypes";
            this._lstFilterTypes.Selected = false;
            this._lstFilterTypes.ListBoxItemClicked += new Action<ListBoxItem>(this.OnDensityFilterChanged);
            // 
            // _lblFilter
            // 
            resources.ApplyResources(this._lblFilter, "_lblFilter");
            this._lblFilter.BackColor = Color.FromArgb(242, 242, 242);
            this._lblFilter.BorderColor = Color.Red;
            this._lblFilter.CausesValidation = false;
            this._lblFilter.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblFilter.Name = "_lblFilter";
            this._lblFilter.PaintBorder = false;
            this._lblFilter.AlraLioFontSize = EFontSize.Large;
            this._lblFilter.AlraLioFontType = EFontType.Regular;
            // 
            // _pnlFilter
            // 
            resources.ApplyResources(this._pnlFilter, "_pnlFilter");
            this._pnlFilter.BackColor = Color.FromArgb(196, 204, 210);
            this._pnlFilter.BackGroundImageSelected = null;
            this._pnlFilter.BackGroundImageUnSelected = null;
            this._pnlFilter.Name = "_pnlFilter";
            this._pnlFilter.Selected = false;
            // 
            // _pnlLowerRight
            // 
            resources.ApplyResources(this._pnlLowerRight, "_pnlLowerRight");
            this._pnlLowerRight.BackColor = Color.FromArgb(196, 204, 210);
            this._pnlLowerRight.BackGroundImageSelected = null;
            this._pnlLowerRight.BackGroundImageUnSelected = null;
            this._pnlLowerRight.Name = "_pnlLowerRight";
            this._pnlLowerRight.Selected = false;
            // 
            // _pnlColorPanel
            // 
            resources.ApplyResources(this._pnlColorPanel, "_pnlColorPanel");
            this._pnlColorPanel.BackColor = Color.White;
            this._pnlColorPanel.BackGroundImageSelected = null;
            this._pnlColorPanel.BackGroundImageUnSelected = null;
            this._pnlColorPanel.Name = "_pnlColorPanel";
            this._pnlColorPanel.Selected = false;
            // 
            // _tartola
            // 
            resources.ApplyResources(this._tartola, "_tartola");
            this._tartola.BackColor = Color.FromArgb(242, 242, 242);
            this._tartola.BackGroundImageSelected = null;
            this._tartola.BackGroundImageUnSelected = null;
            this._tartola.Name = "_tartola";
            this._tartola.Selected = false;
            this._tartola.TargetModified += new Action<double>(this.OnTargetAChanged);
            this._tartola.ActionToleranceModified += new Action<double>(this.OnDeltaEActionChanged);
            this._tartola.ControlToleranceModified += new Action<double>(this.OnDeltaEControlChanged);
            // 
            // _tartolb
            // 
            this._tartolb.ActionEditable = false;
            this._tartolb.ActionVisible = false;
            resources.ApplyResources(this._tartolb, "_tartolb");
            this._tartolb.BackColor = Color.FromArgb(230, 230, 230);
            this._tartolb.BackGroundImageSelected = null;
            this._tartolb.BackGroundImageUnSelected = null;
            this._tartolb.ControlEditable = false;
            this._tartolb.ControlVisible = false;
            this._tartolb.Name = "_tartolb";
            this._tartolb.Selected = false;
            this._tartolb.TargetModified += new Action<double>(this.OnTargetBChanged);
            // 
            // _tartolL
            // 
            this._tartolL.ActionEditable = false;
            this._tartolL.ActionVisible = false;
            resources.ApplyResources(this._tartolL, "_tartolL");
            this._tartolL.BackColor = Color.FromArgb(230, 230, 230);
            this._tartolL.BackGroundImageSelected = null;
            this._tartolL.BackGroundImageUnSelected = null;
            this._tartolL.ControlEditable = false;
            this._tartolL.ControlVisible = false;
            this._tartolL.Name = "_tartolL";
            this._tartolL.Selected = false;
            this._tartolL.TargetModified += new Action<double>(this.OnTargetLChanged);
            // 
            // _tartolDensity
            // 
            resources.ApplyResources(this._tartolDensity, "_tartolDensity");
            this._tartolDensity.BackColor = Color.FromArgb(242, 242, 242);
            this._tartolDensity.BackGroundImageSelected = null;
            this._tartolDensity.BackGroundImageUnSelected = null;
            this._tartolDensity.Name = "_tartolDensity";
            this._tartolDensity.Selected = false;
            this._tartolDensity.TargetModified += new Action<double>(this.OnDensityTargetChanged);
            this._tartolDensity.ActionToleranceModified += new Action<double>(this.OnDensityActionChanged);
            this._tartolDensity.ControlToleranceModified += new Action<double>(this.OnDensityControlChanged);
            // 
            // _pnlTints
            // 
            resources.ApplyResources(this._pnlTints, "_pnlTints");
            this._pnlTints.BackColor = Color.White;
            this._pnlTints.BackGroundImageSelected = null;
            this._pnlTints.BackGroundImageUnSelected = null;
            this._pnlTints.Name = "_pnlTints";
            this._pnlTints.Selected = false;
            this._pnlTints.StartOddColor = false;
            // 
            // _lblDensity
            // 
            resources.ApplyResources(this._lblDensity, "_lblDensity");
            this._lblDensity.BackColor = Color.FromArgb(242, 242, 242);
            this._lblDensity.BorderColor = Color.Red;
            this._lblDensity.CausesValidation = false;
            this._lblDensity.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblDensity.Name = "_lblDensity";
            this._lblDensity.PaintBorder = false;
            this._lblDensity.AlraLioFontSize = EFontSize.Small;
            this._lblDensity.AlraLioFontStyle = EFontStyle.Bold;
            this._lblDensity.AlraLioFontType = EFontType.Regular;
            // 
            // _lblTolerances
            // 
            resources.ApplyResources(this._lblTolerances, "_lblTolerances");
            this._lblTolerances.BackColor = Color.FromArgb(230, 230, 230);
            this._lblTolerances.BorderColor = Color.Red;
            this._lblTolerances.CausesValidation = false;
            this._lblTolerances.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblTolerances.Name = "_lblTolerances";
            this._lblTolerances.PaintBorder = false;
            this._lblTolerances.AlraLioFontSize = EFontSize.Small;
            this._lblTolerances.AlraLioFontStyle = EFontStyle.Bold;
            this._lblTolerances.AlraLioFontType = EFontType.Regular;
            // 
            // _lblTargets
            // 
            resources.ApplyResources(this._lblTargets, "_lblTargets");
            this._lblTargets.BackColor = Color.FromArgb(230, 230, 230);
            this._lblTargets.BorderColor = Color.Red;
            this._lblTargets.CausesValidation = false;
            this._lblTargets.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblTargets.Name = "_lblTargets";
            this._lblTargets.PaintBorder = false;
            this._lblTargets.AlraLioFontSize = EFontSize.Small;
            this._lblTargets.AlraLioFontStyle = EFontStyle.Bold;
            this._lblTargets.AlraLioFontType = EFontType.Regular;
            // 
            // _lblTargetType
            // 
            resources.ApplyResources(this._lblTargetType, "_lblTargetType");
            this._lblTargetType.BackColor = Color.FromArgb(242, 242, 242);
            this._lblTargetType.BorderColor = Color.Red;
            this._lblTargetType.CausesValidation = false;
            this._lblTargetType.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblTargetType.Name = "_lblTargetType";
            this._lblTargetType.PaintBorder = false;
            this._lblTargetType.AlraLioFontSize = EFontSize.Large;
            this._lblTargetType.AlraLioFontType = EFontType.Regular;
            // 
            // _pnlTarTols
            // 
            resources.ApplyResources(this._pnlTarTols, "_pnlTarTols");
            this._pnlTarTols.BackColor = Color.White;
            this._pnlTarTols.BackGroundImageSelected = null;
            this._pnlTarTols.BackGroundImageUnSelected = null;
            this._pnlTarTols.Name = "_pnlTarTols";
            this._pnlTarTols.Selected = false;
            this._pnlTarTols.StartOddColor = false;
            // 
            // _pnlTargetTitles
            // 
            resources.ApplyResources(this._pnlTargetTitles, "_pnlTargetTitles");
            this._pnlTargetTitles.BackColor = Color.White;
            this._pnlTargetTitles.BackGroundImageSelected = null;
            this._pnlTargetTitles.BackGroundImageUnSelected = null;
            this._pnlTargetTitles.Name = "_pnlTargetTitles";
            this._pnlTargetTitles.Selected = false;
            this._pnlTargetTitles.StartOddColor = true;
            // 
            // _pnlTargets
            // 
            resources.ApplyResources(this._pnlTargets, "_pnlTargets");
            this._pnlTargets.BackColor = Color.FromArgb(242, 242, 242);
            this._pnlTargets.BackGroundImageSelected = null;
            this._pnlTargets.BackGroundImageUnSelected = null;
            this._pnlTargets.Name = "_pnlTargets";
            this._pnlTargets.Selected = false;
            // 
            // _tartolHueError
            // 
            resources.ApplyResources(this._tartolHueError, "_tartolHueError");
            this._tartolHueError.BackColor = Color.FromArgb(242, 242, 242);
            this._tartolHueError.BackGroundImageSelected = null;
            this._tartolHueError.BackGroundImageUnSelected = null;
            this._tartolHueError.Name = "_tartolHueError";
            this._tartolHueError.Selected = false;
            this._tartolHueError.TargetModified += new Action<double>(this.OnHueErrorTargetChanged);
            this._tartolHueError.ActionToleranceModified += new Action<double>(this.OnHueErrorActionChanged);
            this._tartolHueError.ControlToleranceModified += new Action<double>(this.OnHueErrorControlChanged);
            // 
            // _tartolGrayness
            // 
            resources.ApplyResources(this._tartolGrayness, "_tartolGrayness");
            this._tartolGrayness.BackColor = Color.FromArgb(230, 230, 230);
            this._tartolGrayness.BackGroundImageSelected = null;
            this._tartolGrayness.BackGroundImageUnSelected = null;
            this._tartolGrayness.Name = "_tartolGrayness";
            this._tartolGrayness.Selected = false;
            this._tartolGrayness.TargetModified += new Action<double>(this.OnGraynessTargetChanged);
            this._tartolGrayness.ActionToleranceModified += new Action<double>(this.OnGraynessActionChanged);
            this._tartolGrayness.ControlToleranceModified += new Action<double>(this.OnGraynessControlChanged);
            // 
            // _lblHueError
            // 
            resources.ApplyResources(this._lblHueError, "_lblHueError");
            this._lblHueError.BackColor = Color.FromArgb(242, 242, 242);
            this._lblHueError.BorderColor = Color.Red;
            this._lblHueError.CausesValidation = false;
            this._lblHueError.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblHueError.Name = "_lblHueError";
            this._lblHueError.PaintBorder = false;
            this._lblHueError.AlraLioFontSize = EFontSize.Small;
            this._lblHueError.AlraLioFontStyle = EFontStyle.Bold;
            this._lblHueError.AlraLioFontType = EFontType.Regular;
            // 
            // _lblGrayness
            // 
            resources.ApplyResources(this._lblGrayness, "_lblGrayness");
            this._lblGrayness.BackColor = Color.FromArgb(230, 230, 230);
            this._lblGrayness.BorderColor = Color.Red;
            this._lblGrayness.CausesValidation = false;
            this._lblGrayness.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblGrayness.Name = "_lblGrayness";
            this._lblGrayness.PaintBorder = false;
            this._lblGrayness.AlraLioFontSize = EFontSize.Small;
            this._lblGrayness.AlraLioFontStyle = EFontStyle.Bold;
            this._lblGrayness.AlraLioFontType = EFontType.Regular;
            // 
            // _tartolTrapping
            // 
            resources.ApplyResources(this._tartolTrapping, "_tartolTrapping");
            this._tartolTrapping.BackColor = Color.FromArgb(242, 242, 242);
            this._tartolTrapping.BackGroundImageSelected = null;
            this._tartolTrapping.BackGroundImageUnSelected = null;
            this._tartolTrapping.Name = "_tartolTrapping";
            this._tartolTrapping.Selected = false;
            this._tartolTrapping.TargetModified += new Action<double>(this.OnTrappingTargetChanged);
            this._tartolTrapping.ActionToleranceModified += new Action<double>(this.OnTrappingActionChanged);
            this._tartolTrapping.ControlToleranceModified += new Action<double>(this.OnTrappingControlChanged);
            // 
            // _lblTrapping
            // 
            resources.ApplyResources(this._lblTrapping, "_lblTrapping");
            this._lblTrapping.BackColor = Color.FromArgb(242, 242, 242);
            this._lblTrapping.BorderColor = Color.Red;
            this._lblTrapping.CausesValidation = false;
            this._lblTrapping.ForeColor = Color.FromArgb(91, 91, 91);
            this._lblTrapping.Name = "_lblTrapping";
            this._lblTrapping.PaintBorder = false;
            this._lblTrapping.AlraLioFontSize = EFontSize.Small;
            this._lblTrapping.AlraLioFontStyle = EFontStyle.Bold;
            this._lblTrapping.AlraLioFontType = EFontType.Regular;
            // 
            // PnlOverprintTarTolEditor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this._tartolTrapping);
            this.Controls.Add(this._lblTrapping);
            this.Controls.Add(this._tartolHueError);
            this.Controls.Add(this._tartolGrayness);
            this.Controls.Add(this._lblHueError);
            this.Controls.Add(this._lblGrayness);
            this.Controls.Add(this._lblColor);
            this.Controls.Add(this._xrgaLogo);
            this.Controls.Add(this._lblDeltaE);
            this.Controls.Add(this._lblb);
            this.Controls.Add(this._lbla);
            this.Controls.Add(this._lblL);
            this.Controls.Add(this._lstFilterTypes);
            this.Controls.Add(this._lblFilter);
            this.Controls.Add(this._pnlFilter);
            this.Controls.Add(this._pnlLowerRight);
            this.Controls.Add(this._pnlColorPanel);
            this.Controls.Add(this._tartola);
            this.Controls.Add(this._tartolb);
            this.Controls.Add(this._tartolL);
            this.Controls.Add(this._tartolDensity);
            this.Controls.Add(this._pnlTints);
            this.Controls.Add(this._lblDensity);
            this.Controls.Add(this._lblTolerances);
            this.Controls.Add(this._lblTargets);
            this.Controls.Add(this._lblTargetType);
            this.Controls.Add(this._pnlTarTols);
            this.Controls.Add(this._pnlTargetTitles);
            this.Controls.Add(this._pnlTargets);
            this.Name = "PnlOverprintTarTolEditor";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)(this._xrgaLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
