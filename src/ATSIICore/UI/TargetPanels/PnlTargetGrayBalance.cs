/*
 * Shows and edits the gray-balance targets and tolerances of one TargetGrayBalance in a panel of
 * labels, ink wells and target/tolerance widgets. SetTargetGrayBalance stores the object and calls
 * Reload, which copies its colors, names and target/tolerance data into the child controls.
 * SetEditableTarTols later switches individual fields to editable from three attribute lists:
 * targets, action tolerances and control tolerances. Edits flow back two ways: L*a*b* changes are
 * written into the stored object, and Density 1 tolerance changes are mirrored onto Densities 2
 * and 3. The G7 neutral-density and ΔEab rows are filled and shown only when the target color
 * counts as G7 gray balance.
 */
using System;
using System.Collections.Generic;
using ATSIICore.Standards.G7;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;
using AlraLio.UI.Scalable.Control;
using CIELABCOORD = AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD;

namespace ATSIICore.UI.TargetPanels
{
    public class PnlTargetGrayBalance : ScalablePanel, IReloadable
    {
        private ScalableLabel m_lblDeltaE;
        private BtnInkWell m_InkWell1;
        private PnlEditableLABWidget m_pnlTarTolLAB;
        private ScalableLabel m_lblColor;
        private ScalableLabel m_lblInkName1;
        private PnlTarTolDataWidget m_pnlTarTolDeltaE;
        private ScalableLabel m_lblInkName2;
        private BtnInkWell m_InkWell2;
        private ScalableLabel m_lblInkName3;
        private BtnInkWell m_InkWell3;
        private ScalableLabel m_lblInkName4;
        private BtnInkWell m_InkWell4;
        private ScalableLabel m_lblGrayBal;
        private ScalableLabel m_lblDensity2;
        private ScalableLabel m_lblDensity1;
        private ScalableLabel m_lblDensity3;
        private ScalableLabel m_lblRange;
        /// <summary>
        /// Three per-channel density widgets. Density 1 is the only one whose tolerances
        /// SetGrayBalanceDensitiesEditable switches, and its tolerance edits are copied onto
        /// widgets 2 and 3.
        /// </summary>
        private PnlTarTolDataWidget m_pnlTarTolDensity1;
        private PnlTarTolDataWidget m_pnlTarTolDensity2;
        private PnlTarTolDataWidget m_pnlTarTolDensity3;
        private PnlTarTolDataWidget m_pnlTarTolGrayBalanceRange;
        /// <summary>
        /// Null until SetTargetGrayBalance runs. Reload throws and OnLABChanged does nothing while
        /// it is null.
        /// </summary>
        private TargetGrayBalance m_targetGrayBalance;
        private ScalableLabel m_lblTargets;
        private ScalableLabel m_lblG7;
        private PnlTarTolDataWidget m_pnlTarTolNeutralDensity;
        private ScalableLabel m_lblNeutralDensity;
        private PnlTarTolDataWidget m_pnlTarTolDeltaEab;
        private ScalableLabel m_lblDeltaEab;
        /// <summary>
        /// Visible only when the target color's calibration space is the XRGA type, as decided in
        /// SetTargetGrayBalance.
        /// </summary>
        private AlraLio.UI.XRGALogo _xrgaLogo;
        /// <summary>
        /// Holds the description of the target color's densitometric measurement condition, set at
        /// the end of Reload.
        /// </summary>
        private ScalableLabel m_lblPolarized;
        private ScalableLabel m_lblTolerances;

        public PnlTargetGrayBalance()
        {
            InitializeComponent();
            // Subscribes after InitializeComponent, because the LAB widget is created there.
            m_pnlTarTolLAB.eLABChangedEvent += OnLABChanged;
        }

        /// <summary>
        /// Writes the edited L*, a* and b* straight into the stored object, touching only the first
        /// element of each target/tolerance list. Reload reads the same three first elements, so
        /// the two stay in step.
        /// </summary>
        private void OnLABChanged(CIELABCOORD labValues)
        {
            // The widget can raise the event before any data has been assigned. In that case the
            // edit is dropped.
            if (m_targetGrayBalance == null)
                return;

            m_targetGrayBalance.GrayBalanceLTarTol[0].Target = labValues.L;
            m_targetGrayBalance.GrayBalanceATarTol[0].Target = labValues.a;
            m_targetGrayBalance.GrayBalanceBTarTol[0].Target = labValues.b;
        }

        /// <summary>
        /// Rejects null so that Reload can rely on m_targetGrayBalance being set. The logo
        /// visibility is decided before Reload and is not changed by it.
        /// </summary>
        public void SetTargetGrayBalance(TargetGrayBalance targetGrayBalance)
        {
            if (targetGrayBalance == null)
            {
                throw new ArgumentNullException("targetGrayBalance");
            }
            m_targetGrayBalance = targetGrayBalance;
            _xrgaLogo.Visible = m_targetGrayBalance.TargetColor.GetCalibrationSpaceType() == ECalSpaceType._CALSPACETYPE_XRGA;
            Reload();
        }

