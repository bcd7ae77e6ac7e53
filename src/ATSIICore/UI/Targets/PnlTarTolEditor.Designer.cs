#region using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.Utility;
using BtnScrollLeft = AlraLio.UI.TigerStudio.Buttons.BtnScrollLeft;
using BtnScrollRight = AlraLio.UI.TigerStudio.Buttons.BtnScrollRight;

#endregion

namespace ATSIICore.UI.Targets
{
    public class PnlTarTolEditor : ScalablePanel
    {
        #region Members

        private IContainer components;
        
        private ScalableListControl _lstFilterTypes;
        private ScalableLabel _lblFilter;
        private LightGrayPanel _pnlFilter;
        private ScalablePanel _pnlLowerRight;
        private ScalableLabel _lblColor;
        private GrayPanel _pnlColorPanel;
        private TarTolWidget _tartola;
        private TarTolWidget _tartolb;
        private TarTolWidget _tartolL;
        private TarTolWidget _tartolHueError;
        private TarTolWidget _tartolGrayness;
        private TarTolWidget _tartolSolid3;
        private TarTolWidget _pnlSolid2;
        private TarTolWidget _tartolTintPrintContrast;
        private TarTolWidget _tartolTintDotGain;
        private TarTolWidget _tartolTintDensity;
        private TarTolWidget _tartolDensity;
        private ScalableLabel _lblTintTolerances;
        private ScalableLabel _lblTintTargets;
        private ScalableLabel _lblTints;
        private ZebraPanel _pnlTints;
        private ScalableLabel _lblHueError;
        private ScalableLabel _lblGrayness;
        private ScalableLabel _lblPrintContrast;
        private ScalableLabel _lblDotGain;
        private ScalableLabel _lblDensity;
        private ScalableLabel _lblTolerances;
        private ScalableLabel _lblTargets;
        private ScalableLabel _lblTargetType;
        private ZebraPanel _pnlTarTols;
        private ZebraPanel _pnlTargetTitles;
        private ScalablePanel _pnlTargets;
        private ScalableLabel _lblL;
        private ScalableLabel _lbla;
        private ScalableLabel _lblb;
        private ScalableLabel _lblDeltaE;
        private BtnScrollLeft _btnTintScrollLeft;
        private BtnScrollRight _btnTintScrollRight;
        private BtnGrayWide _btnTint;
        private XRGALogo _xrgaLogo;
        private PantoneLiveLogoVSmall _pantoneLiveLogo;
        private ScalableLabel _plExpirationText;
        private ScalableLabel _lblCTV;
        private TarTolWidget _tarTolTintCTV;

        private readonly IDictionary<ListBoxItem, EDensityResponse> _densityResponses = new Dictionary<ListBoxItem, EDensityResponse>();
        private TargetInk _targetInk;
        private DeviceMeasurementCondition _measurementCondition;
        private bool _isFilterEditable;
        private int _currentTintIndex;
        private bool _isDensityOnly;
        private ZebraPanel zebraPanel1;
        private TarTolWidget _tarTolTintL;
        private TarTolWidget _tarTolTintA;
        private ScalableLabel scalableLabel1;
        private ScalableLabel scalableLabel2;
        private ScalableLabel scalableLabel3;
        private ScalableLabel scalableLabel4;
        private TarTolWidget _tarTolTintB;

        #endregion

        #region Constructor

        public PnlTarTolEditor()
        {
            InitializeComponent();

            InitFilterTypes();
        }

        private void InitFilterTypes()
        {
            _densityResponses.Add(new ListBoxItem("Visual"), EDensityResponse.eVisual);
            _densityResponses.Add(new ListBoxItem("Cyan"), EDensityResponse.eCyan);
            _densityResponses.Add(new ListBoxItem("Magenta"), EDensityResponse.eMagenta);
            _densityResponses.Add(new ListBoxItem("Yellow"), EDensityResponse.eYellow);
            if (!ApplicationOptions.IsDensityOnly())
            {
                _densityResponses.Add(new ListBoxItem("Spot"), EDensityResponse.eFromReflectances);
                _lstFilterTypes.ListBoxItemHeightPx = 38;
            }

            _lstFilterTypes.AddItems(_densityResponses.Keys);
        }

        #endregion

        public void SetTargetInk(TargetInk targetInk, DeviceMeasurementCondition measurementCondition)
        {
            this.ExecuteOnCreateThread(() =>
                                       {
                                           _targetInk = targetInk;
                                           _measurementCondition = measurementCondition;
                                           _xrgaLogo.Visible = targetInk.TargetColor.GetCalibrationSpaceType() ==
                                                               ECalSpaceType.CalSpace_ICC;
                                           _pantoneLiveLogo.Visible = targetInk.TargetColor.IsRealPantoneLive();
                                           _plExpirationText.Text = targetInk.TargetColor.GetPantoneLiveStatusText();
                                           Reload();
                                       });
        }

        public void SetDensityVisibleControls(bool isDensityOnly)
        {
            this.ExecuteOnCreateThread(() =>
                                       {
                                           _isDensityOnly = isDensityOnly;
                                           _lblColor.Visible = !isDensityOnly;
                                           _lblColor.Visible = !isDensityOnly;
                                           _lblL.Visible = !isDensityOnly;
                                           _lbla.Visible = !isDensityOnly;
                                           _lblb.Visible = !isDensityOnly;
                                           _tartolL.Visible = !isDensityOnly;
                                           _tartola.Visible = !isDensityOnly;
                                           _tartolb.Visible = !isDensityOnly;
                                           _lblDeltaE.Visible = !isDensityOnly;
                                           _lblCTV.Visible = !isDensityOnly;
                                           _tarTolTintCTV.Visible = !isDensityOnly;
                                       });
        }

        public void SetFilterEditable(bool isFilterEditable)
        {
            _isFilterEditable = isFilterEditable;
        }

        public void SetEditableTarTols(List<EAttributeType> editableTargetTypes,
                                       List<EAttributeType> editableActionToleranceTypes,
                                       List<EAttributeType> editableControlToleranceTypes)
        {
            this.ExecuteOnCreateThread(() =>
                                       {
                                           SetLABEditable(editableTargetTypes);
                                           SetDeltaEEditable(editableActionToleranceTypes, editableControlToleranceTypes);
                                           SetDensityEditable(editableTargetTypes, editableActionToleranceTypes,
                                                              editableControlToleranceTypes);
                                           SetGraynessEditable(editableTargetTypes, editableActionToleranceTypes,
                                                               editableControlToleranceTypes);
                                           SetHueErrorEditable(editableTargetTypes, editableActionToleranceTypes,
                                                               editableControlToleranceTypes);
                                           SetDotGainsEditable(editableTargetTypes, editableActionToleranceTypes,
                                                               editableControlToleranceTypes);
                                           SetPrintContrastEditable(editableTargetTypes, editableActionToleranceTypes,
                                                                    editableControlToleranceTypes);
                                           SetDensityTintsEditable(editableTargetTypes, editableActionToleranceTypes,
                                                                   editableControlToleranceTypes);
                                           SetCTVEditable(editableTargetTypes, editableActionToleranceTypes,
                                                          editableControlToleranceTypes);
                                           SetTintLabEditable(editableTargetTypes, editableActionToleranceTypes,
                                                              editableControlToleranceTypes);
                                       });
        }

        public void UpdateLabValues()
        {
            CIELABCOORD lab = _targetInk.TargetColor.ColorDataFor(_measurementCondition).GetLab();
            _tartolL.SetTarTolData(0, 0, lab.L);
            _tartola.SetTarTolData(0, 0, lab.a);
            _tartolb.SetTarTolData(0, 0, lab.b);
        }

