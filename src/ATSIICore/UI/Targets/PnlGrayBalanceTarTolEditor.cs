/*
 * Shows and edits the gray balance targets and tolerances of one TargetGrayBalance under one
 * DeviceMeasurementCondition. SetTargetOverprint stores both objects and calls Reload, which
 * copies each available TarTolData into its TarTolWidget and hides rows the target has no data
 * for. Edits go the other way: InitializeComponent wires each widget's Modified events to handlers
 * that write the new value into the TarTolData the matching getter returns.
 * SetDensityVisibleControls, SetG7VisibleControls and SetEditableTarTols only toggle visibility
 * and editability flags. Reload reads _isDensityOnly, so the density-only mode set earlier also
 * applies to every later load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;
using AlraLio.UI.TigerStudio;

namespace ATSIICore.UI.Targets
{
	/// <summary>
	/// Panel subclass whose child controls are all built in InitializeComponent; every public
	/// method runs its body through SynchronizedInvokeHelper.ExecuteOnCreateThread.
	/// </summary>
	public class PnlGrayBalanceTarTolEditor : AlraLio.UI.Scalable.Control.ScalablePanel
	{
		/// <summary>
		/// Null until SetTargetOverprint is called, and Reload returns early while it is null. The
		/// edit handlers dereference it without a check.
		/// </summary>
		private TargetGrayBalance _targetInk;
		/// <summary>
		/// Passed to every getter and HasGrayBalanceTarTol call, so it selects which set of target
		/// and tolerance data is shown and edited.
		/// </summary>
		private DeviceMeasurementCondition _measurementCondition;
		/// <summary>
		/// Remembered so that Reload keeps the L, a, b rows hidden in density-only mode even when
		/// the target has Lab data.
		/// </summary>
		private bool _isDensityOnly;
		private System.ComponentModel.IContainer components;

		#region Constructors

		public PnlGrayBalanceTarTolEditor()
		{
			InitializeComponent();

			// Set after InitializeComponent so it overrides whatever alignment ApplyResources gave
			// this label.
			_lblNeutralDensity.TextAlign = System.Drawing.ContentAlignment.TopLeft;
		}

		#endregion Constructors

		#region Public Methods

		/// <summary>
		/// Both fields are assigned before Reload runs, because Reload reads both of them.
		/// </summary>
		public void SetTargetOverprint(TargetGrayBalance targetInk, DeviceMeasurementCondition measurementCondition)
		{
			AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
			{
				_targetInk = targetInk;
				_measurementCondition = measurementCondition;

				// The logo is shown only when the target color's calibration space type is XRGA;
				// any other type hides it.
				_xrgaLogo.Visible = targetInk.TargetColor.GetCalibrationSpaceType() == ECalSpaceType.XRGA;

				Reload();
			});
		}

		/// <summary>
		/// Hides the Lab labels and widgets when isDensityOnly is true and shows them when it is
		/// false. This does not check whether the current target has Lab data, whereas Reload does.
		/// </summary>
		public void SetDensityVisibleControls(bool isDensityOnly)
		{
			AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
			{
				// Stored so the next Reload applies the same mode.
				_isDensityOnly = isDensityOnly;

				_lblDeltaE.Visible = !isDensityOnly;

				_tartola.Visible = !isDensityOnly;

				_tartolb.Visible = !isDensityOnly;

				_lblColor.Visible = !isDensityOnly;

				_tartolL.Visible = !isDensityOnly;

				_lblColor.Visible = !isDensityOnly;

				_lblb.Visible = !isDensityOnly;

				_lbla.Visible = !isDensityOnly;

				_lblL.Visible = !isDensityOnly;

				// Density-only mode also hides the whole G7 section. Passing false leaves the G7
				// section as it was, so showing G7 again needs a separate
				// SetG7VisibleControls(true).
				if (isDensityOnly) SetG7VisibleControls(false);
			});
		}

		/// <summary>
		/// Toggles the eight controls of the G7 section as one group. Reload calls this only with
		/// false, so a G7 section hidden for one target stays hidden for later targets until a
		/// caller passes true.
		/// </summary>
		public void SetG7VisibleControls(bool showG7)
		{
			AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
			{
				_pnlG7Background.Visible = showG7;

				_pnlG7Header.Visible = showG7;

				_lblG7.Visible = showG7;

				_lblNeutralDensity.Visible = showG7;

				_pnlG7TarTols.Visible = showG7;

				_tartolNeutralDensity.Visible = showG7;

				_tartolDeltaEab.Visible = showG7;

				_lblDeltaEab.Visible = showG7;
			});
		}

        /// <summary>
        /// The three lists hold the attribute types whose target, action tolerance and control
        /// tolerance may be edited. Each helper below turns membership in these lists into the
        /// widgets' TargetEditable, ActionEditable and ControlEditable flags.
        /// </summary>
        public void SetEditableTarTols(List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
        {
            AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate()
            {
                SetLABEditable(editableTargetTypes);

                SetDeltaEEditable(editableActionToleranceTypes, editableControlToleranceTypes);

                SetDensitiesEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);

                SetRangeEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);

                SetG7Editable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
            });
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// L and b take all three flags from the target list only. For a, only the target flag is
        /// set here. Its action and control flags come from SetDeltaEEditable, because the a widget
        /// carries the shared DeltaE tolerances.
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
        /// Each G7 widget checks its own attribute type against each of the three lists.
        /// </summary>
        private void SetG7Editable(ICollection<EAttributeType> editableTargetTypes, ICollection<EAttributeType> editableActionToleranceTypes, ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolNeutralDensity, EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);

            SetPnlTarTolDataWidgetEditable(_tartolDeltaEab, EAttributeType.ATTRIBUTE_G7_DELTAE_AB, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
        }

        /// <summary>
        /// Example: an action list of {ATTRIBUTE_DELTAE_CMC} and an empty control list give
        /// ActionEditable true and ControlEditable false on the a widget.
        /// </summary>
        private void SetDeltaEEditable(ICollection<EAttributeType> actionToleranceTypes, ICollection<EAttributeType> controlToleranceTypes)
        {
            _tartola.ActionEditable = ContainsDeltaEAttributeType(actionToleranceTypes);

            _tartola.ControlEditable = ContainsDeltaEAttributeType(controlToleranceTypes);
        }

        /// <summary>
        /// True when the list contains any one of the four DeltaE attribute types; an empty list
        /// gives false.
        /// </summary>
        private static bool ContainsDeltaEAttributeType(ICollection<EAttributeType> editableToleranceTypes)
        {
            return editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE2000) ||
                editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE94) ||
                editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CMC) ||
                editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_LAB);
        }

        /// <summary>
        /// Example: an attribute found in the target and control lists but not in the action list
        /// gives TargetEditable true, ActionEditable false and ControlEditable true.
        /// </summary>
        private static void SetPnlTarTolDataWidgetEditable(TarTolWidget tarTolWidget, EAttributeType attributeType, ICollection<EAttributeType> editableTargetTypes, ICollection<EAttributeType> editableActionToleranceTypes, ICollection<EAttributeType> editableControlToleranceTypes)
        {
            tarTolWidget.TargetEditable = editableTargetTypes.Contains(attributeType);
            tarTolWidget.ActionEditable = editableActionToleranceTypes.Contains(attributeType);
            tarTolWidget.ControlEditable = editableControlToleranceTypes.Contains(attributeType);
        }

        /// <summary>
        /// Each of the three density widgets is matched to its own numbered density attribute.
        /// </summary>
        private void SetDensitiesEditable(ICollection<EAttributeType> editableTargetTypes, ICollection<EAttributeType> editableActionToleranceTypes, ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolDensity, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1, editableTargetTypes,
                editableActionToleranceTypes, editableControlToleranceTypes);
            SetPnlTarTolDataWidgetEditable(_tartolDensity2, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2, editableTargetTypes,
                editableActionToleranceTypes, editableControlToleranceTypes);
            SetPnlTarTolDataWidgetEditable(_tartolDensity3, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3, editableTargetTypes,
                editableActionToleranceTypes, editableControlToleranceTypes);
        }

        /// <summary>
        /// The designer hides this widget's target and action parts, and only its control change is
        /// handled, so in practice only the control flag takes effect.
        /// </summary>
        private void SetRangeEditable(ICollection<EAttributeType> editableTargetTypes, ICollection<EAttributeType> editableActionToleranceTypes,
            ICollection<EAttributeType> editableControlToleranceTypes)
        {
            SetPnlTarTolDataWidgetEditable(_tartolRange, EAttributeType.ATTRIBUTE_GRAY_BALANCE, editableTargetTypes, editableActionToleranceTypes,
                editableControlToleranceTypes);
        }

        /// <summary>
        /// Fills each widget from the current target. If the target has the attribute for the
        /// current condition, the widget gets its action tolerance, control tolerance and target in
        /// that order and is shown; otherwise it is hidden.
        /// </summary>
        private void Reload()
        {
            if (_targetInk == null)
            {
                return;
            }

            // Layout is suspended while many visibility changes are made and resumed once at the
            // end.
            SuspendLayout();

            ATSIICore.TargetTolerance.TarTolData tarTolData;

            if (_targetInk.HasGrayBalanceTarTol(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1, _measurementCondition))
            {
                tarTolData = _targetInk.GetGrayBalanceDensity1TarTol(_measurementCondition);
                _tartolDensity.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
                // The row label takes the name of the matching component color: Color1 here,
                // Color2 and Color3 in the next two blocks.
                _lblDensity.Text = _targetInk.TargetColor.Color1.ColorName;
                _tartolDensity.Visible = true;
            }
            else
            {
                _tartolDensity.Visible = false;
            }

            if (_targetInk.HasGrayBalanceTarTol(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2, _measurementCondition))
            {
                tarTolData = _targetInk.GetGrayBalanceDensity2TarTol(_measurementCondition);
                _tartolDensity2.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
                _lblDensity2.Text = _targetInk.TargetColor.Color2.ColorName;
                _tartolDensity2.Visible = true;
            }
            else
            {
                _tartolDensity2.Visible = false;
            }

            if (_targetInk.HasGrayBalanceTarTol(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3, _measurementCondition))
            {
                tarTolData = _targetInk.GetGrayBalanceDensity3TarTol(_measurementCondition);
                _tartolDensity3.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
                _lblDensity3.Text = _targetInk.TargetColor.Color3.ColorName;
                _tartolDensity3.Visible = true;
            }
            else
            {
                _tartolDensity3.Visible = false;
            }

            if (_targetInk.HasGrayBalanceTarTol(EAttributeType.ATTRIBUTE_GRAY_BALANCE, _measurementCondition))
            {
                tarTolData = _targetInk.GetGrayBalanceTarTol(_measurementCondition);
                _tartolRange.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
                _tartolRange.Visible = true;
            }
            else
            {
                _tartolRange.Visible = false;
            }

			// The whole Lab block depends on ATTRIBUTE_L alone, and the a and b getters are then
			// called without their own check.
			if (_targetInk.HasGrayBalanceTarTol(EAttributeType.ATTRIBUTE_L, _measurementCondition))
			{
                tarTolData = _targetInk.GetGrayBalanceTarTolDeltaE(_measurementCondition);
                double actionTol = tarTolData.ActionTolerance;
                double controlTol = tarTolData.ControlTolerance;
                // L and b get zero tolerances because their tolerance parts are hidden in the
                // designer. The DeltaE action and control tolerances are shown on the a widget
                // instead.
                _tartolL.SetTarTolData(0, 0, _targetInk.GetGrayBalanceLTarTol(_measurementCondition).Target);
                _tartola.SetTarTolData(actionTol, controlTol, _targetInk.GetGrayBalanceATarTol(_measurementCondition).Target);
                _tartolb.SetTarTolData(0, 0, _targetInk.GetGrayBalanceBTarTol(_measurementCondition).Target);

                // Visibility follows !_isDensityOnly, so density-only mode keeps these hidden even
                // when the data exists.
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

			// When data is present, only the values are set and visibility is left alone. When
			// either G7 attribute is missing, the entire G7 section is hidden, including the other
			// widget.
			if (_targetInk.HasGrayBalanceTarTol(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY, _measurementCondition))
			{
                tarTolData = _targetInk.GetGrayBalanceNeutralDensityTarTol(_measurementCondition);
                _tartolNeutralDensity.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
			}
			else
			{
				SetG7VisibleControls(false);
			}

			if (_targetInk.HasGrayBalanceTarTol(EAttributeType.ATTRIBUTE_G7_DELTAE_AB, _measurementCondition))
			{
                tarTolData = _targetInk.GetGrayBalanceDeltaEABTarTol(_measurementCondition);
                // The target is passed as 0 because this widget has TargetVisible false and no
                // target handler.
                _tartolDeltaEab.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, 0);
			}
			else
			{
				SetG7VisibleControls(false);
			}

			ResumeLayout(true);
		}

		/// <summary>
		/// Each handler writes the edited value to one property of the TarTolData returned by the
		/// matching getter for the current condition. The handlers do not call Reload, so other
		/// widgets are not refreshed.
		/// </summary>
		private void OnDensity1ActionChanged(double obj)
		{
			_targetInk.GetGrayBalanceDensity1TarTol(_measurementCondition).ActionTolerance = obj;
		}

		private void OnDensity1ControlChanged(double obj)
		{
			_targetInk.GetGrayBalanceDensity1TarTol(_measurementCondition).ControlTolerance = obj;
		}

		private void OnDensity1TargetChanged(double obj)
		{
			_targetInk.GetGrayBalanceDensity1TarTol(_measurementCondition).Target = obj;
		}

		private void OnDensity2TargetChanged(double obj)
		{
			_targetInk.GetGrayBalanceDensity2TarTol(_measurementCondition).Target = obj;
		}

		private void OnDensity2ControlChanged(double obj)
		{
			_targetInk.GetGrayBalanceDensity2TarTol(_measurementCondition).ControlTolerance = obj;
		}

		private void OnDensity2ActionChanged(double obj)
		{
			_targetInk.GetGrayBalanceDensity2TarTol(_measurementCondition).ActionTolerance = obj;
		}

		private void OnDensity3ActionChanged(double obj)
		{
			_targetInk.GetGrayBalanceDensity3TarTol(_measurementCondition).ActionTolerance = obj;
		}

		private void OnDensity3ControlChanged(double obj)
		{
			_targetInk.GetGrayBalanceDensity3TarTol(_measurementCondition).ControlTolerance = obj;
		}

		private void OnDensity3TargetChanged(double obj)
		{
			_targetInk.GetGrayBalanceDensity3TarTol(_measurementCondition).Target = obj;
		}

		/// <summary>
		/// The range widget has only a control handler; its target and action parts are hidden in
		/// the designer.
		/// </summary>
		private void OnRangeControlChanged(double obj)
		{
			_targetInk.GetGrayBalanceTarTol(_measurementCondition).ControlTolerance = obj;
		}

		private void OnTargetLChanged(double obj)
		{
			_targetInk.GetGrayBalanceLTarTol(_measurementCondition).Target = obj;
		}

		/// <summary>
		/// DeltaE action and control edits come from the a widget, which shows these tolerances.
		/// </summary>
		private void OnDeltaEActionChanged(double obj)
		{
			_targetInk.GetGrayBalanceTarTolDeltaE(_measurementCondition).ActionTolerance = obj;
		}

		private void OnDeltaEControlChanged(double obj)
		{
			_targetInk.GetGrayBalanceTarTolDeltaE(_measurementCondition).ControlTolerance = obj;
		}

		private void OnTargetAChanged(double obj)
		{
			_targetInk.GetGrayBalanceATarTol(_measurementCondition).Target = obj;
		}

		private void OnTargetBChanged(double obj)
		{
			_targetInk.GetGrayBalanceBTarTol(_measurementCondition).Target = obj;
		}

		private void OnNeutralDensityActionChanged(double obj)
		{
			_targetInk.GetGrayBalanceNeutralDensityTarTol(_measurementCondition).ActionTolerance = obj;
		}

		private void OnNeutralDensityControlChanged(double obj)
		{
			_targetInk.GetGrayBalanceNeutralDensityTarTol(_measurementCondition).ControlTolerance = obj;
		}

		private void OnNeutralDensityTargetChanged(double obj)
		{
			_targetInk.GetGrayBalanceNeutralDensityTarTol(_measurementCondition).Target = obj;
		}

		/// <summary>
		/// The DeltaEab widget has only action and control handlers because its target part is
		/// hidden.
		/// </summary>
		private void OnDeltaEabActionChanged(double obj)
		{
			_targetInk.GetGrayBalanceDeltaEABTarTol(_measurementCondition).ActionTolerance = obj;
		}

		private void OnDeltaEabControlChanged(double obj)
		{
			_targetInk.GetGrayBalanceDeltaEABTarTol(_measurementCondition).ControlTolerance = obj;
		}
		#endregion Private Methods

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed disposal (disposing true) releases the components container; the base
			// panel then disposes its child controls.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlGrayBalanceTarTolEditor));
			this._tartolRange = new AlraLio.UI.TigerStudio.TarTolWidget();
			this._lblRange = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._lblColor = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._xrgaLogo = new AlraLio.UI.XRGALogo();
			this._lblDeltaE = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._lblb = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._lbla = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._lblL = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._pnlLowerRight = new AlraLio.UI.Scalable.Control.ScalablePanel();
			this._pnlColorPanel = new AlraLio.UI.TigerStudio.GrayPanel();
			this._tartola = new AlraLio.UI.TigerStudio.TarTolWidget();
			this._tartolb = new AlraLio.UI.TigerStudio.TarTolWidget();
			this._tartolL = new AlraLio.UI.TigerStudio.TarTolWidget();
			this._tartolDensity = new AlraLio.UI.TigerStudio.TarTolWidget();
			this._pnlTints = new AlraLio.UI.TigerStudio.ZebraPanel();
			this._lblDensity = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._lblTolerances = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._lblTargets = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._lblTargetType = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._pnlTarTols = new AlraLio.UI.TigerStudio.ZebraPanel();
			this._pnlTargetTitles = new AlraLio.UI.TigerStudio.ZebraPanel();
			this._pnlTargets = new AlraLio.UI.Scalable.Control.ScalablePanel();
			this._tartolDensity2 = new AlraLio.UI.TigerStudio.TarTolWidget();
			this._lblDensity2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._tartolDensity3 = new AlraLio.UI.TigerStudio.TarTolWidget();
			this._lblDensity3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._pnlG7Header = new AlraLio.UI.TigerStudio.GrayPanel();
			this._lblNeutralDensity = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._lblG7 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._pnlG7TarTols = new AlraLio.UI.TigerStudio.ZebraPanel();
			this._tartolNeutralDensity = new AlraLio.UI.TigerStudio.TarTolWidget();
			this._tartolDeltaEab = new AlraLio.UI.TigerStudio.TarTolWidget();
			this._lblDeltaEab = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._pnlG7Background = new AlraLio.UI.Scalable.Control.ScalablePanel();
			((System.ComponentModel.ISupportInitialize)(this._xrgaLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// _tartolRange
			// 
			this._tartolRange.ActionEditable = false;
			this._tartolRange.ActionVisible = false;
			resources.ApplyResources(this._tartolRange, "_tartolRange");
			this._tartolRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._tartolRange.BackGroundImageSelected = null;
			this._tartolRange.BackGroundImageUnSelected = null;
			this._tartolRange.Name = "_tartolRange";
			this._tartolRange.Selected = false;
			this._tartolRange.TargetEditable = false;
			this._tartolRange.TargetVisible = false;
			this._tartolRange.ControlToleranceModified += new System.Action<double>(this.OnRangeControlChanged);
			// 
			// _lblRange
			// 
			resources.ApplyResources(this._lblRange, "_lblRange");
			this._lblRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._lblRange.BorderColor = System.Drawing.Color.Red;
			this._lblRange.CausesValidation = false;
			this._lblRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblRange.Name = "_lblRange";
			this._lblRange.PaintBorder = false;
			this._lblRange.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblRange.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblRange.AlraLioFontType = AlraLio.UI.EFontType.Light;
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
			this._lblColor.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblColor.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblColor.AlraLioFontType = AlraLio.UI.EFontType.Light;
			// 
			// _xrgaLogo
			// 
			resources.ApplyResources(this._xrgaLogo, "_xrgaLogo");
			this._xrgaLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this._xrgaLogo.Name = "_xrgaLogo";
			this._xrgaLogo.TabStop = false;
			this._xrgaLogo.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			// 
			// _lblDeltaE
			// 
			resources.ApplyResources(this._lblDeltaE, "_lblDeltaE");
			this._lblDeltaE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._lblDeltaE.BorderColor = System.Drawing.Color.Red;
			this._lblDeltaE.CausesValidation = false;
			this._lblDeltaE.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblDeltaE.Name = "_lblDeltaE";
			this._lblDeltaE.PaintBorder = false;
			this._lblDeltaE.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblDeltaE.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblDeltaE.AlraLioFontType = AlraLio.UI.EFontType.Light;
			// 
			// _lblb
			// 
			resources.ApplyResources(this._lblb, "_lblb");
			this._lblb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._lblb.BorderColor = System.Drawing.Color.Red;
			this._lblb.CausesValidation = false;
			this._lblb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblb.Name = "_lblb";
			this._lblb.PaintBorder = false;
			this._lblb.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblb.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblb.AlraLioFontType = AlraLio.UI.EFontType.Light;
			// 
			// _lbla
			// 
			resources.ApplyResources(this._lbla, "_lbla");
			this._lbla.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this._lbla.BorderColor = System.Drawing.Color.Red;
			this._lbla.CausesValidation = false;
			this._lbla.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lbla.Name = "_lbla";
			this._lbla.PaintBorder = false;
			this._lbla.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lbla.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lbla.AlraLioFontType = AlraLio.UI.EFontType.Light;
			// 
			// _lblL
			// 
			resources.ApplyResources(this._lblL, "_lblL");
			this._lblL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._lblL.BorderColor = System.Drawing.Color.Red;
			this._lblL.CausesValidation = false;
			this._lblL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblL.Name = "_lblL";
			this._lblL.PaintBorder = false;
			this._lblL.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblL.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblL.AlraLioFontType = AlraLio.UI.EFontType.Light;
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
			this._tartola.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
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
			this._tartolb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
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
			this._tartolL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._tartolL.BackGroundImageSelected = null;
			this._tartolL.BackGroundImageUnSelected = null;
			this._tartolL.ControlEditable = false;
			this._tartolL.ControlVisible = false;
			this._tartolL.Name = "_tartolL";
			this._tartolL.Selected = false;
			this._tartolL.TargetModified += new System.Action<double>(this.OnTargetLChanged);
			// 
			// _tartolDensity
			// 
			resources.ApplyResources(this._tartolDensity, "_tartolDensity");
			this._tartolDensity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this._tartolDensity.BackGroundImageSelected = null;
			this._tartolDensity.BackGroundImageUnSelected = null;
			this._tartolDensity.Name = "_tartolDensity";
			this._tartolDensity.Selected = false;
			this._tartolDensity.TargetModified += new System.Action<double>(this.OnDensity1TargetChanged);
			this._tartolDensity.ActionToleranceModified += new System.Action<double>(this.OnDensity1ActionChanged);
			this._tartolDensity.ControlToleranceModified += new System.Action<double>(this.OnDensity1ControlChanged);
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
			// _lblDensity
			// 
			resources.ApplyResources(this._lblDensity, "_lblDensity");
			this._lblDensity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this._lblDensity.BorderColor = System.Drawing.Color.Red;
			this._lblDensity.CausesValidation = false;
			this._lblDensity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblDensity.Name = "_lblDensity";
			this._lblDensity.PaintBorder = false;
			this._lblDensity.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblDensity.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblDensity.AlraLioFontType = AlraLio.UI.EFontType.Light;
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
			this._lblTolerances.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblTolerances.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblTolerances.AlraLioFontType = AlraLio.UI.EFontType.Light;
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
			this._lblTargets.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblTargets.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblTargets.AlraLioFontType = AlraLio.UI.EFontType.Light;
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
			this._lblTargetType.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
			this._lblTargetType.AlraLioFontType = AlraLio.UI.EFontType.Light;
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
			// _tartolDensity2
			// 
			resources.ApplyResources(this._tartolDensity2, "_tartolDensity2");
			this._tartolDensity2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this._tartolDensity2.BackGroundImageSelected = null;
			this._tartolDensity2.BackGroundImageUnSelected = null;
			this._tartolDensity2.Name = "_tartolDensity2";
			this._tartolDensity2.Selected = false;
			this._tartolDensity2.TargetModified += new System.Action<double>(this.OnDensity2TargetChanged);
			this._tartolDensity2.ActionToleranceModified += new System.Action<double>(this.OnDensity2ActionChanged);
			this._tartolDensity2.ControlToleranceModified += new System.Action<double>(this.OnDensity2ControlChanged);
			// 
			// _lblDensity2
			// 
			resources.ApplyResources(this._lblDensity2, "_lblDensity2");
			this._lblDensity2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._lblDensity2.BorderColor = System.Drawing.Color.Red;
			this._lblDensity2.CausesValidation = false;
			this._lblDensity2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblDensity2.Name = "_lblDensity2";
			this._lblDensity2.PaintBorder = false;
			this._lblDensity2.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblDensity2.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblDensity2.AlraLioFontType = AlraLio.UI.EFontType.Light;
			// 
			// _tartolDensity3
			// 
			resources.ApplyResources(this._tartolDensity3, "_tartolDensity3");
			this._tartolDensity3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this._tartolDensity3.BackGroundImageSelected = null;
			this._tartolDensity3.BackGroundImageUnSelected = null;
			this._tartolDensity3.Name = "_tartolDensity3";
			this._tartolDensity3.Selected = false;
			this._tartolDensity3.TargetModified += new System.Action<double>(this.OnDensity3TargetChanged);
			this._tartolDensity3.ActionToleranceModified += new System.Action<double>(this.OnDensity3ActionChanged);
			this._tartolDensity3.ControlToleranceModified += new System.Action<double>(this.OnDensity3ControlChanged);
			// 
			// _lblDensity3
			// 
			resources.ApplyResources(this._lblDensity3, "_lblDensity3");
			this._lblDensity3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this._lblDensity3.BorderColor = System.Drawing.Color.Red;
			this._lblDensity3.CausesValidation = false;
			this._lblDensity3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblDensity3.Name = "_lblDensity3";
			this._lblDensity3.PaintBorder = false;
			this._lblDensity3.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblDensity3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblDensity3.AlraLioFontType = AlraLio.UI.EFontType.Light;
			// 
			// _pnlG7Header
			// 
			resources.ApplyResources(this._pnlG7Header, "_pnlG7Header");
			this._pnlG7Header.BackColor = System.Drawing.Color.White;
			this._pnlG7Header.BackGroundImageSelected = null;
			this._pnlG7Header.BackGroundImageUnSelected = null;
			this._pnlG7Header.Name = "_pnlG7Header";
			this._pnlG7Header.Selected = false;
			// 
			// _lblNeutralDensity
			// 
			resources.ApplyResources(this._lblNeutralDensity, "_lblNeutralDensity");
			this._lblNeutralDensity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._lblNeutralDensity.BorderColor = System.Drawing.Color.Red;
			this._lblNeutralDensity.CausesValidation = false;
			this._lblNeutralDensity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblNeutralDensity.Name = "_lblNeutralDensity";
			this._lblNeutralDensity.PaintBorder = false;
			this._lblNeutralDensity.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblNeutralDensity.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblNeutralDensity.AlraLioFontType = AlraLio.UI.EFontType.Light;
			// 
			// _lblG7
			// 
			resources.ApplyResources(this._lblG7, "_lblG7");
			this._lblG7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._lblG7.BorderColor = System.Drawing.Color.Red;
			this._lblG7.CausesValidation = false;
			this._lblG7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblG7.Name = "_lblG7";
			this._lblG7.PaintBorder = false;
			this._lblG7.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblG7.AlraLioFontType = AlraLio.UI.EFontType.Light;
			// 
			// _pnlG7TarTols
			// 
			resources.ApplyResources(this._pnlG7TarTols, "_pnlG7TarTols");
			this._pnlG7TarTols.BackColor = System.Drawing.Color.White;
			this._pnlG7TarTols.BackGroundImageSelected = null;
			this._pnlG7TarTols.BackGroundImageUnSelected = null;
			this._pnlG7TarTols.Name = "_pnlG7TarTols";
			this._pnlG7TarTols.Selected = false;
			this._pnlG7TarTols.StartOddColor = false;
			// 
			// _tartolNeutralDensity
			// 
			resources.ApplyResources(this._tartolNeutralDensity, "_tartolNeutralDensity");
			this._tartolNeutralDensity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this._tartolNeutralDensity.BackGroundImageSelected = null;
			this._tartolNeutralDensity.BackGroundImageUnSelected = null;
			this._tartolNeutralDensity.Name = "_tartolNeutralDensity";
			this._tartolNeutralDensity.Selected = false;
			this._tartolNeutralDensity.TargetModified += new System.Action<double>(this.OnNeutralDensityTargetChanged);
			this._tartolNeutralDensity.ActionToleranceModified += new System.Action<double>(this.OnNeutralDensityActionChanged);
			this._tartolNeutralDensity.ControlToleranceModified += new System.Action<double>(this.OnNeutralDensityControlChanged);
			// 
			// _tartolDeltaEab
			// 
			resources.ApplyResources(this._tartolDeltaEab, "_tartolDeltaEab");
			this._tartolDeltaEab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._tartolDeltaEab.BackGroundImageSelected = null;
			this._tartolDeltaEab.BackGroundImageUnSelected = null;
			this._tartolDeltaEab.Name = "_tartolDeltaEab";
			this._tartolDeltaEab.Selected = false;
			this._tartolDeltaEab.TargetVisible = false;
			this._tartolDeltaEab.ActionToleranceModified += new System.Action<double>(this.OnDeltaEabActionChanged);
			this._tartolDeltaEab.ControlToleranceModified += new System.Action<double>(this.OnDeltaEabControlChanged);
			// 
			// _lblDeltaEab
			// 
			resources.ApplyResources(this._lblDeltaEab, "_lblDeltaEab");
			this._lblDeltaEab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
			this._lblDeltaEab.BorderColor = System.Drawing.Color.Red;
			this._lblDeltaEab.CausesValidation = false;
			this._lblDeltaEab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblDeltaEab.Name = "_lblDeltaEab";
			this._lblDeltaEab.PaintBorder = false;
			this._lblDeltaEab.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblDeltaEab.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblDeltaEab.AlraLioFontType = AlraLio.UI.EFontType.Light;
			// 
			// _pnlG7Background
			// 
			resources.ApplyResources(this._pnlG7Background, "_pnlG7Background");
			this._pnlG7Background.BackColor = System.Drawing.Color.White;
			this._pnlG7Background.BackGroundImageSelected = null;
			this._pnlG7Background.BackGroundImageUnSelected = null;
			this._pnlG7Background.Name = "_pnlG7Background";
			this._pnlG7Background.Selected = false;
			// 
			// PnlGrayBalanceTarTolEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this._lblDeltaEab);
			this.Controls.Add(this._tartolDeltaEab);
			this.Controls.Add(this._tartolNeutralDensity);
			this.Controls.Add(this._pnlG7TarTols);
			this.Controls.Add(this._lblG7);
			this.Controls.Add(this._lblNeutralDensity);
			this.Controls.Add(this._pnlG7Header);
			this.Controls.Add(this._tartolDensity3);
			this.Controls.Add(this._lblDensity3);
			this.Controls.Add(this._tartolDensity2);
			this.Controls.Add(this._lblDensity2);
			this.Controls.Add(this._tartolRange);
			this.Controls.Add(this._lblRange);
			this.Controls.Add(this._lblColor);
			this.Controls.Add(this._xrgaLogo);
			this.Controls.Add(this._lblDeltaE);
			this.Controls.Add(this._lblb);
			this.Controls.Add(this._lbla);
			this.Controls.Add(this._lblL);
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
			this.Controls.Add(this._pnlG7Background);
			this.Controls.Add(this._pnlLowerRight);
			this.Controls.Add(this._pnlTargets);
			this.Name = "PnlGrayBalanceTarTolEditor";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this._xrgaLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Child controls created in InitializeComponent. Reload and the public methods change
		/// their Visible, editable and data values.
		/// </summary>
		private AlraLio.UI.TigerStudio.TarTolWidget _tartolRange;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblRange;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblColor;
		/// <summary>
		/// Its visibility is set in SetTargetOverprint from the target's calibration space type.
		/// </summary>
		private AlraLio.UI.XRGALogo _xrgaLogo;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblDeltaE;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblb;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lbla;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblL;
		private AlraLio.UI.Scalable.Control.ScalablePanel _pnlLowerRight;
		private AlraLio.UI.TigerStudio.GrayPanel _pnlColorPanel;
		/// <summary>
		/// Shows the a target together with the shared DeltaE action and control tolerances.
		/// </summary>
		private AlraLio.UI.TigerStudio.TarTolWidget _tartola;
		private AlraLio.UI.TigerStudio.TarTolWidget _tartolb;
		private AlraLio.UI.TigerStudio.TarTolWidget _tartolL;
		private AlraLio.UI.TigerStudio.TarTolWidget _tartolDensity;
		private AlraLio.UI.TigerStudio.ZebraPanel _pnlTints;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblDensity;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblTolerances;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblTargets;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblTargetType;
		private AlraLio.UI.TigerStudio.ZebraPanel _pnlTarTols;
		private AlraLio.UI.TigerStudio.ZebraPanel _pnlTargetTitles;
		private AlraLio.UI.Scalable.Control.ScalablePanel _pnlTargets;
		private AlraLio.UI.TigerStudio.TarTolWidget _tartolDensity2;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblDensity2;
		private AlraLio.UI.TigerStudio.TarTolWidget _tartolDensity3;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblDensity3;
		private AlraLio.UI.TigerStudio.GrayPanel _pnlG7Header;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblNeutralDensity;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblG7;
		private AlraLio.UI.TigerStudio.ZebraPanel _pnlG7TarTols;
		/// <summary>
		/// Neutral density row of the G7 section; all three of its parts are editable through
		/// handlers.
		/// </summary>
		private AlraLio.UI.TigerStudio.TarTolWidget _tartolNeutralDensity;
		/// <summary>
		/// DeltaEab row of the G7 section; it carries tolerances only.
		/// </summary>
		private AlraLio.UI.TigerStudio.TarTolWidget _tartolDeltaEab;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblDeltaEab;
		private AlraLio.UI.Scalable.Control.ScalablePanel _pnlG7Background;
	}
}
