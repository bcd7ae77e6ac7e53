/*
 * Shows and edits the targets and tolerances of a three-color overprint for one measurement
 * condition, along with the density filter it uses. SetTargetOverprint stores the target and the
 * condition, then calls Reload. Reload fills each TarTolWidget, hides the rows the target has no
 * data for, drops the Spot filter when reflectance data is missing, and selects the current
 * density response. Editing a widget raises one of the On...Changed handlers, which writes the
 * value back through the matching getter on the stored target. SetEditableTarTols,
 * SetDensityVisibleControls and SetFilterEditable control what can be seen or edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.Utility;

namespace ATSIICore.UI.Targets
{
	public class Pnl3ColorOverprintTarTolEditor : ScalablePanel
	{
		/// <summary>
		/// Stays null until SetTargetOverprint runs. Reload returns early while it is null, but the
		/// edit handlers dereference it without a check.
		/// </summary>
		private Target3ColorOverprint _targetInk;
		private DeviceMeasurementCondition _measurementCondition;
		/// <summary>
		/// Defaults to false, so clicks on the filter list change nothing until
		/// SetFilterEditable(true) is called.
		/// </summary>
		private bool _isFilterEditable;

		/// <summary>
		/// Pairs each filter list item with its density response. OnDensityFilterChanged looks up
		/// the clicked item here, and Reload may remove the Spot entry from both this map and the
		/// list.
		/// </summary>
		private readonly IDictionary<ListBoxItem, EDensityResponse> _densityResponses =
			new Dictionary<ListBoxItem, EDensityResponse>();

		private IContainer components;
		private TarTolWidget _tartolHueError;
		private TarTolWidget _tartolGrayness;
		private ScalableLabel _lblHueError;
		private ScalableLabel _lblGrayness;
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

		public Pnl3ColorOverprintTarTolEditor()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because it fills _lstFilterTypes, which
			// InitializeComponent creates.
			InitFilterTypes();
		}

		public void SetTargetOverprint(Target3ColorOverprint targetInk,
			DeviceMeasurementCondition measurementCondition)
		{
			this.ExecuteOnCreateThread(() =>
			{
				_targetInk = targetInk;
				_measurementCondition = measurementCondition;
				// The logo is visible only when the target color's calibration space is Cxf3Data.
				_xrgaLogo.Visible = targetInk.TargetColor.GetCalibrationSpaceType() == ECalSpaceType.Cxf3Data;
				Reload();
			});
		}

		/// <summary>
		/// Reload reads this flag too, so rows for L, a and b stay hidden on every later reload.
		/// </summary>
		private bool _isDensityOnly;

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
			});
		}

		public void SetFilterEditable(bool isFilterEditable)
		{
			// Takes effect on the next filter click; it neither triggers a reload nor goes through
			// ExecuteOnCreateThread.
			_isFilterEditable = isFilterEditable;
		}

		/// <summary>
		/// A widget field becomes editable only when its attribute type appears in the matching
		/// list: target, action tolerance or control tolerance.
		/// </summary>
		public void SetEditableTarTols(List<EAttributeType> editableTargetTypes,
			List<EAttributeType> editableActionToleranceTypes,
			List<EAttributeType> editableControlToleranceTypes)
		{
			this.ExecuteOnCreateThread(() =>
			{
				SetLABEditable(editableTargetTypes);
				SetDeltaEEditable(editableActionToleranceTypes, editableControlToleranceTypes);
				SetDensityEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
				SetHueErrorEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
				SetGraynessEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
			});
		}

		private void SetLABEditable(ICollection<EAttributeType> editableTargetTypes)
		{
			// The target, action and control fields of L all follow whether ATTRIBUTE_L is in the
			// target list, and b works the same way. Only the target field of a is set here; its
			// tolerance fields are set in SetDeltaEEditable, because that widget shows the delta E
			// tolerances.
			_tartolL.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);
			_tartolL.ActionEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);
			_tartolL.ControlEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_L);
			_tartola.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_A);
			_tartolb.TargetEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
			_tartolb.ActionEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
			_tartolb.ControlEditable = editableTargetTypes.Contains(EAttributeType.ATTRIBUTE_B);
		}

		private void SetDeltaEEditable(ICollection<EAttributeType> actionToleranceTypes,
			ICollection<EAttributeType> controlToleranceTypes)
		{
			// Any one of the four delta E variants in a list is enough to unlock the matching
			// tolerance field on the a widget.
			_tartola.ActionEditable = ContainsDeltaEAttributeType(actionToleranceTypes);
			_tartola.ControlEditable = ContainsDeltaEAttributeType(controlToleranceTypes);
		}

		private void SetDensityEditable(ICollection<EAttributeType> editableTargetTypes,
			ICollection<EAttributeType> editableActionToleranceTypes,
			ICollection<EAttributeType> editableControlToleranceTypes)
		{
			SetPnlTarTolDataWidgetEditable(_tartolDensity, EAttributeType.ATTRIBUTE_DENSITY, editableTargetTypes,
				editableActionToleranceTypes, editableControlToleranceTypes);
		}

		private void SetHueErrorEditable(ICollection<EAttributeType> editableTargetTypes,
			ICollection<EAttributeType> editableActionToleranceTypes,
			ICollection<EAttributeType> editableControlToleranceTypes)
		{
			SetPnlTarTolDataWidgetEditable(_tartolHueError, EAttributeType.ATTRIBUTE_HUE_ERROR, editableTargetTypes,
				editableActionToleranceTypes, editableControlToleranceTypes);
		}

		private void SetGraynessEditable(ICollection<EAttributeType> editableTargetTypes,
			ICollection<EAttributeType> editableActionToleranceTypes,
			ICollection<EAttributeType> editableControlToleranceTypes)
		{
			SetPnlTarTolDataWidgetEditable(_tartolGrayness, EAttributeType.ATTRIBUTE_GRAYNESS, editableTargetTypes,
				editableActionToleranceTypes, editableControlToleranceTypes);
		}

		/// <summary>
		/// For example, if ATTRIBUTE_DENSITY is only in the target list, the density target is
		/// editable, but its action and control fields are not.
		/// </summary>
		private static void SetPnlTarTolDataWidgetEditable(TarTolWidget tarTolWidget, EAttributeType attributeType,
			ICollection<EAttributeType> editableTargetTypes,
			ICollection<EAttributeType> editableActionToleranceTypes,
			ICollection<EAttributeType> editableControlToleranceTypes)
		{
			tarTolWidget.TargetEditable = editableTargetTypes.Contains(attributeType);
			tarTolWidget.ActionEditable = editableActionToleranceTypes.Contains(attributeType);
			tarTolWidget.ControlEditable = editableControlToleranceTypes.Contains(attributeType);
		}

		private static bool ContainsDeltaEAttributeType(ICollection<EAttributeType> editableToleranceTypes)
		{
			return editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE2000) ||
					editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE94) ||
					editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CMC) ||
					editableToleranceTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_LAB);
		}

		/// <summary>
		/// Items are listed in the order Visual, Cyan, Magenta, Yellow, then Spot. The 38 px item
		/// height is set only when Spot is added, making five items.
		/// </summary>
		private void InitFilterTypes()
		{
			_densityResponses.Add(new ListBoxItem("Visual"), EDensityResponse.Visual);
			_densityResponses.Add(new ListBoxItem("Cyan"), EDensityResponse.Cyan);
			_densityResponses.Add(new ListBoxItem("Magenta"), EDensityResponse.Magenta);
			_densityResponses.Add(new ListBoxItem("Yellow"), EDensityResponse.Yellow);
			if (!ApplicationOptions.IsDensityOnly())
			{
				_densityResponses.Add(new ListBoxItem("Spot"), EDensityResponse.Spot);
				_lstFilterTypes.ListBoxItemHeightPx = 38;
			}

			_lstFilterTypes.AddItems(_densityResponses.Keys);
		}

		private void Reload()
		{
			if (_targetInk == null) return;

			// Layout stays suspended while rows are shown and hidden, and is resumed once at the
			// end with performLayout.
			SuspendLayout();

			TarTolData tarTolData;
			// Density, grayness and hue error each get a row only if the target has that
			// target/tolerance for the current condition; otherwise the widget is hidden.
			if (_targetInk.HasThreeColorOverprintTarTol(EAttributeType.ATTRIBUTE_DENSITY, _measurementCondition))
			{
				tarTolData = _targetInk.GetThreeColorOverprintDensityTarTol(_measurementCondition);
				_tartolDensity.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
				_tartolDensity.Visible = true;
			}
			else
			{
				_tartolDensity.Visible = false;
			}

			if (_targetInk.HasThreeColorOverprintTarTol(EAttributeType.ATTRIBUTE_GRAYNESS, _measurementCondition))
			{
				tarTolData = _targetInk.GetThreeColorOverprintGraynessTarTol(_measurementCondition);
				_tartolGrayness.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance, tarTolData.Target);
				_tartolGrayness.Visible = true;
			}
			else
			{
				_tartolGrayness.Visible = false;
			}

			if (_targetInk.HasThreeColorOverprintTarTol(EAttributeType.ATTRIBUTE_HUE_ERROR, _measurementCondition))
			{
				tarTolData = _targetInk.GetThreeColorOverprintHueErrorTarTol(_measurementCondition);
				_tartolHueError.SetTarTolData(tarTolData.ActionTolerance, tarTolData.ControlTolerance,
					tarTolData.Target);
				_tartolHueError.Visible = true;
			}
			else
			{
				_tartolHueError.Visible = false;
			}

			if (_targetInk.HasThreeColorOverprintTarTol(EAttributeType.ATTRIBUTE_L, _measurementCondition))
			{
				// L, a and b share one delta E tolerance pair, shown on the a widget. L and b get
				// 0.0 tolerances because their action and control fields are hidden in
				// InitializeComponent.
				var deltaE = _targetInk.GetThreeColorOverprintTarTolDeltaE(_measurementCondition);
				var actionTolerance = deltaE.ActionTolerance;
				var controlTolerance = deltaE.ControlTolerance;

				_tartolL.SetTarTolData(0.0d, 0.0d, _targetInk.GetThreeColorOverprintLTarTol(_measurementCondition).Target);
				_tartola.SetTarTolData(actionTolerance, controlTolerance,
					_targetInk.GetThreeColorOverprintATarTol(_measurementCondition).Target);
				_tartolb.SetTarTolData(0.0d, 0.0d, _targetInk.GetThreeColorOverprintBTarTol(_measurementCondition).Target);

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

			// This branch runs when any of the three colors lacks reflectance data for the
			// condition.
			if (!_targetInk.TargetColor.Color1.ColorDataFor(_measurementCondition).IsReflsAvailable() ||
				!_targetInk.TargetColor.Color2.ColorDataFor(_measurementCondition).IsReflsAvailable() ||
				!_targetInk.TargetColor.Color3.ColorDataFor(_measurementCondition).IsReflsAvailable())
			{
				// Removes Spot from both the list and the map; the break ends the loop right after
				// the map changes. The removal lasts for this panel, so later reloads find nothing
				// to remove but still set the height to 48.
				foreach (var item in _densityResponses)
				{
					if (item.Value == EDensityResponse.Spot)
					{
						_lstFilterTypes.ListBoxItems.Remove(item.Key);
						_densityResponses.Remove(item.Key);
						break;
					}
				}

				_lstFilterTypes.ListBoxItemHeightPx = 48;
			}

			// Spot is never listed in density-only mode, so SetDeterminedDensityResponse replaces
			// a Spot response before it is selected.
			if(_targetInk.TargetColor.DensityResponse == EDensityResponse.Spot && ApplicationOptions.IsDensityOnly())
			{
				_targetInk.TargetColor.SetDeterminedDensityResponse();
			}

			SelectDensityResponse(_targetInk.TargetColor.DensityResponse);

			ResumeLayout(performLayout: true);
		}

		private void SelectDensityResponse(EDensityResponse densityResponse)
		{
			// Selects the item matching the response and clears all the others; if no item
			// matches, nothing is left selected.
			foreach (var item in _densityResponses)
			{
				item.Key.Selected = item.Value == densityResponse;
			}

			_lstFilterTypes.Refresh();
		}

		/// <summary>
		/// Each handler fetches the target/tolerance again for the current condition on every edit,
		/// then assigns the new value to the returned object.
		/// </summary>
		void OnDensityActionChanged(double obj) => _targetInk.GetThreeColorOverprintDensityTarTol(_measurementCondition).ActionTolerance = obj;

		void OnDensityControlChanged(double obj) => _targetInk.GetThreeColorOverprintDensityTarTol(_measurementCondition).ControlTolerance = obj;

		void OnDensityTargetChanged(double obj) => _targetInk.GetThreeColorOverprintDensityTarTol(_measurementCondition).Target = obj;

		void OnGraynessTargetChanged(double obj) => _targetInk.GetThreeColorOverprintGraynessTarTol(_measurementCondition).Target = obj;

		void OnGraynessControlChanged(double obj) => _targetInk.GetThreeColorOverprintGraynessTarTol(_measurementCondition).ControlTolerance = obj;

		void OnGraynessActionChanged(double obj) => _targetInk.GetThreeColorOverprintGraynessTarTol(_measurementCondition).ActionTolerance = obj;

		void OnTargetLChanged(double obj) => _targetInk.GetThreeColorOverprintLTarTol(_measurementCondition).Target = obj;

		void OnTargetAChanged(double obj) => _targetInk.GetThreeColorOverprintATarTol(_measurementCondition).Target = obj;

		void OnTargetBChanged(double obj) => _targetInk.GetThreeColorOverprintBTarTol(_measurementCondition).Target = obj;

		/// <summary>
		/// The a widget raises these two delta E handlers from its action and control fields.
		/// </summary>
		void OnDeltaEControlChanged(double obj) => _targetInk.GetThreeColorOverprintTarTolDeltaE(_measurementCondition).ControlTolerance = obj;

		void OnDeltaEActionChanged(double obj) => _targetInk.GetThreeColorOverprintTarTolDeltaE(_measurementCondition).ActionTolerance = obj;

		private void OnDensityFilterChanged(ListBoxItem obj)
		{
			if (!_isFilterEditable)
				return;

			// Clicked items come from the keys of _densityResponses, so the lookup finds the item
			// unless Reload has already removed it.
			var selectedType = _densityResponses[obj];

			// The new response is stored on the target color first, then the list highlight is
			// updated to match.
			_targetInk.TargetColor.DensityResponse = selectedType;
			SelectDensityResponse(selectedType);
		}

		void OnHueErrorActionChanged(double obj) => _targetInk.GetThreeColorOverprintHueErrorTarTol(_measurementCondition).ActionTolerance = obj;

		void OnHueErrorControlChanged(double obj) => _targetInk.GetThreeColorOverprintHueErrorTarTol(_measurementCondition).ControlTolerance = obj;

		void OnHueErrorTargetChanged(double obj) => _targetInk.GetThreeColorOverprintHueErrorTarTol(_measurementCondition).Target = obj;

		protected override void Dispose(bool disposing)
		{
			// Only components is disposed here; the child controls in Controls are left to
			// base.Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the child controls and applies their layout from resources. It wires each
		/// widget's Modified events to the handlers above and the filter list's click to
		/// OnDensityFilterChanged. The L and b widgets get only TargetModified, and their action
		/// and control fields are hidden.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(Pnl3ColorOverprintTarTolEditor));
			_tartolHueError = new TarTolWidget();
			_tartolGrayness = new TarTolWidget();
			_lblHueError = new ScalableLabel();
			_lblGrayness = new ScalableLabel();
			_lblColor = new ScalableLabel();
			_xrgaLogo = new XRGALogo();
			_lblDeltaE = new ScalableLabel();
			_lblb = new ScalableLabel();
			_lbla = new ScalableLabel();
			_lblL = new ScalableLabel();
			_lstFilterTypes = new ScalableListControl();
			_lblFilter = new ScalableLabel();
			_pnlFilter = new LightGrayPanel();
			_pnlLowerRight = new ScalablePanel();
			_pnlColorPanel = new GrayPanel();
			_tartola = new TarTolWidget();
			_tartolb = new TarTolWidget();
			_tartolL = new TarTolWidget();
			_tartolDensity = new TarTolWidget();
			_pnlTints = new ZebraPanel();
			_lblDensity = new ScalableLabel();
			_lblTolerances = new ScalableLabel();
			_lblTargets = new ScalableLabel();
			_lblTargetType = new ScalableLabel();
			_pnlTarTols = new ZebraPanel();
			_pnlTargetTitles = new ZebraPanel();
			_pnlTargets = new ScalablePanel();
			((ISupportInitialize)_xrgaLogo).BeginInit();
			SuspendLayout();
			//
			// _tartolHueError
			//
			resources.ApplyResources(_tartolHueError, "_tartolHueError");
			_tartolHueError.BackColor = Color.FromArgb(242, 242, 242);
			_tartolHueError.BackGroundImageSelected = null;
			_tartolHueError.BackGroundImageUnSelected = null;
			_tartolHueError.Name = "_tartolHueError";
			_tartolHueError.Selected = false;
			_tartolHueError.TargetModified += new Action<double>(OnHueErrorTargetChanged);
			_tartolHueError.ActionToleranceModified += new Action<double>(OnHueErrorActionChanged);
			_tartolHueError.ControlToleranceModified += new Action<double>(OnHueErrorControlChanged);
			//
			// _tartolGrayness
			//
			resources.ApplyResources(_tartolGrayness, "_tartolGrayness");
			_tartolGrayness.BackColor = Color.FromArgb(230, 230, 230);
			_tartolGrayness.BackGroundImageSelected = null;
			_tartolGrayness.BackGroundImageUnSelected = null;
			_tartolGrayness.Name = "_tartolGrayness";
			_tartolGrayness.Selected = false;
			_tartolGrayness.TargetModified += new Action<double>(OnGraynessTargetChanged);
			_tartolGrayness.ActionToleranceModified += new Action<double>(OnGraynessActionChanged);
			_tartolGrayness.ControlToleranceModified += new Action<double>(OnGraynessControlChanged);
			//
			// _lblHueError
			//
			resources.ApplyResources(_lblHueError, "_lblHueError");
			_lblHueError.BackColor = Color.FromArgb(242, 242, 242);
			_lblHueError.BorderColor = Color.Red;
			_lblHueError.CausesValidation = false;
			_lblHueError.ForeColor = Color.FromArgb(91, 91, 91);
			_lblHueError.Name = "_lblHueError";
			_lblHueError.PaintBorder = false;
			_lblHueError.AlraLioFontSize = EFontSize.Small;
			_lblHueError.AlraLioFontStyle = EFontStyle.Bold;
			_lblHueError.AlraLioFontType = EFontType.Regular;
			//
			// _lblGrayness
			//
			resources.ApplyResources(_lblGrayness, "_lblGrayness");
			_lblGrayness.BackColor = Color.FromArgb(230, 230, 230);
			_lblGrayness.BorderColor = Color.Red;
			_lblGrayness.CausesValidation = false;
			_lblGrayness.ForeColor = Color.FromArgb(91, 91, 91);
			_lblGrayness.Name = "_lblGrayness";
			_lblGrayness.PaintBorder = false;
			_lblGrayness.AlraLioFontSize = EFontSize.Small;
			_lblGrayness.AlraLioFontStyle = EFontStyle.Bold;
			_lblGrayness.AlraLioFontType = EFontType.Regular;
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
			_lblColor.AlraLioFontSize = EFontSize.Small;
			_lblColor.AlraLioFontStyle = EFontStyle.Bold;
			_lblColor.AlraLioFontType = EFontType.Regular;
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
			_lblDeltaE.AlraLioFontSize = EFontSize.Small;
			_lblDeltaE.AlraLioFontStyle = EFontStyle.Bold;
			_lblDeltaE.AlraLioFontType = EFontType.Regular;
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
			_lblb.AlraLioFontSize = EFontSize.Small;
			_lblb.AlraLioFontStyle = EFontStyle.Bold;
			_lblb.AlraLioFontType = EFontType.Regular;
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
			_lbla.AlraLioFontSize = EFontSize.Small;
			_lbla.AlraLioFontStyle = EFontStyle.Bold;
			_lbla.AlraLioFontType = EFontType.Regular;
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
			_lblL.AlraLioFontSize = EFontSize.Small;
			_lblL.AlraLioFontStyle = EFontStyle.Bold;
			_lblL.AlraLioFontType = EFontType.Regular;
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
			_lblFilter.AlraLioFontSize = EFontSize.Large;
			_lblFilter.AlraLioFontType = EFontType.Regular;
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
			// _lblDensity
			//
			resources.ApplyResources(_lblDensity, "_lblDensity");
			_lblDensity.BackColor = Color.FromArgb(242, 242, 242);
			_lblDensity.BorderColor = Color.Red;
			_lblDensity.CausesValidation = false;
			_lblDensity.ForeColor = Color.FromArgb(91, 91, 91);
			_lblDensity.Name = "_lblDensity";
			_lblDensity.PaintBorder = false;
			_lblDensity.AlraLioFontSize = EFontSize.Small;
			_lblDensity.AlraLioFontStyle = EFontStyle.Bold;
			_lblDensity.AlraLioFontType = EFontType.Regular;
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
			_lblTolerances.AlraLioFontSize = EFontSize.Small;
			_lblTolerances.AlraLioFontStyle = EFontStyle.Bold;
			_lblTolerances.AlraLioFontType = EFontType.Regular;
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
			_lblTargets.AlraLioFontSize = EFontSize.Small;
			_lblTargets.AlraLioFontStyle = EFontStyle.Bold;
			_lblTargets.AlraLioFontType = EFontType.Regular;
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
			_lblTargetType.AlraLioFontSize = EFontSize.Large;
			_lblTargetType.AlraLioFontType = EFontType.Regular;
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
			// _pnlTargets
			//
			resources.ApplyResources(_pnlTargets, "_pnlTargets");
			_pnlTargets.BackColor = Color.FromArgb(242, 242, 242);
			_pnlTargets.BackGroundImageSelected = null;
			_pnlTargets.BackGroundImageUnSelected = null;
			_pnlTargets.Name = "_pnlTargets";
			_pnlTargets.Selected = false;
			//
			// Pnl3ColorOverprintTarTolEditor
			//
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.FromArgb(242, 242, 242);
			Controls.Add(_tartolHueError);
			Controls.Add(_tartolGrayness);
			Controls.Add(_lblHueError);
			Controls.Add(_lblGrayness);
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
			Controls.Add(_tartolDensity);
			Controls.Add(_pnlTints);
			Controls.Add(_lblDensity);
			Controls.Add(_lblTolerances);
			Controls.Add(_lblTargets);
			Controls.Add(_lblTargetType);
			Controls.Add(_pnlTarTols);
			Controls.Add(_pnlTargetTitles);
			Controls.Add(_pnlTargets);
			Name = "Pnl3ColorOverprintTarTolEditor";
			resources.ApplyResources(this, "$this");
			((ISupportInitialize)_xrgaLogo).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