        #region Event handlers

        private void OnDensityFilterChanged(ListBoxItem obj)
        {
            if (!_isFilterEditable)
            {
                return;
            }

            EDensityResponse densityResponse = _densityResponses[obj];
            
            _targetInk.TargetColor.DensityResponse = densityResponse;

            // set density response for each tint target color under this target ink as well
            foreach (int tintPercentage in _targetInk.TintPercentages)
            {
                _targetInk.GetTintTargetColor(tintPercentage).DensityResponse = densityResponse;
            }

            SelectDensityResponse(densityResponse);
        }

        public bool UpdateValues()
        {
            return true;
        }

        private void UpdateTarTolTarget(double val, EAttributeType attributeType)
        {
            _targetInk.GetSolidTarTol(attributeType, _measurementCondition).Target = val;
        }

        private void UpdateTarTolControlTolerance(double val, EAttributeType attributeType)
        {
            _targetInk.GetSolidTarTol(attributeType, _measurementCondition).ControlTolerance = val;
        }

        private void UpdateTarTolActionTolerance(double val, EAttributeType attributeType)
        {
            _targetInk.GetSolidTarTol(attributeType, _measurementCondition).ActionTolerance = val;
        }
        
        private void OnDensityTargetChanged(double val)
        {
            UpdateTarTolTarget(val, EAttributeType.ATTRIBUTE_DENSITY);
        }

        private void OnDensityControlChanged(double val)
        {
            UpdateTarTolControlTolerance(val, EAttributeType.ATTRIBUTE_DENSITY);
        }

        private void OnDensityActionChanged(double val)
        {
            UpdateTarTolActionTolerance(val, EAttributeType.ATTRIBUTE_DENSITY);
        }

        private void OnGraynessActionChanged(double obj)
        {
            UpdateTarTolActionTolerance(obj, EAttributeType.ATTRIBUTE_GRAYNESS);
        }

        private void OnGraynessControlChanged(double obj)
        {
            UpdateTarTolControlTolerance(obj, EAttributeType.ATTRIBUTE_GRAYNESS);
        }

        private void OnGraynessTargetChanged(double obj)
        {
            UpdateTarTolTarget(obj, EAttributeType.ATTRIBUTE_GRAYNESS);
        }

        private void OnHueErrorActionChanged(double obj)
        {
            UpdateTarTolActionTolerance(obj, EAttributeType.ATTRIBUTE_HUE_ERROR);
        }

        private void OnHueErrorControlChanged(double obj)
        {
            UpdateTarTolControlTolerance(obj, EAttributeType.ATTRIBUTE_HUE_ERROR);
        }

        private void OnHueErrorTargetChanged(double obj)
        {
            UpdateTarTolTarget(obj, EAttributeType.ATTRIBUTE_HUE_ERROR);
        }

        private void OnTargetLChanged(double obj)
        {
            UpdateTarTolTarget(obj, EAttributeType.ATTRIBUTE_L);
        }

        private void OnTargetAChanged(double obj)
        {
            UpdateTarTolTarget(obj, EAttributeType.ATTRIBUTE_A);
        }

        private void OnTargetBChanged(double obj)
        {
            UpdateTarTolTarget(obj, EAttributeType.ATTRIBUTE_B);
        }

        private void OnDeltaEControlChanged(double obj)
        {
            UpdateTarTolControlTolerance(obj, EAttributeType.ATTRIBUTE_DELTAE_CIE2000);
            UpdateTarTolControlTolerance(obj, EAttributeType.ATTRIBUTE_DELTAE_CIE94);
            UpdateTarTolControlTolerance(obj, EAttributeType.ATTRIBUTE_DELTAE_CMC);
            UpdateTarTolControlTolerance(obj, EAttributeType.ATTRIBUTE_DELTAE_LAB);
        }

        private void OnDeltaEActionChanged(double obj)
        {
            UpdateTarTolActionTolerance(obj, EAttributeType.ATTRIBUTE_DELTAE_CIE2000);
            UpdateTarTolActionTolerance(obj, EAttributeType.ATTRIBUTE_DELTAE_CIE94);
            UpdateTarTolActionTolerance(obj, EAttributeType.ATTRIBUTE_DELTAE_CMC);
            UpdateTarTolActionTolerance(obj, EAttributeType.ATTRIBUTE_DELTAE_LAB);
        }