        /// <summary>
        /// Rebuilds every displayed value from m_targetGrayBalance. Call it after the object
        /// changes outside this panel.
        /// </summary>
        public void Reload()
        {
            if (m_targetGrayBalance == null)
                throw new ApplicationException("Cannot reload panel that does not have data.");

            // Wells and labels 1–3 show the three component colors, and well 4 shows the overall
            // target color.
            m_InkWell1.InkColor = m_targetGrayBalance.TargetColor.Color1.GetColor();
            m_lblInkName1.Text = m_targetGrayBalance.TargetColor.Color1.ColorName;

            m_InkWell2.InkColor = m_targetGrayBalance.TargetColor.Color2.GetColor();
            m_lblInkName2.Text = m_targetGrayBalance.TargetColor.Color2.ColorName;

            m_InkWell3.InkColor = m_targetGrayBalance.TargetColor.Color3.GetColor();
            m_lblInkName3.Text = m_targetGrayBalance.TargetColor.Color3.ColorName;

            // The density row captions reuse the component color names, so density row N belongs
            // to Color N.
            m_lblDensity1.Text = m_targetGrayBalance.TargetColor.Color1.ColorName;
            m_lblDensity2.Text = m_targetGrayBalance.TargetColor.Color2.ColorName;
            m_lblDensity3.Text = m_targetGrayBalance.TargetColor.Color3.ColorName;

            m_InkWell4.InkColor = m_targetGrayBalance.TargetColor.GetColor();
            m_lblInkName4.Text = m_targetGrayBalance.TargetColor.ColorName;

            m_pnlTarTolDensity1.SetTarTolData(m_targetGrayBalance.GrayBalanceDensity1TarTol);
            m_pnlTarTolDensity2.SetTarTolData(m_targetGrayBalance.GrayBalanceDensity2TarTol);
            m_pnlTarTolDensity3.SetTarTolData(m_targetGrayBalance.GrayBalanceDensity3TarTol);
            m_pnlTarTolGrayBalanceRange.SetTarTolData(m_targetGrayBalance.GrayBalanceGrayBalanceTarTol);
            m_pnlTarTolDeltaE.SetTarTolData(m_targetGrayBalance.GrayBalanceDeltaETarTol);
            // Builds the L*a*b* display from the first target of each list, the same slots
            // OnLABChanged writes to.
            CIELABCOORD labValues =
                new CIELABCOORD(m_targetGrayBalance.GrayBalanceLTarTol[0].Target,
                                m_targetGrayBalance.GrayBalanceATarTol[0].Target,
                                m_targetGrayBalance.GrayBalanceBTarTol[0].Target);
            m_pnlTarTolLAB.SetLabValues(labValues);
            // Runs after the common widgets are loaded. It may hide the G7 rows, but it does not
            // touch anything above.
            ReloadG7Items();
            SetMeasurementConditionLabel(
                Handheld.MeasurementConditionUtility.GetDescription(m_targetGrayBalance.TargetColor.DensitometricMeasurementCondition));
        }

        private void SetMeasurementConditionLabel(string desc)
        {
            m_lblPolarized.Text = desc;
        }

        /// <summary>
        /// Shows or hides the ΔE widget and its caption together. Nothing else changes.
        /// </summary>
        public void SetDensityVisibleControls(bool bVisible)
        {
            m_pnlTarTolDeltaE.Visible = bVisible;
            m_lblDeltaE.Visible = bVisible;
        }

        /// <summary>
        /// Each list is checked only with Contains, so order and duplicates make no difference. A
        /// null list throws NullReferenceException in the first helper that reads it. Any attribute
        /// missing from a list leaves the matching field read-only.
        /// </summary>
        public void SetEditableTarTols(List<EAttributeType> editableTargetTypes,
                                       List<EAttributeType> editableActionToleranceTypes,
                                       List<EAttributeType> editableControlToleranceTypes)
        {
            SetLABEditable(editableTargetTypes);
            SetDeltaEEditable(editableActionToleranceTypes, editableControlToleranceTypes);
            SetDeltaEabEditable(editableActionToleranceTypes, editableControlToleranceTypes);

            SetNeutralDensityEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            SetGrayBalanceDensitiesEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            SetGrayBalanceRangeEditable(editableActionToleranceTypes, editableControlToleranceTypes);
        }

        private void SetNeutralDensityEditable(ICollection<EAttributeType> editableTargetTypes,
                                   ICollection<EAttributeType> editableActionToleranceTypes,
                                   ICollection<EAttributeType> editableControlToleranceTypes)
        {
            m_pnlTarTolNeutralDensity.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY);
            m_pnlTarTolNeutralDensity.ActionToleranceEditable = editableActionToleranceTypes.Contains(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY);
            m_pnlTarTolNeutralDensity.ControlToleranceEditable = editableControlToleranceTypes.Contains(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY);
        }

