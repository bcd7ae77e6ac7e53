/*
 * Shows a gray-balance target built from three component colors and lets the user pick one of up
 * to three measurement conditions, each with its own target/tolerance sub-editor. SetTargetInk
 * enables only the conditions that are both supported and have data for the first component color,
 * loads each enabled sub-editor and picks a default. It then refreshes swatches, names and which
 * sub-editor is visible. The chosen condition lives in one field, which the click handlers change
 * and ReloadSelectedMeasurementCondition turns into radio states and visibility.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;
using AlraLio.UI.Scalable.Control;
using AlraLio.Utility;

namespace ATSIICore.UI.Targets
{
	public partial class PnlGrayBalanceEditor : ScalablePanel
	{
		private TargetGrayBalance _targetInk;
		/// <summary>
		/// Assigned only when a condition is enabled or clicked, so if no condition qualifies it
		/// keeps the value from an earlier call.
		/// </summary>
		DeviceMeasurementCondition _selectedMeasurementCondition;
		public PnlGrayBalanceEditor()
		{
			InitializeComponent();
		}

		public void SetTargetInk(TargetGrayBalance targetInk, IList<DeviceMeasurementCondition> supportedMeasConditions)
		{
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
			{
				SuspendLayout();

				_targetInk = targetInk;
				
				//DisableAllMeasurementCondition
				_lblColorimetricM0.Enabled = false;
				_rdColorimetricM0.Enabled = false;
				_rdColorimetricM0.Selected = false;
				_lblColorimetricM1.Enabled = false;
				_rdColorimetricM1.Enabled = false;
				_rdColorimetricM1.Selected = false;
				_lblColorimetricM3.Enabled = false;
				_rdColorimetricM3.Enabled = false;
				_rdColorimetricM3.Selected = false;

				// Conditions are tested in the order M0, M0or2, M2, and the first one enabled
				// becomes selected. For example, with only M0or2 and M2 supported and both having
				// data, the M1 radio is selected, the field becomes M0or2, and both the M1 and M3
				// sub-editors are loaded. Only Color1 is checked for data.
				if (supportedMeasConditions.Contains(DeviceMeasurementCondition.MeasurementConditionM0) && targetInk.TargetColor.Color1.HasColorDataFor(DeviceMeasurementCondition.MeasurementConditionM0))
				{
					_lblColorimetricM0.Enabled = true;
					_rdColorimetricM0.Enabled = true;
					_rdColorimetricM0.Selected = true;
					_pnlTarTolEditorM0.SetTargetOverprint(targetInk, DeviceMeasurementCondition.MeasurementConditionM0);
					_selectedMeasurementCondition = DeviceMeasurementCondition.MeasurementConditionM0;
				}
				if (supportedMeasConditions.Contains(DeviceMeasurementCondition.MeasurementConditionM0or2) && targetInk.TargetColor.Color1.HasColorDataFor(DeviceMeasurementCondition.MeasurementConditionM0or2))
				{                    
					_lblColorimetricM1.Enabled = true;
					_rdColorimetricM1.Enabled = true;
					// A later condition takes the selection only if no earlier one already holds
					// it.
					if (!_rdColorimetricM0.Selected)
					{
						_rdColorimetricM1.Selected = true;
						_selectedMeasurementCondition = DeviceMeasurementCondition.MeasurementConditionM0or2;
					}
					_pnlTarTolEditorM1.SetTargetOverprint(targetInk, DeviceMeasurementCondition.MeasurementConditionM0or2);
				}
				if (supportedMeasConditions.Contains(DeviceMeasurementCondition.MeasurementConditionM2) && targetInk.TargetColor.Color1.HasColorDataFor(DeviceMeasurementCondition.MeasurementConditionM2))
				{
					_lblColorimetricM3.Enabled = true;
					_rdColorimetricM3.Enabled = true;
					if (!_rdColorimetricM0.Selected && !_rdColorimetricM1.Selected)
					{
						_rdColorimetricM3.Selected = true;
						_selectedMeasurementCondition = DeviceMeasurementCondition.MeasurementConditionM2;
					}
					_pnlTarTolEditorM3.SetTargetOverprint(targetInk, DeviceMeasurementCondition.MeasurementConditionM2);
				}

				// Must follow the assignment of _targetInk above, since both reload methods read
				// it.
				ReloadInkAndName();
			    // Turns the default chosen above into the single selected radio and the single
			    // visible sub-editor.
			    ReloadSelectedMeasurementCondition();

				ResumeLayout(true);
			});
			
		}

		/// <summary>
		/// Forwards the flag to all three sub-editors, including disabled ones, so a condition
		/// enabled later already has the setting.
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

		public void SetG7VisibleControls(bool showG7)
		{
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
			{
				_pnlTarTolEditorM0.SetG7VisibleControls(showG7);
				_pnlTarTolEditorM1.SetG7VisibleControls(showG7);
				_pnlTarTolEditorM3.SetG7VisibleControls(showG7);

			});
		}

		/// <summary>
		/// The same three lists are passed unchanged to every sub-editor.
		/// </summary>
		public void SetEditableTarTols(List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
		{
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, (MethodInvoker)delegate
			{
			    _pnlTarTolEditorM0.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes,
			        editableControlToleranceTypes);
			    _pnlTarTolEditorM1.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes,
			        editableControlToleranceTypes);
			    _pnlTarTolEditorM3.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes,
			        editableControlToleranceTypes);

			});
		}

		private void ReloadInkAndName()
		{
			ReloadColorSwatch();

			_lblName.Text = _targetInk.TargetColor.ColorName;
			_colorName1.Text = _targetInk.TargetColor.Color1.ColorName;
			_colorName2.Text = _targetInk.TargetColor.Color2.ColorName;
			_colorName3.Text = _targetInk.TargetColor.Color3.ColorName;
		}

		/// <summary>
		/// Clears the EmptySwatch flag that the designer sets on every swatch, once a real color is
		/// assigned.
		/// </summary>
		private void ReloadColorSwatch()
		{
			_colorSwatch.Color = _targetInk.TargetColor.GetColor();
			_colorSwatch.EmptySwatch = false;
			_colorSwatch1.Color = _targetInk.TargetColor.Color1.GetColor();
			_colorSwatch1.EmptySwatch = false;
			_colorSwatch2.Color = _targetInk.TargetColor.Color2.GetColor();
			_colorSwatch2.EmptySwatch = false;
			_colorSwatch3.Color = _targetInk.TargetColor.Color3.GetColor();
			_colorSwatch3.EmptySwatch = false;
		}
		/// <summary>
		/// Each case selects exactly one radio and shows exactly one sub-editor. There is no
		/// default branch, so any other value leaves the controls as they are.
		/// </summary>
		private void ReloadSelectedMeasurementCondition()
		{
			switch (_selectedMeasurementCondition)
			{
				case DeviceMeasurementCondition.MeasurementConditionM0:
					_rdColorimetricM0.Selected = true;
					_rdColorimetricM1.Selected = false;
					_rdColorimetricM3.Selected = false;
					_pnlTarTolEditorM0.Visible = true;
					_pnlTarTolEditorM1.Visible = false;
					_pnlTarTolEditorM3.Visible = false;
					break;
				case DeviceMeasurementCondition.MeasurementConditionM2:
					_rdColorimetricM0.Selected = false;
					_rdColorimetricM1.Selected = false;
					_rdColorimetricM3.Selected = true;
					_pnlTarTolEditorM0.Visible = false;
					_pnlTarTolEditorM1.Visible = false;
					_pnlTarTolEditorM3.Visible = true;
					break;
				case DeviceMeasurementCondition.MeasurementConditionM0or2:
					_rdColorimetricM0.Selected = false;
					_rdColorimetricM1.Selected = true;
					_rdColorimetricM3.Selected = false;
					_pnlTarTolEditorM0.Visible = false;
					_pnlTarTolEditorM1.Visible = true;
					_pnlTarTolEditorM3.Visible = false;
					break;			
			}
		}

		/// <summary>
		/// Both the M0 label and the M0 radio raise this handler. Suspending layout batches the
		/// visibility changes into one layout pass.
		/// </summary>
		private void OnM0Clicked(object sender, EventArgs e)
		{
			SuspendLayout();
			_selectedMeasurementCondition = DeviceMeasurementCondition.MeasurementConditionM0;
			ReloadSelectedMeasurementCondition();
			ResumeLayout(true);

		}

		/// <summary>
		/// The M1 controls map to the M0or2 condition.
		/// </summary>
		private void OnM1Clicked(object sender, EventArgs e)
		{
			SuspendLayout();
			_selectedMeasurementCondition = DeviceMeasurementCondition.MeasurementConditionM0or2;
			ReloadSelectedMeasurementCondition();
			ResumeLayout(true);
		}

		/// <summary>
		/// The M3 controls map to the M2 condition.
		/// </summary>
		private void OnM3Clicked(object sender, EventArgs e)
		{
			SuspendLayout();
			_selectedMeasurementCondition = DeviceMeasurementCondition.MeasurementConditionM2;
			ReloadSelectedMeasurementCondition();
			ResumeLayout(true);
		}


	}
}