        private void OnTintDensityControlChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_DENSITY, _measurementCondition).ControlTolerance= obj;
        }

        private void OnTintDensityTargetChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_DENSITY, _measurementCondition).Target = obj;
        }

        private void OnTintDensityActionChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_DENSITY, _measurementCondition).ActionTolerance = obj;
        }

        private void OnTintDotGainActionChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_DOT_GAIN, _measurementCondition).ActionTolerance = obj;
        }

        private void OnTintDotGainControlChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_DOT_GAIN, _measurementCondition).ControlTolerance = obj;
        }

        private void OnTintDotGainTargetChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_DOT_GAIN, _measurementCondition).Target = obj;
        }

        private void OnTintPrintContrastActionChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _measurementCondition).ActionTolerance = obj;
        }

        private void OnTintPrintContrastControlChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _measurementCondition).ControlTolerance = obj;
        }

        private void OnTintPrintContrastTargetChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _measurementCondition).Target = obj;
        }

        private void OnTintCTVActionChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_CTV, _measurementCondition).ActionTolerance = obj;
        }

        private void OnTintCTVControlChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_CTV, _measurementCondition).ControlTolerance = obj;
        }

        private void OnTintCTVTargetChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_CTV, _measurementCondition).Target = obj;
        }

        private void OnTintLActionChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_L, _measurementCondition).ActionTolerance = obj;
        }

        private void OnTintLControlChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_L, _measurementCondition).ControlTolerance = obj;
        }

        private void OnTintLTargetChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_L, _measurementCondition).Target = obj;
        }

        private void OnTintATargetChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_A, _measurementCondition).Target = obj;
        }

        private void OnTintBTargetChanged(double obj)
        {
            _targetInk.GetTintTarTol(GetCurrentTintPercentage(), EAttributeType.ATTRIBUTE_B, _measurementCondition).Target = obj;
        }

        private void OnTintLabelClicked(object sender, EventArgs e)
        {
            _btnTint.Selected = false;
        }

        private void OnTintLeftClicked(object sender, EventArgs e)
        {
            if (_currentTintIndex > 0)
            {
                _currentTintIndex--;
            }
            else
            {
                _currentTintIndex = _targetInk.TintPercentages.Length - 1;
            }

            ReloadTintTarTols();
        }

        private void OnTintRightClicked(object sender, EventArgs e)
        {
            if (_currentTintIndex < _targetInk.TintPercentages.Length - 1)
            {
                _currentTintIndex++;
            }
            else
            {
                _currentTintIndex = 0;
            }

            ReloadTintTarTols();
        }
        
        private void OnFilterLeftClicked(object sender, EventArgs e)
        {
            int curIdx = 0;
            for (int i = 0; i < _lstFilterTypes.ListBoxItems.Count; i++)
            {
                if (_lstFilterTypes.ListBoxItems[i].Selected)
                {
                    curIdx = i;
                }
            }
            _lstFilterTypes.ListBoxItems[curIdx].Selected = false;
            if (curIdx > 0)
            {
                curIdx--;
            }
            _lstFilterTypes.ListBoxItems[curIdx].Selected = true;
            _lstFilterTypes.ScrollToFirstSelected();
        }

        private void OnFilterRightClicked(object sender, EventArgs e)
        {
            int curIdx = 0;
            for (int i = 0; i < _lstFilterTypes.ListBoxItems.Count; i++)
            {
                if (_lstFilterTypes.ListBoxItems[i].Selected)
                {
                    curIdx = i;
                }
            }

            _lstFilterTypes.ListBoxItems[curIdx].Selected = false;
            if (curIdx < _lstFilterTypes.ListBoxItems.Count - 1)
            {
                curIdx++;
            }
            _lstFilterTypes.ListBoxItems[curIdx].Selected = true;
            _lstFilterTypes.ScrollToFirstSelected();
        }

        #endregion

        #region Private methods

        private void Reload()
        {
            if (_targetInk == null)
            {
                return;
            }

            SuspendLayout();

            if (_targetInk.HasSolidTarTol(EAttributeType.ATTRIBUTE_DENSITY, _measurementCondition))
            {
                var tarTol = _targetInk.GetSolidTarTol(EAttributeType.ATTRIBUTE_DENSITY, _measurementCondition);
                _tartolDensity.SetTarTolData(tarTol.ActionTolerance, tarTol.ControlTolerance, tarTol.Target);
                _tartolDensity.Visible = true;
            }
            else
            {
                _tartolDensity.Visible = false;
            }


            if (_targetInk.HasSolidTarTol(EAttributeType.ATTRIBUTE_GRAYNESS, _measurementCondition))
            {
                var tarTol = _targetInk.GetSolidTarTol(EAttributeType.ATTRIBUTE_GRAYNESS, _measurementCondition);
                _tartolGrayness.SetTarTolData(tarTol.ActionTolerance, tarTol.ControlTolerance, tarTol.Target);
                _tartolGrayness.Visible = true;
            }
            else
            {
                _tartolGrayness.Visible = false;
            }


            if (_targetInk.HasSolidTarTol(EAttributeType.ATTRIBUTE_HUE_ERROR, _measurementCondition))
            {
                var tarTol = _targetInk.GetSolidTarTol(EAttributeType.ATTRIBUTE_HUE_ERROR, _measurementCondition);
                _tartolHueError.SetTarTolData(tarTol.ActionTolerance, tarTol.ControlTolerance, tarTol.Target);
                _tartolHueError.Visible = true;
            }
            else
            {
                _tartolHueError.Visible = false;
            }


            InitTintPanel();

            // LAB targs
            if (_targetInk.HasSolidTarTol(EAttributeType.ATTRIBUTE_L, _measurementCondition))
            {
                var deltaETarTol = _targetInk.GetSolidTarTolDeltaE(_measurementCondition);
                double deltaEActionTol = deltaETarTol.ActionTolerance;
                double deltaEControlTol = deltaETarTol.ControlTolerance;

                _tartolL.SetTarTolData(0, 0, _targetInk.GetSolidTarTol(EAttributeType.ATTRIBUTE_L, _measurementCondition).Target);
                _tartola.SetTarTolData(deltaEActionTol, deltaEControlTol, _targetInk.GetSolidTarTol(EAttributeType.ATTRIBUTE_A, _measurementCondition).Target);
                _tartolb.SetTarTolData(0, 0, _targetInk.GetSolidTarTol(EAttributeType.ATTRIBUTE_B, _measurementCondition).Target);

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

            if (!_targetInk.TargetColor.ColorDataFor(_measurementCondition).IsReflsAvailable())
            {
                foreach (var tuple in _densityResponses)
                {
                    if (tuple.Value == EDensityResponse.eFromReflectances)
                    {
                        _lstFilterTypes.ListBoxItems.Remove(tuple.Key);
                        _densityResponses.Remove(tuple.Key);
                        break;
                    }
                }
                _lstFilterTypes.ListBoxItemHeightPx = 48;
            }

            if (_targetInk.TargetColor.DensityResponse == EDensityResponse.eFromReflectances &&
                ApplicationOptions.IsDensityOnly())
            {
                _targetInk.TargetColor.SetDeterminedDensityResponse();
            }

            SelectDensityResponse(_targetInk.TargetColor.DensityResponse);

            // if there are no tints, hide the tint selection controls
            if (_targetInk.TintPercentages.Length == 0)
            {
                SetTintSelectVisible(false);
            }
            else
            {
                SetTintSelectVisible(true);
            }

            ResumeLayout(true);
        }

        private void InitTintPanel()
        {
            //load data on panel into tartol boxes

            if (_targetInk.TintPercentages.Length == 1)
            {
                _btnTintScrollLeft.Enabled = false;
                _btnTintScrollRight.Enabled = false;
                _currentTintIndex = 0;
                ReloadTintTarTols();
            }
            else if (_targetInk.TintPercentages.Length == 0)
            {
                _btnTintScrollLeft.Visible = false;
                _btnTintScrollRight.Visible = false;
                _btnTint.Visible = false;

                _tartolTintDensity.Visible = false;
                _tartolTintDotGain.Visible = false;
                _tartolTintPrintContrast.Visible = false;
                _tarTolTintCTV.Visible = false;
                _tarTolTintL.Visible = false;
                _tarTolTintA.Visible = false;
                _tarTolTintB.Visible = false;
            }
            else
            {
                _btnTintScrollLeft.Enabled = true;
                _btnTintScrollRight.Enabled = true;
                _currentTintIndex = 0;
                ReloadTintTarTols();
            }
        }

        private void UpdateTintLabel()
        {
            _btnTint.Text = _targetInk.TintPercentages[_currentTintIndex] + "%";
        }

        private void ReloadTintTarTols()
        {
            int currentTintPercentage = GetCurrentTintPercentage();

            _tarTolTintL.Visible = true;
            _tarTolTintA.Visible = true;
            _tarTolTintB.Visible = true;

            TargetTolerance.TarTolData tarTol;

            if (_targetInk.HasTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _measurementCondition))
            {
                tarTol = _targetInk.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DENSITY, _measurementCondition);

                _tartolTintDensity.SetTarTolData(tarTol.ActionTolerance, tarTol.ControlTolerance, tarTol.Target);
                _tartolTintDensity.Visible = true;
            }
            else
            {
                _tartolTintDensity.Visible = false;
            }

            if (_targetInk.HasTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _measurementCondition))
            {
                tarTol = _targetInk.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_DOT_GAIN, _measurementCondition);

                _tartolTintDotGain.SetTarTolData(tarTol.ActionTolerance, tarTol.ControlTolerance, tarTol.Target);
                _tartolTintDotGain.Visible = true;
            }
            else
            {
                _tartolTintDotGain.Visible = false;
            }

            if (_targetInk.HasTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _measurementCondition))
            {
                tarTol = _targetInk.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, _measurementCondition);

                _tartolTintPrintContrast.SetTarTolData(tarTol.ActionTolerance, tarTol.ControlTolerance, tarTol.Target);
                _tartolTintPrintContrast.Visible = true;
            }
            else
            {
                _tartolTintPrintContrast.Visible = false;
            }

            if (_targetInk.HasTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _measurementCondition))
            {
                tarTol = _targetInk.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_CTV, _measurementCondition);

                _tarTolTintCTV.SetTarTolData(tarTol.ActionTolerance, tarTol.ControlTolerance, tarTol.Target);
                _tarTolTintCTV.Visible = true;
            }
            else
            {
                _tarTolTintCTV.Visible = false;
            }

            if (_targetInk.HasTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_L, _measurementCondition))
            {
                tarTol = _targetInk.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_L, _measurementCondition);

                _tarTolTintL.SetTarTolData(tarTol.ActionTolerance, tarTol.ControlTolerance, tarTol.Target);
            }
            if (_targetInk.HasTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_A, _measurementCondition))
            {
                tarTol = _targetInk.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_A, _measurementCondition);

                _tarTolTintA.SetTarTolData(tarTol.ActionTolerance, tarTol.ControlTolerance, tarTol.Target);
            }
            if (_targetInk.HasTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_B, _measurementCondition))
            {
                tarTol = _targetInk.GetTintTarTol(currentTintPercentage, EAttributeType.ATTRIBUTE_B, _measurementCondition);

                _tarTolTintB.SetTarTolData(tarTol.ActionTolerance, tarTol.ControlTolerance, tarTol.Target);
            }

            UpdateTintLabel();
        }

        private int GetCurrentTintPercentage()
        {
            return _targetInk.TintPercentages[_currentTintIndex];
        }

        private void SelectDensityResponse(EDensityResponse densityResponse)
        {
            foreach (var tuple in _densityResponses)
            {
                tuple.Key.Selected = tuple.Value == densityResponse;
            }

            _lstFilterTypes.Refresh();
        }

        private void SetTintSelectVisible(bool isVisible)
        {
            _btnTintScrollLeft.Visible = isVisible;
            _btnTint.Visible = isVisible;
            _btnTintScrollRight.Visible = isVisible;
        }

        private void SetDensityEditable(ICollection<EAttributeType> editableTargetTypes,
                                        ICollection<EAttributeType> editableActionToleranceTypes,
                                        ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolDensity, EAttributeType.ATTRIBUTE_DENSITY, editableTargetTypes,
                                           editableActionToleranceTypes, editableControlToleranceTypes);
        }

        private void SetGraynessEditable(ICollection<EAttributeType> editableTargetTypes,
                                         ICollection<EAttributeType> editableActionToleranceTypes,
                                         ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolGrayness, EAttributeType.ATTRIBUTE_GRAYNESS, editableTargetTypes,
                                           editableActionToleranceTypes, editableControlToleranceTypes);
        }

        private void SetHueErrorEditable(ICollection<EAttributeType> editableTargetTypes,
                                         ICollection<EAttributeType> editableActionToleranceTypes,
                                         ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolHueError, EAttributeType.ATTRIBUTE_HUE_ERROR, editableTargetTypes,
                                           editableActionToleranceTypes, editableControlToleranceTypes);
        }

        private void SetDotGainsEditable(ICollection<EAttributeType> editableTargetTypes,
                                         ICollection<EAttributeType> editableActionToleranceTypes,
                                         ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolTintDotGain, EAttributeType.ATTRIBUTE_DOT_GAIN, editableTargetTypes,
                                           editableActionToleranceTypes, editableControlToleranceTypes);
        }

        private void SetPrintContrastEditable(ICollection<EAttributeType> editableTargetTypes,
                                              ICollection<EAttributeType> editableActionToleranceTypes,
                                              ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolTintPrintContrast, EAttributeType.ATTRIBUTE_PRINT_CONTRAST,
                                           editableTargetTypes, editableActionToleranceTypes,
                                           editableControlToleranceTypes);
        }

        private void SetDensityTintsEditable(ICollection<EAttributeType> editableTargetTypes,
                                             ICollection<EAttributeType> editableActionToleranceTypes,
                                             ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolTintDensity, EAttributeType.ATTRIBUTE_DENSITY, editableTargetTypes,
                                           editableActionToleranceTypes, editableControlToleranceTypes);
        }

        private void SetCTVEditable(ICollection<EAttributeType> editableTargetTypes,
            ICollection<EAttributeType> editableActionToleranceTypes,
            ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tarTolTintCTV, EAttributeType.ATTRIBUTE_CTV, editableTargetTypes,
                                           editableActionToleranceTypes, editableControlToleranceTypes);
        }

        private void SetTintLabEditable(ICollection<EAttributeType> editableTargetTypes,
                                        ICollection<EAttributeType> editableActionToleranceTypes,
                                        ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tarTolTintL, EAttributeType.ATTRIBUTE_L, editableTargetTypes,
                                           editableActionToleranceTypes, editableControlToleranceTypes);
            _tarTolTintA.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_A);
            _tarTolTintB.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
        }

        private static void SetPnlTarTolDataWidgetEditable(TarTolWidget tarTolWidget, EAttributeType attributeType,
                                                           ICollection<EAttributeType> editableTargetTypes,
                                                           ICollection<EAttributeType> editableActionToleranceTypes,
                                                           ICollection<EAttributeType> editableControlToleranceTypes)
        {
            tarTolWidget.TargetEditable = editableTargetTypes.Contains(attributeType);
            tarTolWidget.ActionEditable = editableActionToleranceTypes.Contains(attributeType);
            tarTolWidget.ControlEditable = editableControlToleranceTypes.Contains(attributeType);
        }

        private void SetDeltaEEditable(ICollection<EAttributeType> actionToleranceTypes, ICollection<EAttributeType> controlToleranceTypes)
        {
            _tartola.ActionEditable = ContainsDeltaEAttributeType(actionToleranceTypes);
            _tartola.ControlEditable = ContainsDeltaEAttributeType(controlToleranceTypes);
        }

        private static bool ContainsDeltaEAttributeType(ICollection<EAttributeType> editableToleranceTypes)
        {
            return editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE2000) ||
                   editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE94) ||
                   editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CMC) ||
                   editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_LAB);
        }

        private void SetLABEditable(ICollection<EAttributeType> editableTargetTypes, bool isFromPantoneLive = false)
        {
            bool isPLTarget = _targetInk != null && _targetInk.TargetColor.IsFromPantoneLive;

            _tartolL.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L) && !isPLTarget;
            _tartolL.ActionEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);
            _tartolL.ControlEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);
                
            _tartola.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_A) && !isPLTarget;
            _tartolb.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B) && !isPLTarget;
            _tartolb.ActionEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
            _tartolb.ControlEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlTarTolEditor));
            this._lstFilterTypes = new AlraLio.UI.TigerStudio.ListBox.ScalableListControl();
            this._lblFilter = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._pnlFilter = new AlraLio.UI.LightGrayPanel();
            this._pnlLowerRight = new AlraLio.UI.Scalable.Control.ScalablePanel();
            this._lblColor = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._pnlColorPanel = new AlraLio.UI.TigerStudio.GrayPanel();
            this._tartola = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._tartolb = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._tartolL = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._tartolHueError = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._tartolGrayness = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._tartolSolid3 = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._pnlSolid2 = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._tartolTintPrintContrast = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._tartolTintDotGain = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._tartolTintDensity = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._tartolDensity = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._lblTintTolerances = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblTintTargets = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblTints = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._pnlTints = new AlraLio.UI.TigerStudio.ZebraPanel();
            this._lblHueError = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblGrayness = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblPrintContrast = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblDotGain = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblDensity = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblTolerances = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblTargets = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblTargetType = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._pnlTarTols = new AlraLio.UI.TigerStudio.ZebraPanel();
            this._pnlTargetTitles = new AlraLio.UI.TigerStudio.ZebraPanel();
            this._pnlTargets = new AlraLio.UI.Scalable.Control.ScalablePanel();
            this._lblL = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lbla = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblb = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblDeltaE = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._btnTintScrollLeft = new AlraLio.UI.TigerStudio.Buttons.BtnScrollLeft();
            this._btnTintScrollRight = new AlraLio.UI.TigerStudio.Buttons.BtnScrollRight();
            this._btnTint = new AlraLio.UI.TigerStudio.Buttons.BtnGrayWide();
            this._xrgaLogo = new AlraLio.UI.XRGALogo();
            this._pantoneLiveLogo = new AlraLio.UI.PantoneLiveLogoVSmall();
            this._plExpirationText = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblCTV = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._tarTolTintCTV = new AlraLio.UI.TigerStudio.TarTolWidget();
            this.zebraPanel1 = new AlraLio.UI.TigerStudio.ZebraPanel();
            this._tarTolTintL = new AlraLio.UI.TigerStudio.TarTolWidget();
            this._tarTolTintA = new AlraLio.UI.TigerStudio.TarTolWidget();
            this.scalableLabel1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel4 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._tarTolTintB = new AlraLio.UI.TigerStudio.TarTolWidget();
            ((System.ComponentModel.ISupportInitialize)(this._xrgaLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pantoneLiveLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // _lstFilterTypes
            // 
            resources.ApplyResources(this._lstFilterTypes, "_lstFilterTypes");
            this._lstFilterTypes.BackColor = System.Drawing.Color.White;
            this._lstFilterTypes.BackGroundImageSelected = null;
            this._lstFilterTypes.BackGroundImageUnSelected = null;
            this._lstFilterTypes.Name = "_lstFilterTypes";
            this._lstFilterTypes.Selected = false;
            this._lstFilterTypes.ListBoxItemClicked += new System.Action<AlraLio.UI.TigerStudio.ListBox.ListBoxItem>(this.OnDensityFilterChanged);
            // 
            // _lblFilter
            // 
            resources.ApplyResources(this._lblFilter, "_lblFilter");
            this._lblFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lblFilter.BorderColor = System.Drawing.Color.Red;
            this._lblFilter.CausesValidation = false;
            this._lblFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblFilter.Name = "_lblFilter";
            this._lblFilter.PaintBorder = false;
            this._lblFilter.AlraLioFontSize = AlraLio.UI.EFontSize.eTwelve;
            this._lblFilter.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _pnlFilter
            // 
            resources.ApplyResources(this._pnlFilter, "_pnlFilter");
            this._pnlFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._pnlFilter.BackGroundImageSelected = null;
            this._pnlFilter.BackGroundImageUnSelected = null;
            this._pnlFilter.Name = "_pnlFilter";
            this._pnlFilter.Selected = false;
            // 
            // _pnlLowerRight
            // 
            resources.ApplyResources(this._pnlLowerRight, "_pnlLowerRight");
            this._pnlLowerRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._pnlLowerRight.BackGroundImageSelected = null;
            this._pnlLowerRight.BackGroundImageUnSelected = null;
            this._pnlLowerRight.Name = "_pnlLowerRight";
            this._pnlLowerRight.Selected = false;
            // 
            // _lblColor
            // 
            resources.ApplyResources(this._lblColor, "_lblColor");
            this._lblColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._lblColor.BorderColor = System.Drawing.Color.Red;
            this._lblColor.CausesValidation = false;
            this._lblColor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblColor.Name = "_lblColor";
            this._lblColor.PaintBorder = false;
            this._lblColor.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblColor.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblColor.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _pnlColorPanel
            // 
            resources.ApplyResources(this._pnlColorPanel, "_pnlColorPanel");
            this._pnlColorPanel.BackColor = System.Drawing.Color.White;
            this._pnlColorPanel.BackGroundImageSelected = null;
            this._pnlColorPanel.BackGroundImageUnSelected = null;
            this._pnlColorPanel.Name = "_pnlColorPanel";
            this._pnlColorPanel.Selected = false;
            // 
            // _tartola
            // 
            resources.ApplyResources(this._tartola, "_tartola");
            this._tartola.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._tartola.BackGroundImageSelected = null;
            this._tartola.BackGroundImageUnSelected = null;
            this._tartola.Name = "_tartola";
            this._tartola.Selected = false;
            this._tartola.TargetModified += new System.Action<double>(this.OnTargetAChanged);
            this._tartola.ActionToleranceModified += new System.Action<double>(this.OnDeltaEActionChanged);
            this._tartola.ControlToleranceModified += new System.Action<double>(this.OnDeltaEControlChanged);
            // 
            // _tartolb
            // 
            this._tartolb.ActionEditable = false;
            this._tartolb.ActionVisible = false;
            resources.ApplyResources(this._tartolb, "_tartolb");
            this._tartolb.BackColor = System.Drawing.Color.Transparent;
            this._tartolb.BackGroundImageSelected = null;
            this._tartolb.BackGroundImageUnSelected = null;
            this._tartolb.ControlEditable = false;
            this._tartolb.ControlVisible = false;
            this._tartolb.Name = "_tartolb";
            this._tartolb.Selected = false;
            this._tartolb.TargetModified += new System.Action<double>(this.OnTargetBChanged);
            // 
            // _tartolL
            // 
            this._tartolL.ActionEditable = false;
            this._tartolL.ActionVisible = false;
            resources.ApplyResources(this._tartolL, "_tartolL");
            this._tartolL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._tartolL.BackGroundImageSelected = null;
            this._tartolL.BackGroundImageUnSelected = null;
            this._tartolL.ControlEditable = false;
            this._tartolL.ControlVisible = false;
            this._tartolL.Name = "_tartolL";
            this._tartolL.Selected = false;
            this._tartolL.TargetModified += new System.Action<double>(this.OnTargetLChanged);
            // 
            // _tartolHueError
            // 
            resources.ApplyResources(this._tartolHueError, "_tartolHueError");
            this._tartolHueError.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._tartolHueError.BackGroundImageSelected = null;
            this._tartolHueError.BackGroundImageUnSelected = null;
            this._tartolHueError.Name = "_tartolHueError";
            this._tartolHueError.Selected = false;
            this._tartolHueError.TargetModified += new System.Action<double>(this.OnHueErrorTargetChanged);
            this._tartolHueError.ActionToleranceModified += new System.Action<double>(this.OnHueErrorActionChanged);
            this._tartolHueError.ControlToleranceModified += new System.Action<double>(this.OnHueErrorControlChanged);
            // 
            // _tartolGrayness
            // 
            resources.ApplyResources(this._tartolGrayness, "_tartolGrayness");
            this._tartolGrayness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._tartolGrayness.BackGroundImageSelected = null;
            this._tartolGrayness.BackGroundImageUnSelected = null;
            this._tartolGrayness.Name = "_tartolGrayness";
            this._tartolGrayness.Selected = false;
            this._tartolGrayness.TargetModified += new System.Action<double>(this.OnGraynessTargetChanged);
            this._tartolGrayness.ActionToleranceModified += new System.Action<double>(this.OnGraynessActionChanged);
            this._tartolGrayness.ControlToleranceModified += new System.Action<double>(this.OnGraynessControlChanged);
            // 
            // _tartolSolid3
            // 
            resources.ApplyResources(this._tartolSolid3, "_tartolSolid3");
            this._tartolSolid3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._tartolSolid3.BackGroundImageSelected = null;
            this._tartolSolid3.BackGroundImageUnSelected = null;
            this._tartolSolid3.Name = "_tartolSolid3";
            this._tartolSolid3.Selected = false;
            // 
            // _pnlSolid2
            // 
            resources.ApplyResources(this._pnlSolid2, "_pnlSolid2");
            this._pnlSolid2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._pnlSolid2.BackGroundImageSelected = null;
            this._pnlSolid2.BackGroundImageUnSelected = null;
            this._pnlSolid2.Name = "_pnlSolid2";
            this._pnlSolid2.Selected = false;
            // 
            // _tartolTintPrintContrast
            // 
            resources.ApplyResources(this._tartolTintPrintContrast, "_tartolTintPrintContrast");
            this._tartolTintPrintContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._tartolTintPrintContrast.BackGroundImageSelected = null;
            this._tartolTintPrintContrast.BackGroundImageUnSelected = null;
            this._tartolTintPrintContrast.Name = "_tartolTintPrintContrast";
            this._tartolTintPrintContrast.Selected = false;
            this._tartolTintPrintContrast.TargetModified += new System.Action<double>(this.OnTintPrintContrastTargetChanged);
            this._tartolTintPrintContrast.ActionToleranceModified += new System.Action<double>(this.OnTintPrintContrastActionChanged);
            this._tartolTintPrintContrast.ControlToleranceModified += new System.Action<double>(this.OnTintPrintContrastControlChanged);
            // 
            // _tartolTintDotGain
            // 
            resources.ApplyResources(this._tartolTintDotGain, "_tartolTintDotGain");
            this._tartolTintDotGain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._tartolTintDotGain.BackGroundImageSelected = null;
            this._tartolTintDotGain.BackGroundImageUnSelected = null;
            this._tartolTintDotGain.Name = "_tartolTintDotGain";
            this._tartolTintDotGain.Selected = false;
            this._tartolTintDotGain.TargetModified += new System.Action<double>(this.OnTintDotGainTargetChanged);
            this._tartolTintDotGain.ActionToleranceModified += new System.Action<double>(this.OnTintDotGainActionChanged);
            this._tartolTintDotGain.ControlToleranceModified += new System.Action<double>(this.OnTintDotGainControlChanged);
            // 
            // _tartolTintDensity
            // 
            resources.ApplyResources(this._tartolTintDensity, "_tartolTintDensity");
            this._tartolTintDensity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._tartolTintDensity.BackGroundImageSelected = null;
            this._tartolTintDensity.BackGroundImageUnSelected = null;
            this._tartolTintDensity.Name = "_tartolTintDensity";
            this._tartolTintDensity.Selected = false;
            this._tartolTintDensity.TargetModified += new System.Action<double>(this.OnTintDensityTargetChanged);
            this._tartolTintDensity.ActionToleranceModified += new System.Action<double>(this.OnTintDensityActionChanged);
            this._tartolTintDensity.ControlToleranceModified += new System.Action<double>(this.OnTintDensityControlChanged);
            // 
            // _tartolDensity
            // 
            resources.ApplyResources(this._tartolDensity, "_tartolDensity");
            this._tartolDensity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._tartolDensity.BackGroundImageSelected = null;
            this._tartolDensity.BackGroundImageUnSelected = null;
            this._tartolDensity.Name = "_tartolDensity";
            this._tartolDensity.Selected = false;
            this._tartolDensity.TargetModified += new System.Action<double>(this.OnDensityTargetChanged);
            this._tartolDensity.ActionToleranceModified += new System.Action<double>(this.OnDensityActionChanged);
            this._tartolDensity.ControlToleranceModified += new System.Action<double>(this.OnDensityControlChanged);
            // 
            // _lblTintTolerances
            // 
            resources.ApplyResources(this._lblTintTolerances, "_lblTintTolerances");
            this._lblTintTolerances.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._lblTintTolerances.BorderColor = System.Drawing.Color.Red;
            this._lblTintTolerances.CausesValidation = false;
            this._lblTintTolerances.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblTintTolerances.Name = "_lblTintTolerances";
            this._lblTintTolerances.PaintBorder = false;
            this._lblTintTolerances.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblTintTolerances.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblTintTolerances.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblTintTargets
            // 
            resources.ApplyResources(this._lblTintTargets, "_lblTintTargets");
            this._lblTintTargets.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._lblTintTargets.BorderColor = System.Drawing.Color.Red;
            this._lblTintTargets.CausesValidation = false;
            this._lblTintTargets.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblTintTargets.Name = "_lblTintTargets";
            this._lblTintTargets.PaintBorder = false;
            this._lblTintTargets.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblTintTargets.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblTintTargets.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblTints
            // 
            resources.ApplyResources(this._lblTints, "_lblTints");
            this._lblTints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lblTints.BorderColor = System.Drawing.Color.Red;
            this._lblTints.CausesValidation = false;
            this._lblTints.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblTints.Name = "_lblTints";
            this._lblTints.PaintBorder = false;
            this._lblTints.AlraLioFontSize = AlraLio.UI.EFontSize.eTwelve;
            this._lblTints.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _pnlTints
            // 
            resources.ApplyResources(this._pnlTints, "_pnlTints");
            this._pnlTints.BackColor = System.Drawing.Color.White;
            this._pnlTints.BackGroundImageSelected = null;
            this._pnlTints.BackGroundImageUnSelected = null;
            this._pnlTints.Name = "_pnlTints";
            this._pnlTints.Selected = false;
            this._pnlTints.StartOddColor = false;
            // 
            // _lblHueError
            // 
            resources.ApplyResources(this._lblHueError, "_lblHueError");
            this._lblHueError.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._lblHueError.BorderColor = System.Drawing.Color.Red;
            this._lblHueError.CausesValidation = false;
            this._lblHueError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblHueError.Name = "_lblHueError";
            this._lblHueError.PaintBorder = false;
            this._lblHueError.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblHueError.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblHueError.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblGrayness
            // 
            resources.ApplyResources(this._lblGrayness, "_lblGrayness");
            this._lblGrayness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._lblGrayness.BorderColor = System.Drawing.Color.Red;
            this._lblGrayness.CausesValidation = false;
            this._lblGrayness.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblGrayness.Name = "_lblGrayness";
            this._lblGrayness.PaintBorder = false;
            this._lblGrayness.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblGrayness.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblGrayness.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblPrintContrast
            // 
            resources.ApplyResources(this._lblPrintContrast, "_lblPrintContrast");
            this._lblPrintContrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lblPrintContrast.BorderColor = System.Drawing.Color.Red;
            this._lblPrintContrast.CausesValidation = false;
            this._lblPrintContrast.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblPrintContrast.Name = "_lblPrintContrast";
            this._lblPrintContrast.PaintBorder = false;
            this._lblPrintContrast.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblPrintContrast.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblPrintContrast.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblDotGain
            // 
            resources.ApplyResources(this._lblDotGain, "_lblDotGain");
            this._lblDotGain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._lblDotGain.BorderColor = System.Drawing.Color.Red;
            this._lblDotGain.CausesValidation = false;
            this._lblDotGain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblDotGain.Name = "_lblDotGain";
            this._lblDotGain.PaintBorder = false;
            this._lblDotGain.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblDotGain.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblDotGain.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblDensity
            // 
            resources.ApplyResources(this._lblDensity, "_lblDensity");
            this._lblDensity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lblDensity.BorderColor = System.Drawing.Color.Red;
            this._lblDensity.CausesValidation = false;
            this._lblDensity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblDensity.Name = "_lblDensity";
            this._lblDensity.PaintBorder = false;
            this._lblDensity.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblDensity.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblDensity.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblTolerances
            // 
            resources.ApplyResources(this._lblTolerances, "_lblTolerances");
            this._lblTolerances.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._lblTolerances.BorderColor = System.Drawing.Color.Red;
            this._lblTolerances.CausesValidation = false;
            this._lblTolerances.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblTolerances.Name = "_lblTolerances";
            this._lblTolerances.PaintBorder = false;
            this._lblTolerances.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblTolerances.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblTolerances.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblTargets
            // 
            resources.ApplyResources(this._lblTargets, "_lblTargets");
            this._lblTargets.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._lblTargets.BorderColor = System.Drawing.Color.Red;
            this._lblTargets.CausesValidation = false;
            this._lblTargets.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblTargets.Name = "_lblTargets";
            this._lblTargets.PaintBorder = false;
            this._lblTargets.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblTargets.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblTargets.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblTargetType
            // 
            resources.ApplyResources(this._lblTargetType, "_lblTargetType");
            this._lblTargetType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lblTargetType.BorderColor = System.Drawing.Color.Red;
            this._lblTargetType.CausesValidation = false;
            this._lblTargetType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblTargetType.Name = "_lblTargetType";
            this._lblTargetType.PaintBorder = false;
            this._lblTargetType.AlraLioFontSize = AlraLio.UI.EFontSize.eTwelve;
            this._lblTargetType.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _pnlTarTols
            // 
            resources.ApplyResources(this._pnlTarTols, "_pnlTarTols");
            this._pnlTarTols.BackColor = System.Drawing.Color.White;
            this._pnlTarTols.BackGroundImageSelected = null;
            this._pnlTarTols.BackGroundImageUnSelected = null;
            this._pnlTarTols.Name = "_pnlTarTols";
            this._pnlTarTols.Selected = false;
            this._pnlTarTols.StartOddColor = false;
            // 
            // _pnlTargetTitles
            // 
            resources.ApplyResources(this._pnlTargetTitles, "_pnlTargetTitles");
            this._pnlTargetTitles.BackColor = System.Drawing.Color.White;
            this._pnlTargetTitles.BackGroundImageSelected = null;
            this._pnlTargetTitles.BackGroundImageUnSelected = null;
            this._pnlTargetTitles.Name = "_pnlTargetTitles";
            this._pnlTargetTitles.Selected = false;
            this._pnlTargetTitles.StartOddColor = true;
            // 
            // _pnlTargets
            // 
            resources.ApplyResources(this._pnlTargets, "_pnlTargets");
            this._pnlTargets.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlTargets.BackGroundImageSelected = null;
            this._pnlTargets.BackGroundImageUnSelected = null;
            this._pnlTargets.Name = "_pnlTargets";
            this._pnlTargets.Selected = false;
            // 
            // _lblL
            // 
            resources.ApplyResources(this._lblL, "_lblL");
            this._lblL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lblL.BorderColor = System.Drawing.Color.Red;
            this._lblL.CausesValidation = false;
            this._lblL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblL.Name = "_lblL";
            this._lblL.PaintBorder = false;
            this._lblL.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblL.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblL.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lbla
            // 
            resources.ApplyResources(this._lbla, "_lbla");
            this._lbla.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._lbla.BorderColor = System.Drawing.Color.Red;
            this._lbla.CausesValidation = false;
            this._lbla.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lbla.Name = "_lbla";
            this._lbla.PaintBorder = false;
            this._lbla.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lbla.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lbla.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblb
            // 
            resources.ApplyResources(this._lblb, "_lblb");
            this._lblb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lblb.BorderColor = System.Drawing.Color.Red;
            this._lblb.CausesValidation = false;
            this._lblb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblb.Name = "_lblb";
            this._lblb.PaintBorder = false;
            this._lblb.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblb.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblb.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblDeltaE
            // 
            resources.ApplyResources(this._lblDeltaE, "_lblDeltaE");
            this._lblDeltaE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lblDeltaE.BorderColor = System.Drawing.Color.Red;
            this._lblDeltaE.CausesValidation = false;
            this._lblDeltaE.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblDeltaE.Name = "_lblDeltaE";
            this._lblDeltaE.PaintBorder = false;
            this._lblDeltaE.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblDeltaE.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblDeltaE.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _btnTintScrollLeft
            // 
            resources.ApplyResources(this._btnTintScrollLeft, "_btnTintScrollLeft");
            this._btnTintScrollLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._btnTintScrollLeft.Icon = null;
            this._btnTintScrollLeft.IconLocation = new System.Drawing.Point(0, 0);
            this._btnTintScrollLeft.IconSize = new System.Drawing.Size(0, 0);
            this._btnTintScrollLeft.InActive = false;
            this._btnTintScrollLeft.Name = "_btnTintScrollLeft";
            this._btnTintScrollLeft.Selected = false;
            this._btnTintScrollLeft.TextVerticalCentered = true;
            this._btnTintScrollLeft.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnTintScrollLeft.AlraLioFontSize = AlraLio.UI.EFontSize.eNormal;
            this._btnTintScrollLeft.AlraLioFontStyle = AlraLio.UI.EFontStyle.eNormal;
            this._btnTintScrollLeft.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            this._btnTintScrollLeft.Click += new System.EventHandler(this.OnTintLeftClicked);
            // 
            // _btnTintScrollRight
            // 
            resources.ApplyResources(this._btnTintScrollRight, "_btnTintScrollRight");
            this._btnTintScrollRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._btnTintScrollRight.Icon = null;
            this._btnTintScrollRight.IconLocation = new System.Drawing.Point(0, 0);
            this._btnTintScrollRight.IconSize = new System.Drawing.Size(0, 0);
            this._btnTintScrollRight.InActive = false;
            this._btnTintScrollRight.Name = "_btnTintScrollRight";
            this._btnTintScrollRight.Selected = false;
            this._btnTintScrollRight.TextVerticalCentered = true;
            this._btnTintScrollRight.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnTintScrollRight.AlraLioFontSize = AlraLio.UI.EFontSize.eNormal;
            this._btnTintScrollRight.AlraLioFontStyle = AlraLio.UI.EFontStyle.eNormal;
            this._btnTintScrollRight.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            this._btnTintScrollRight.Click += new System.EventHandler(this.OnTintRightClicked);
            // 
            // _btnTint
            // 
            resources.ApplyResources(this._btnTint, "_btnTint");
            this._btnTint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._btnTint.ForeColor = System.Drawing.Color.White;
            this._btnTint.Icon = null;
            this._btnTint.IconLocation = new System.Drawing.Point(0, 0);
            this._btnTint.IconSize = new System.Drawing.Size(0, 0);
            this._btnTint.InActive = false;
            this._btnTint.Name = "_btnTint";
            this._btnTint.Selected = false;
            this._btnTint.TextVerticalCentered = true;
            this._btnTint.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnTint.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._btnTint.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._btnTint.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            this._btnTint.Click += new System.EventHandler(this.OnTintLabelClicked);
            // 
            // _xrgaLogo
            // 
            resources.ApplyResources(this._xrgaLogo, "_xrgaLogo");
            this._xrgaLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._xrgaLogo.Name = "_xrgaLogo";
            this._xrgaLogo.TabStop = false;
            this._xrgaLogo.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // _pantoneLiveLogo
            // 
            resources.ApplyResources(this._pantoneLiveLogo, "_pantoneLiveLogo");
            this._pantoneLiveLogo.BackColor = System.Drawing.Color.Transparent;
            this._pantoneLiveLogo.Name = "_pantoneLiveLogo";
            this._pantoneLiveLogo.TabStop = false;
            this._pantoneLiveLogo.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // _plExpirationText
            // 
            resources.ApplyResources(this._plExpirationText, "_plExpirationText");
            this._plExpirationText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._plExpirationText.BorderColor = System.Drawing.Color.Red;
            this._plExpirationText.CausesValidation = false;
            this._plExpirationText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._plExpirationText.Name = "_plExpirationText";
            this._plExpirationText.PaintBorder = false;
            this._plExpirationText.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._plExpirationText.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._plExpirationText.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _lblCTV
            // 
            resources.ApplyResources(this._lblCTV, "_lblCTV");
            this._lblCTV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._lblCTV.BorderColor = System.Drawing.Color.Red;
            this._lblCTV.CausesValidation = false;
            this._lblCTV.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblCTV.Name = "_lblCTV";
            this._lblCTV.PaintBorder = false;
            this._lblCTV.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this._lblCTV.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this._lblCTV.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _tarTolTintCTV
            // 
            resources.ApplyResources(this._tarTolTintCTV, "_tarTolTintCTV");
            this._tarTolTintCTV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._tarTolTintCTV.BackGroundImageSelected = null;
            this._tarTolTintCTV.BackGroundImageUnSelected = null;
            this._tarTolTintCTV.Name = "_tarTolTintCTV";
            this._tarTolTintCTV.Selected = false;
            this._tarTolTintCTV.TargetModified += new System.Action<double>(this.OnTintCTVTargetChanged);
            this._tarTolTintCTV.ActionToleranceModified += new System.Action<double>(this.OnTintCTVActionChanged);
            this._tarTolTintCTV.ControlToleranceModified += new System.Action<double>(this.OnTintCTVControlChanged);
            // 
            // zebraPanel1
            // 
            resources.ApplyResources(this.zebraPanel1, "zebraPanel1");
            this.zebraPanel1.BackColor = System.Drawing.Color.White;
            this.zebraPanel1.BackGroundImageSelected = null;
            this.zebraPanel1.BackGroundImageUnSelected = null;
            this.zebraPanel1.Name = "zebraPanel1";
            this.zebraPanel1.Selected = false;
            this.zebraPanel1.StartOddColor = false;
            // 
            // _tarTolTintL
            // 
            this._tarTolTintL.ActionVisible = false;
            resources.ApplyResources(this._tarTolTintL, "_tarTolTintL");
            this._tarTolTintL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._tarTolTintL.BackGroundImageSelected = null;
            this._tarTolTintL.BackGroundImageUnSelected = null;
            this._tarTolTintL.ControlVisible = false;
            this._tarTolTintL.Name = "_tarTolTintL";
            this._tarTolTintL.Selected = false;
            this._tarTolTintL.TargetModified += new System.Action<double>(this.OnTintLTargetChanged);
            this._tarTolTintL.ActionToleranceModified += new System.Action<double>(this.OnTintLActionChanged);
            this._tarTolTintL.ControlToleranceModified += new System.Action<double>(this.OnTintLControlChanged);
            // 
            // _tarTolTintA
            // 
            this._tarTolTintA.ActionEditable = false;
            this._tarTolTintA.ActionVisible = false;
            resources.ApplyResources(this._tarTolTintA, "_tarTolTintA");
            this._tarTolTintA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this._tarTolTintA.BackGroundImageSelected = null;
            this._tarTolTintA.BackGroundImageUnSelected = null;
            this._tarTolTintA.ControlEditable = false;
            this._tarTolTintA.ControlVisible = false;
            this._tarTolTintA.Name = "_tarTolTintA";
            this._tarTolTintA.Selected = false;
            this._tarTolTintA.TargetModified += new System.Action<double>(this.OnTintATargetChanged);
            // 
            // scalableLabel1
            // 
            resources.ApplyResources(this.scalableLabel1, "scalableLabel1");
            this.scalableLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.scalableLabel1.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel1.CausesValidation = false;
            this.scalableLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.scalableLabel1.Name = "scalableLabel1";
            this.scalableLabel1.PaintBorder = false;
            this.scalableLabel1.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this.scalableLabel1.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this.scalableLabel1.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // scalableLabel2
            // 
            resources.ApplyResources(this.scalableLabel2, "scalableLabel2");
            this.scalableLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.scalableLabel2.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel2.CausesValidation = false;
            this.scalableLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.scalableLabel2.Name = "scalableLabel2";
            this.scalableLabel2.PaintBorder = false;
            this.scalableLabel2.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this.scalableLabel2.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this.scalableLabel2.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // scalableLabel3
            // 
            resources.ApplyResources(this.scalableLabel3, "scalableLabel3");
            this.scalableLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.scalableLabel3.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel3.CausesValidation = false;
            this.scalableLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.scalableLabel3.Name = "scalableLabel3";
            this.scalableLabel3.PaintBorder = false;
            this.scalableLabel3.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this.scalableLabel3.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this.scalableLabel3.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // scalableLabel4
            // 
            resources.ApplyResources(this.scalableLabel4, "scalableLabel4");
            this.scalableLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.scalableLabel4.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel4.CausesValidation = false;
            this.scalableLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.scalableLabel4.Name = "scalableLabel4";
            this.scalableLabel4.PaintBorder = false;
            this.scalableLabel4.AlraLioFontSize = AlraLio.UI.EFontSize.eTen;
            this.scalableLabel4.AlraLioFontStyle = AlraLio.UI.EFontStyle.eItalic;
            this.scalableLabel4.AlraLioFontType = AlraLio.UI.EFontType.eNormal;
            // 
            // _tarTolTintB
            // 
            this._tarTolTintB.ActionEditable = false;
            this._tarTolTintB.ActionVisible = false;
            resources.ApplyResources(this._tarTolTintB, "_tarTolTintB");
            this._tarTolTintB.BackColor = System.Drawing.Color.Transparent;
            this._tarTolTintB.BackGroundImageSelected = null;
            this._tarTolTintB.BackGroundImageUnSelected = null;
            this._tarTolTintB.ControlEditable = false;
            this._tarTolTintB.ControlVisible = false;
            this._tarTolTintB.Name = "_tarTolTintB";
            this._tarTolTintB.Selected = false;
            this._tarTolTintB.TargetModified += new System.Action<double>(this.OnTintBTargetChanged);
            // 
            // PnlTarTolEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this._lstFilterTypes);
            this.Controls.Add(this._lblFilter);
            this.Controls.Add(this._pnlFilter);
            this.Controls.Add(this._tarTolTintB);
            this.Controls.Add(this.scalableLabel4);
            this.Controls.Add(this.scalableLabel1);
            this.Controls.Add(this.scalableLabel2);
            this.Controls.Add(this.scalableLabel3);
            this.Controls.Add(this._tarTolTintA);
            this.Controls.Add(this._tarTolTintL);
            this.Controls.Add(this.zebraPanel1);
            this.Controls.Add(this._tarTolTintCTV);
            this.Controls.Add(this._lblCTV);
            this.Controls.Add(this._plExpirationText);
            this.Controls.Add(this._pantoneLiveLogo);
            this.Controls.Add(this._xrgaLogo);
            this.Controls.Add(this._btnTint);
            this.Controls.Add(this._btnTintScrollRight);
            this.Controls.Add(this._btnTintScrollLeft);
            this.Controls.Add(this._lblDeltaE);
            this.Controls.Add(this._lblb);
            this.Controls.Add(this._lbla);
            this.Controls.Add(this._lblL);
            this.Controls.Add(this._lblColor);
            this.Controls.Add(this._pnlColorPanel);
            this.Controls.Add(this._tartola);
            this.Controls.Add(this._tartolb);
            this.Controls.Add(this._tartolL);
            this.Controls.Add(this._tartolHueError);
            this.Controls.Add(this._tartolGrayness);
            this.Controls.Add(this._tartolSolid3);
            this.Controls.Add(this._pnlSolid2);
            this.Controls.Add(this._tartolTintPrintContrast);
            this.Controls.Add(this._tartolTintDotGain);
            this.Controls.Add(this._tartolTintDensity);
            this.Controls.Add(this._tartolDensity);
            this.Controls.Add(this._lblTintTolerances);
            this.Controls.Add(this._lblTintTargets);
            this.Controls.Add(this._lblTints);
            this.Controls.Add(this._pnlTints);
            this.Controls.Add(this._lblHueError);
            this.Controls.Add(this._lblGrayness);
            this.Controls.Add(this._lblPrintContrast);
            this.Controls.Add(this._lblDotGain);
            this.Controls.Add(this._lblDensity);
            this.Controls.Add(this._lblTolerances);
            this.Controls.Add(this._lblTargets);
            this.Controls.Add(this._lblTargetType);
            this.Controls.Add(this._pnlTarTols);
            this.Controls.Add(this._pnlTargetTitles);
            this.Controls.Add(this._pnlTargets);
            this.Controls.Add(this._pnlLowerRight);
            this.Name = "PnlTarTolEditor";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this._xrgaLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pantoneLiveLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