        private void SetGrayBalanceDensitiesEditable(ICollection<EAttributeType> editableTargetTypes,
                                   ICollection<EAttributeType> editableActionToleranceTypes,
                                   ICollection<EAttributeType> editableControlToleranceTypes)
        {
            // Each density widget's target is editable only if its own attribute is in the target
            // list.
            m_pnlTarTolDensity1.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1);
            m_pnlTarTolDensity2.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2);
            m_pnlTarTolDensity3.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3);
            
            // Only Density 1 gets tolerance editability from the lists. Densities 2 and 3 take
            // their tolerances from Density 1 through the modified handlers.
            m_pnlTarTolDensity1.ActionToleranceEditable = editableActionToleranceTypes.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1);
            m_pnlTarTolDensity1.ControlToleranceEditable = editableControlToleranceTypes.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1);
        }

        private void SetGrayBalanceRangeEditable(ICollection<EAttributeType> editableActionToleranceTypes,
                                                         ICollection<EAttributeType> editableControlToleranceTypes)
        {
            // The range widget's target is hidden in the designer, so only its two tolerances are
            // switched.
            m_pnlTarTolGrayBalanceRange.ActionToleranceEditable = editableActionToleranceTypes.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE);
            m_pnlTarTolGrayBalanceRange.ControlToleranceEditable = editableControlToleranceTypes.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE);
        }

        private void SetLABEditable(ICollection<EAttributeType> editableTargetTypes)
        {
            SetLEditable(editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L));
            SetaEditable(editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_A));
            SetbEditable(editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B));
        }

        /// <summary>
        /// One ΔE widget serves every ΔE formula. Any formula in a list makes that tolerance
        /// editable.
        /// </summary>
        private void SetDeltaEEditable(ICollection<EAttributeType> actionToleranceTypes, ICollection<EAttributeType> controlToleranceTypes)
        {
            m_pnlTarTolDeltaE.ActionToleranceEditable = ContainsDeltaEAttributeType(actionToleranceTypes);
            m_pnlTarTolDeltaE.ControlToleranceEditable = ContainsDeltaEAttributeType(controlToleranceTypes);
        }

        private void SetDeltaEabEditable(ICollection<EAttributeType> actionToleranceTypes, ICollection<EAttributeType> controlToleranceTypes)
        {
            m_pnlTarTolDeltaEab.ActionToleranceEditable = actionToleranceTypes.Contains(EAttributeType.ATTRIBUTE_G7_DELTAE_AB);
            m_pnlTarTolDeltaEab.ControlToleranceEditable = controlToleranceTypes.Contains(EAttributeType.ATTRIBUTE_G7_DELTAE_AB);
        }

        /// <summary>
        /// Returns true if any of the four ΔE attribute types is present. For example, a list
        /// holding only ATTRIBUTE_DELTAE_CMC gives true, and an empty list gives false.
        /// </summary>
        private bool ContainsDeltaEAttributeType(ICollection<EAttributeType> editableToleranceTypes)
        {
            return editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE2000) ||
                   editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE94) ||
                   editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CMC) ||
                   editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_LAB);
        }

        /// <summary>
        /// The border is painted only while the field is editable, so the border marks which L*a*b*
        /// fields accept input. The a and b setters below follow the same rule.
        /// </summary>
        private void SetLEditable(bool editable)
        {
            m_pnlTarTolLAB.LEditable = editable;
            m_pnlTarTolLAB.PaintBorderL = editable;
        }

        private void SetaEditable(bool editable)
        {
            m_pnlTarTolLAB.aEditable = editable;
            m_pnlTarTolLAB.PaintBordera = editable;
        }

        private void SetbEditable(bool editable)
        {
            m_pnlTarTolLAB.bEditable = editable;
            m_pnlTarTolLAB.PaintBorderb = editable;
        }

        /// <summary>
        /// Loads G7 data only when the rows will be shown. When they are hidden, the G7 widgets
        /// keep whatever data they had before.
        /// </summary>
        private void ReloadG7Items()
        {
            if (IsG7GrayBalance())
            {
                UpdateG7Values();
                ShowG7Values(true);
            }
            else
            {
                ShowG7Values(false);
            }
        }

        /// <summary>
        /// Hides or shows the G7 caption together with both G7 rows, each row's label and widget as
        /// a pair.
        /// </summary>
        private void ShowG7Values(bool visible)
        {
            m_lblG7.Visible = visible;
            m_lblNeutralDensity.Visible = visible;
            m_lblDeltaEab.Visible = visible;
            m_pnlTarTolNeutralDensity.Visible = visible;
            m_pnlTarTolDeltaEab.Visible = visible;
        }

        private void UpdateG7Values()
        {
            m_pnlTarTolNeutralDensity.SetTarTolData(m_targetGrayBalance.GrayBalanceNeutralDensityTarTol);
            m_pnlTarTolDeltaEab.SetTarTolData(m_targetGrayBalance.GrayBalanceDeltaEabTarTol);
        }

        /// <summary>
        /// Decided from the target color alone by G7Utility, so changing only the tolerances never
        /// changes which rows are visible.
        /// </summary>
        private bool IsG7GrayBalance()
        {
            return G7Utility.IsG7GrayBalance(m_targetGrayBalance.TargetColor);
        }

        /// <summary>
        /// Wired to Density 1's action-tolerance event in InitializeComponent. It copies the new
        /// value onto Densities 2 and 3, so all three show the same action tolerance.
        /// </summary>
        private void Density1ActionToleranceModified(float fActionTolerance)
        {
            m_pnlTarTolDensity2.SetActionTolerance(fActionTolerance);
            m_pnlTarTolDensity3.SetActionTolerance(fActionTolerance);
        }

        /// <summary>
        /// The control-tolerance counterpart of the handler above, wired the same way. Editing
        /// Density 1's control tolerance sets the same value on Densities 2 and 3.
        /// </summary>
        private void Density1ControlToleranceModified(float fControlTolerance)
        {
            m_pnlTarTolDensity2.SetControlTolerance(fControlTolerance);
            m_pnlTarTolDensity3.SetControlTolerance(fControlTolerance);
        }

        //Windows Forms Designer
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlTargetGrayBalance));
            this.m_lblTolerances = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblDeltaE = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_InkWell1 = new AlraLio.UI.Scalable.Control.BtnInkWell();
            this.m_pnlTarTolDensity1 = new ATSIICore.UI.PnlTarTolDataWidget();
            this.m_pnlTarTolLAB = new ATSIICore.UI.PnlEditableLABWidget();
            this.m_pnlTarTolDensity2 = new ATSIICore.UI.PnlTarTolDataWidget();
            this.m_lblDensity2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblDensity1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblColor = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblInkName1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_pnlTarTolDensity3 = new ATSIICore.UI.PnlTarTolDataWidget();
            this.m_lblDensity3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblRange = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_pnlTarTolGrayBalanceRange = new ATSIICore.UI.PnlTarTolDataWidget();
            this.m_pnlTarTolDeltaE = new ATSIICore.UI.PnlTarTolDataWidget();
            this.m_lblInkName2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_InkWell2 = new AlraLio.UI.Scalable.Control.BtnInkWell();
            this.m_lblInkName3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_InkWell3 = new AlraLio.UI.Scalable.Control.BtnInkWell();
            this.m_lblInkName4 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_InkWell4 = new AlraLio.UI.Scalable.Control.BtnInkWell();
            this.m_lblGrayBal = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblTargets = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblG7 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_pnlTarTolNeutralDensity = new ATSIICore.UI.PnlTarTolDataWidget();
            this.m_lblNeutralDensity = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_pnlTarTolDeltaEab = new ATSIICore.UI.PnlTarTolDataWidget();
            this.m_lblDeltaEab = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._xrgaLogo = new AlraLio.UI.XRGALogo();
            this.m_lblPolarized = new AlraLio.UI.Scalable.Control.ScalableLabel();
            ((System.ComponentModel.ISupportInitialize)(this._xrgaLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblTolerances
            // 
            resources.ApplyResources(this.m_lblTolerances, "m_lblTolerances");
            this.m_lblTolerances.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTolerances.BorderColor = System.Drawing.Color.Red;
            this.m_lblTolerances.CausesValidation = false;
            this.m_lblTolerances.ForeColor = System.Drawing.Color.Black;
            this.m_lblTolerances.Name = "m_lblTolerances";
            this.m_lblTolerances.PaintBorder = false;
            this.m_lblTolerances.AlraLioFontSize = AlraLio.UI.EFontSize.Size15pt;
            this.m_lblTolerances.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_lblDeltaE
            // 
            resources.ApplyResources(this.m_lblDeltaE, "m_lblDeltaE");
            this.m_lblDeltaE.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDeltaE.BorderColor = System.Drawing.Color.Red;
            this.m_lblDeltaE.CausesValidation = false;
            this.m_lblDeltaE.ForeColor = System.Drawing.Color.Black;
            this.m_lblDeltaE.Name = "m_lblDeltaE";
            this.m_lblDeltaE.PaintBorder = false;
            this.m_lblDeltaE.AlraLioFontSize = AlraLio.UI.EFontSize.Size15pt;
            this.m_lblDeltaE.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_InkWell1
            // 
            this.m_InkWell1.AllowSelection = false;
            resources.ApplyResources(this.m_InkWell1, "m_InkWell1");
            this.m_InkWell1.BackColor = System.Drawing.Color.Transparent;
            this.m_InkWell1.ColorName = "";
            this.m_InkWell1.Icon = null;
            this.m_InkWell1.IconLocation = new System.Drawing.Point(0, 0);
            this.m_InkWell1.IconSize = new System.Drawing.Size(0, 0);
            this.m_InkWell1.InActive = false;
            this.m_InkWell1.InkColor = System.Drawing.Color.LightGray;
            this.m_InkWell1.Name = "m_InkWell1";
            this.m_InkWell1.Selected = false;
            this.m_InkWell1.ShowInkWellLabel = false;
            this.m_InkWell1.TextVerticalCentered = true;
            this.m_InkWell1.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_InkWell1.AlraLioFontSize = AlraLio.UI.EFontSize.Size09pt;
            this.m_InkWell1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_InkWell1.AlraLioFontType = AlraLio.UI.EFontType.Arial_Narrow;
            // 
            // m_pnlTarTolDensity1
            // 
            this.m_pnlTarTolDensity1.ActionToleranceEditable = true;
            resources.ApplyResources(this.m_pnlTarTolDensity1, "m_pnlTarTolDensity1");
            this.m_pnlTarTolDensity1.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolDensity1.BackGroundImageSelected = null;
            this.m_pnlTarTolDensity1.BackGroundImageUnSelected = null;
            this.m_pnlTarTolDensity1.BorderColorTarget = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_pnlTarTolDensity1.ControlToleranceEditable = true;
            this.m_pnlTarTolDensity1.ForeColor = System.Drawing.Color.Black;
            this.m_pnlTarTolDensity1.Name = "m_pnlTarTolDensity1";
            this.m_pnlTarTolDensity1.PaintBorderActionTolerance = true;
            this.m_pnlTarTolDensity1.PaintBorderControlTolerance = true;
            this.m_pnlTarTolDensity1.PaintBorderTarget = true;
            this.m_pnlTarTolDensity1.Selected = false;
            this.m_pnlTarTolDensity1.eActionToleranceModified += this.Density1ActionToleranceModified;
            this.m_pnlTarTolDensity1.eControlToleranceModified += this.Density1ControlToleranceModified;
            // 
            // m_pnlTarTolLAB
            // 
            resources.ApplyResources(this.m_pnlTarTolLAB, "m_pnlTarTolLAB");
            this.m_pnlTarTolLAB.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolLAB.BackGroundImageSelected = null;
            this.m_pnlTarTolLAB.BackGroundImageUnSelected = null;
            this.m_pnlTarTolLAB.BorderColora = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_pnlTarTolLAB.BorderColorb = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_pnlTarTolLAB.BorderColorL = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_pnlTarTolLAB.ForeColor = System.Drawing.Color.Black;
            this.m_pnlTarTolLAB.Name = "m_pnlTarTolLAB";
            this.m_pnlTarTolLAB.PaintBordera = false;
            this.m_pnlTarTolLAB.PaintBorderb = false;
            this.m_pnlTarTolLAB.PaintBorderL = false;
            this.m_pnlTarTolLAB.Selected = false;
            // 
            // m_pnlTarTolDensity2
            // 
            this.m_pnlTarTolDensity2.ActionToleranceEditable = false;
            resources.ApplyResources(this.m_pnlTarTolDensity2, "m_pnlTarTolDensity2");
            this.m_pnlTarTolDensity2.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolDensity2.BackGroundImageSelected = null;
            this.m_pnlTarTolDensity2.BackGroundImageUnSelected = null;
            this.m_pnlTarTolDensity2.BorderColorTarget = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_pnlTarTolDensity2.ControlToleranceEditable = false;
            this.m_pnlTarTolDensity2.ForeColor = System.Drawing.Color.Black;
            this.m_pnlTarTolDensity2.Name = "m_pnlTarTolDensity2";
            this.m_pnlTarTolDensity2.PaintBorderActionTolerance = false;
            this.m_pnlTarTolDensity2.PaintBorderControlTolerance = false;
            this.m_pnlTarTolDensity2.PaintBorderTarget = true;
            this.m_pnlTarTolDensity2.Selected = false;
            // 
            // m_lblDensity2
            // 
            resources.ApplyResources(this.m_lblDensity2, "m_lblDensity2");
            this.m_lblDensity2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDensity2.BorderColor = System.Drawing.Color.Red;
            this.m_lblDensity2.CausesValidation = false;
            this.m_lblDensity2.ForeColor = System.Drawing.Color.Black;
            this.m_lblDensity2.Name = "m_lblDensity2";
            this.m_lblDensity2.PaintBorder = false;
            this.m_lblDensity2.AlraLioFontSize = AlraLio.UI.EFontSize.Size15pt;
            this.m_lblDensity2.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_lblDensity1
            // 
            resources.ApplyResources(this.m_lblDensity1, "m_lblDensity1");
            this.m_lblDensity1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDensity1.BorderColor = System.Drawing.Color.Red;
            this.m_lblDensity1.CausesValidation = false;
            this.m_lblDensity1.ForeColor = System.Drawing.Color.Black;
            this.m_lblDensity1.Name = "m_lblDensity1";
            this.m_lblDensity1.PaintBorder = false;
            this.m_lblDensity1.AlraLioFontSize = AlraLio.UI.EFontSize.Size15pt;
            this.m_lblDensity1.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_lblColor
            // 
            resources.ApplyResources(this.m_lblColor, "m_lblColor");
            this.m_lblColor.BackColor = System.Drawing.Color.Transparent;
            this.m_lblColor.BorderColor = System.Drawing.Color.Red;
            this.m_lblColor.CausesValidation = false;
            this.m_lblColor.ForeColor = System.Drawing.Color.Black;
            this.m_lblColor.Name = "m_lblColor";
            this.m_lblColor.PaintBorder = false;
            this.m_lblColor.AlraLioFontSize = AlraLio.UI.EFontSize.Size15pt;
            this.m_lblColor.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_lblInkName1
            // 
            resources.ApplyResources(this.m_lblInkName1, "m_lblInkName1");
            this.m_lblInkName1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblInkName1.BorderColor = System.Drawing.Color.Red;
            this.m_lblInkName1.CausesValidation = false;
            this.m_lblInkName1.ForeColor = System.Drawing.Color.Black;
            this.m_lblInkName1.Name = "m_lblInkName1";
            this.m_lblInkName1.PaintBorder = false;
            this.m_lblInkName1.AlraLioFontSize = AlraLio.UI.EFontSize.Size12pt;
            this.m_lblInkName1.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_pnlTarTolDensity3
            // 
            this.m_pnlTarTolDensity3.ActionToleranceEditable = false;
            resources.ApplyResources(this.m_pnlTarTolDensity3, "m_pnlTarTolDensity3");
            this.m_pnlTarTolDensity3.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolDensity3.BackGroundImageSelected = null;
            this.m_pnlTarTolDensity3.BackGroundImageUnSelected = null;
            this.m_pnlTarTolDensity3.BorderColorTarget = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_pnlTarTolDensity3.ControlToleranceEditable = false;
            this.m_pnlTarTolDensity3.ForeColor = System.Drawing.Color.Black;
            this.m_pnlTarTolDensity3.Name = "m_pnlTarTolDensity3";
            this.m_pnlTarTolDensity3.PaintBorderActionTolerance = false;
            this.m_pnlTarTolDensity3.PaintBorderControlTolerance = false;
            this.m_pnlTarTolDensity3.PaintBorderTarget = true;
            this.m_pnlTarTolDensity3.Selected = false;
            // 
            // m_lblDensity3
            // 
            resources.ApplyResources(this.m_lblDensity3, "m_lblDensity3");
            this.m_lblDensity3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDensity3.BorderColor = System.Drawing.Color.Red;
            this.m_lblDensity3.CausesValidation = false;
            this.m_lblDensity3.ForeColor = System.Drawing.Color.Black;
            this.m_lblDensity3.Name = "m_lblDensity3";
            this.m_lblDensity3.PaintBorder = false;
            this.m_lblDensity3.AlraLioFontSize = AlraLio.UI.EFontSize.Size15pt;
            this.m_lblDensity3.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_lblRange
            // 
            resources.ApplyResources(this.m_lblRange, "m_lblRange");
            this.m_lblRange.BackColor = System.Drawing.Color.Transparent;
            this.m_lblRange.BorderColor = System.Drawing.Color.Red;
            this.m_lblRange.CausesValidation = false;
            this.m_lblRange.ForeColor = System.Drawing.Color.Black;
            this.m_lblRange.Name = "m_lblRange";
            this.m_lblRange.PaintBorder = false;
            this.m_lblRange.AlraLioFontSize = AlraLio.UI.EFontSize.Size15pt;
            this.m_lblRange.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_pnlTarTolGrayBalanceRange
            // 
            this.m_pnlTarTolGrayBalanceRange.ActionToleranceEditable = true;
            this.m_pnlTarTolGrayBalanceRange.ActionToleranceVisible = false;
            resources.ApplyResources(this.m_pnlTarTolGrayBalanceRange, "m_pnlTarTolGrayBalanceRange");
            this.m_pnlTarTolGrayBalanceRange.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolGrayBalanceRange.BackGroundImageSelected = null;
            this.m_pnlTarTolGrayBalanceRange.BackGroundImageUnSelected = null;
            this.m_pnlTarTolGrayBalanceRange.BorderColorTarget = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_pnlTarTolGrayBalanceRange.ControlToleranceEditable = true;
            this.m_pnlTarTolGrayBalanceRange.ForeColor = System.Drawing.Color.Black;
            this.m_pnlTarTolGrayBalanceRange.Name = "m_pnlTarTolGrayBalanceRange";
            this.m_pnlTarTolGrayBalanceRange.PaintBorderActionTolerance = true;
            this.m_pnlTarTolGrayBalanceRange.PaintBorderControlTolerance = true;
            this.m_pnlTarTolGrayBalanceRange.PaintBorderTarget = true;
            this.m_pnlTarTolGrayBalanceRange.Selected = false;
            this.m_pnlTarTolGrayBalanceRange.TargetVisible = false;
            // 
            // m_pnlTarTolDeltaE
            // 
            this.m_pnlTarTolDeltaE.ActionToleranceEditable = true;
            resources.ApplyResources(this.m_pnlTarTolDeltaE, "m_pnlTarTolDeltaE");
            this.m_pnlTarTolDeltaE.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolDeltaE.BackGroundImageSelected = null;
            this.m_pnlTarTolDeltaE.BackGroundImageUnSelected = null;
            this.m_pnlTarTolDeltaE.BorderColorTarget = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_pnlTarTolDeltaE.ControlToleranceEditable = true;
            this.m_pnlTarTolDeltaE.ForeColor = System.Drawing.Color.Black;
            this.m_pnlTarTolDeltaE.Name = "m_pnlTarTolDeltaE";
            this.m_pnlTarTolDeltaE.PaintBorderActionTolerance = true;
            this.m_pnlTarTolDeltaE.PaintBorderControlTolerance = true;
            this.m_pnlTarTolDeltaE.PaintBorderTarget = true;
            this.m_pnlTarTolDeltaE.Selected = false;
            // 
            // m_lblInkName2
            // 
            resources.ApplyResources(this.m_lblInkName2, "m_lblInkName2");
            this.m_lblInkName2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblInkName2.BorderColor = System.Drawing.Color.Red;
            this.m_lblInkName2.CausesValidation = false;
            this.m_lblInkName2.ForeColor = System.Drawing.Color.Black;
            this.m_lblInkName2.Name = "m_lblInkName2";
            this.m_lblInkName2.PaintBorder = false;
            this.m_lblInkName2.AlraLioFontSize = AlraLio.UI.EFontSize.Size12pt;
            this.m_lblInkName2.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_InkWell2
            // 
            this.m_InkWell2.AllowSelection = false;
            resources.ApplyResources(this.m_InkWell2, "m_InkWell2");
            this.m_InkWell2.BackColor = System.Drawing.Color.Transparent;
            this.m_InkWell2.ColorName = "";
            this.m_InkWell2.Icon = null;
            this.m_InkWell2.IconLocation = new System.Drawing.Point(0, 0);
            this.m_InkWell2.IconSize = new System.Drawing.Size(0, 0);
            this.m_InkWell2.InActive = false;
            this.m_InkWell2.InkColor = System.Drawing.Color.LightGray;
            this.m_InkWell2.Name = "m_InkWell2";
            this.m_InkWell2.Selected = false;
            this.m_InkWell2.ShowInkWellLabel = false;
            this.m_InkWell2.TextVerticalCentered = true;
            this.m_InkWell2.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_InkWell2.AlraLioFontSize = AlraLio.UI.EFontSize.Size09pt;
            this.m_InkWell2.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_InkWell2.AlraLioFontType = AlraLio.UI.EFontType.Arial_Narrow;
            // 
            // m_lblInkName3
            // 
            resources.ApplyResources(this.m_lblInkName3, "m_lblInkName3");
            this.m_lblInkName3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblInkName3.BorderColor = System.Drawing.Color.Red;
            this.m_lblInkName3.CausesValidation = false;
            this.m_lblInkName3.ForeColor = System.Drawing.Color.Black;
            this.m_lblInkName3.Name = "m_lblInkName3";
            this.m_lblInkName3.PaintBorder = false;
            this.m_lblInkName3.AlraLioFontSize = AlraLio.UI.EFontSize.Size12pt;
            this.m_lblInkName3.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_InkWell3
            // 
            this.m_InkWell3.AllowSelection = false;
            resources.ApplyResources(this.m_InkWell3, "m_InkWell3");
            this.m_InkWell3.BackColor = System.Drawing.Color.Transparent;
            this.m_InkWell3.ColorName = "";
            this.m_InkWell3.Icon = null;
            this.m_InkWell3.IconLocation = new System.Drawing.Point(0, 0);
            this.m_InkWell3.IconSize = new System.Drawing.Size(0, 0);
            this.m_InkWell3.InActive = false;
            this.m_InkWell3.InkColor = System.Drawing.Color.LightGray;
            this.m_InkWell3.Name = "m_InkWell3";
            this.m_InkWell3.Selected = false;
            this.m_InkWell3.ShowInkWellLabel = false;
            this.m_InkWell3.TextVerticalCentered = true;
            this.m_InkWell3.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_InkWell3.AlraLioFontSize = AlraLio.UI.EFontSize.Size09pt;
            this.m_InkWell3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_InkWell3.AlraLioFontType = AlraLio.UI.EFontType.Arial_Narrow;
            // 
            // m_lblInkName4
            // 
            resources.ApplyResources(this.m_lblInkName4, "m_lblInkName4");
            this.m_lblInkName4.BackColor = System.Drawing.Color.Transparent;
            this.m_lblInkName4.BorderColor = System.Drawing.Color.Red;
            this.m_lblInkName4.CausesValidation = false;
            this.m_lblInkName4.ForeColor = System.Drawing.Color.Black;
            this.m_lblInkName4.Name = "m_lblInkName4";
            this.m_lblInkName4.PaintBorder = false;
            this.m_lblInkName4.AlraLioFontSize = AlraLio.UI.EFontSize.Size12pt;
            this.m_lblInkName4.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_InkWell4
            // 
            this.m_InkWell4.AllowSelection = false;
            resources.ApplyResources(this.m_InkWell4, "m_InkWell4");
            this.m_InkWell4.BackColor = System.Drawing.Color.Transparent;
            this.m_InkWell4.ColorName = "";
            this.m_InkWell4.Icon = null;
            this.m_InkWell4.IconLocation = new System.Drawing.Point(0, 0);
            this.m_InkWell4.IconSize = new System.Drawing.Size(0, 0);
            this.m_InkWell4.InActive = false;
            this.m_InkWell4.InkColor = System.Drawing.Color.LightGray;
            this.m_InkWell4.Name = "m_InkWell4";
            this.m_InkWell4.Selected = false;
            this.m_InkWell4.ShowInkWellLabel = false;
            this.m_InkWell4.TextVerticalCentered = true;
            this.m_InkWell4.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_InkWell4.AlraLioFontSize = AlraLio.UI.EFontSize.Size09pt;
            this.m_InkWell4.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_InkWell4.AlraLioFontType = AlraLio.UI.EFontType.Arial_Narrow;
            // 
            // m_lblGrayBal
            // 
            resources.ApplyResources(this.m_lblGrayBal, "m_lblGrayBal");
            this.m_lblGrayBal.BackColor = System.Drawing.Color.Transparent;
            this.m_lblGrayBal.BorderColor = System.Drawing.Color.Red;
            this.m_lblGrayBal.CausesValidation = false;
            this.m_lblGrayBal.ForeColor = System.Drawing.Color.Black;
            this.m_lblGrayBal.Name = "m_lblGrayBal";
            this.m_lblGrayBal.PaintBorder = false;
            this.m_lblGrayBal.AlraLioFontSize = AlraLio.UI.EFontSize.Size18pt;
            this.m_lblGrayBal.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_lblTargets
            // 
            resources.ApplyResources(this.m_lblTargets, "m_lblTargets");
            this.m_lblTargets.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTargets.BorderColor = System.Drawing.Color.Red;
            this.m_lblTargets.CausesValidation = false;
            this.m_lblTargets.ForeColor = System.Drawing.Color.Black;
            this.m_lblTargets.Name = "m_lblTargets";
            this.m_lblTargets.PaintBorder = false;
            this.m_lblTargets.AlraLioFontSize = AlraLio.UI.EFontSize.Size15pt;
            this.m_lblTargets.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_lblG7
            // 
            resources.ApplyResources(this.m_lblG7, "m_lblG7");
            this.m_lblG7.BackColor = System.Drawing.Color.Transparent;
            this.m_lblG7.BorderColor = System.Drawing.Color.Red;
            this.m_lblG7.CausesValidation = false;
            this.m_lblG7.ForeColor = System.Drawing.Color.Black;
            this.m_lblG7.Name = "m_lblG7";
            this.m_lblG7.PaintBorder = false;
            this.m_lblG7.AlraLioFontSize = AlraLio.UI.EFontSize.Size16pt;
            this.m_lblG7.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_pnlTarTolNeutralDensity
            // 
            this.m_pnlTarTolNeutralDensity.ActionToleranceEditable = true;
            resources.ApplyResources(this.m_pnlTarTolNeutralDensity, "m_pnlTarTolNeutralDensity");
            this.m_pnlTarTolNeutralDensity.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolNeutralDensity.BackGroundImageSelected = null;
            this.m_pnlTarTolNeutralDensity.BackGroundImageUnSelected = null;
            this.m_pnlTarTolNeutralDensity.BorderColorTarget = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_pnlTarTolNeutralDensity.ControlToleranceEditable = true;
            this.m_pnlTarTolNeutralDensity.ForeColor = System.Drawing.Color.Black;
            this.m_pnlTarTolNeutralDensity.Name = "m_pnlTarTolNeutralDensity";
            this.m_pnlTarTolNeutralDensity.PaintBorderActionTolerance = true;
            this.m_pnlTarTolNeutralDensity.PaintBorderControlTolerance = true;
            this.m_pnlTarTolNeutralDensity.PaintBorderTarget = true;
            this.m_pnlTarTolNeutralDensity.Selected = false;
            this.m_pnlTarTolNeutralDensity.TargetEditable = false;
            // 
            // m_lblNeutralDensity
            // 
            resources.ApplyResources(this.m_lblNeutralDensity, "m_lblNeutralDensity");
            this.m_lblNeutralDensity.BackColor = System.Drawing.Color.Transparent;
            this.m_lblNeutralDensity.BorderColor = System.Drawing.Color.Red;
            this.m_lblNeutralDensity.CausesValidation = false;
            this.m_lblNeutralDensity.ForeColor = System.Drawing.Color.Black;
            this.m_lblNeutralDensity.Name = "m_lblNeutralDensity";
            this.m_lblNeutralDensity.PaintBorder = false;
            this.m_lblNeutralDensity.AlraLioFontSize = AlraLio.UI.EFontSize.Size15pt;
            this.m_lblNeutralDensity.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // m_pnlTarTolDeltaEab
            // 
            this.m_pnlTarTolDeltaEab.ActionToleranceEditable = true;
            resources.ApplyResources(this.m_pnlTarTolDeltaEab, "m_pnlTarTolDeltaEab");
            this.m_pnlTarTolDeltaEab.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolDeltaEab.BackGroundImageSelected = null;
            this.m_pnlTarTolDeltaEab.BackGroundImageUnSelected = null;
            this.m_pnlTarTolDeltaEab.BorderColorTarget = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(185)))), ((int)(((byte)(40)))));
            this.m_pnlTarTolDeltaEab.ControlToleranceEditable = true;
            this.m_pnlTarTolDeltaEab.ForeColor = System.Drawing.Color.Black;
            this.m_pnlTarTolDeltaEab.Name = "m_pnlTarTolDeltaEab";
            this.m_pnlTarTolDeltaEab.PaintBorderActionTolerance = true;
            this.m_pnlTarTolDeltaEab.PaintBorderControlTolerance = true;
            this.m_pnlTarTolDeltaEab.PaintBorderTarget = true;
            this.m_pnlTarTolDeltaEab.Selected = false;
            this.m_pnlTarTolDeltaEab.TargetVisible = false;
            // 
            // m_lblDeltaEab
            // 
            resources.ApplyResources(this.m_lblDeltaEab, "m_lblDeltaEab");
            this.m_lblDeltaEab.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDeltaEab.BorderColor = System.Drawing.Color.Red;
            this.m_lblDeltaEab.CausesValidation = false;
            this.m_lblDeltaEab.ForeColor = System.Drawing.Color.Black;
            this.m_lblDeltaEab.Name = "m_lblDeltaEab";
            this.m_lblDeltaEab.PaintBorder = false;
            this.m_lblDeltaEab.AlraLioFontSize = AlraLio.UI.EFontSize.Size15pt;
            this.m_lblDeltaEab.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // _xrgaLogo
            // 
            resources.ApplyResources(this._xrgaLogo, "_xrgaLogo");
            this._xrgaLogo.BackColor = System.Drawing.Color.Transparent;
            this._xrgaLogo.Name = "_xrgaLogo";
            this._xrgaLogo.TabStop = false;
            this._xrgaLogo.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // m_lblPolarized
            // 
            resources.ApplyResources(this.m_lblPolarized, "m_lblPolarized");
            this.m_lblPolarized.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPolarized.BorderColor = System.Drawing.Color.Red;
            this.m_lblPolarized.CausesValidation = false;
            this.m_lblPolarized.ForeColor = System.Drawing.Color.Black;
            this.m_lblPolarized.Name = "m_lblPolarized";
            this.m_lblPolarized.PaintBorder = false;
            this.m_lblPolarized.AlraLioFontSize = AlraLio.UI.EFontSize.Size12pt;
            this.m_lblPolarized.AlraLioFontType = AlraLio.UI.EFontType.Arial;
            // 
            // PnlTargetGrayBalance
            // 
            this.Controls.Add(this.m_lblPolarized);
            this.Controls.Add(this._xrgaLogo);
            this.Controls.Add(this.m_lblDeltaEab);
            this.Controls.Add(this.m_pnlTarTolDeltaEab);
            this.Controls.Add(this.m_pnlTarTolNeutralDensity);
            this.Controls.Add(this.m_lblNeutralDensity);
            this.Controls.Add(this.m_lblG7);
            this.Controls.Add(this.m_lblGrayBal);
            this.Controls.Add(this.m_lblTolerances);
            this.Controls.Add(this.m_lblDeltaE);
            this.Controls.Add(this.m_InkWell1);
            this.Controls.Add(this.m_pnlTarTolDensity1);
            this.Controls.Add(this.m_pnlTarTolLAB);
            this.Controls.Add(this.m_pnlTarTolDensity2);
            this.Controls.Add(this.m_lblDensity2);
            this.Controls.Add(this.m_lblDensity1);
            this.Controls.Add(this.m_lblColor);
            this.Controls.Add(this.m_lblInkName1);
            this.Controls.Add(this.m_pnlTarTolDensity3);
            this.Controls.Add(this.m_lblDensity3);
            this.Controls.Add(this.m_lblRange);
            this.Controls.Add(this.m_pnlTarTolGrayBalanceRange);
            this.Controls.Add(this.m_pnlTarTolDeltaE);
            this.Controls.Add(this.m_lblInkName2);
            this.Controls.Add(this.m_InkWell2);
            this.Controls.Add(this.m_lblInkName3);
            this.Controls.Add(this.m_InkWell3);
            this.Controls.Add(this.m_lblInkName4);
            this.Controls.Add(this.m_InkWell4);
            this.Controls.Add(this.m_lblTargets);
            this.Name = "PnlTargetGrayBalance";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this._xrgaLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
