/*
 * Shows an overprint target as a Windows Forms panel: its combined colour and two component
 * colours, each with a name and swatch, plus one target/tolerance sub-editor for each measurement
 * condition M0, M1 and M3. SetTargetInk enables only the conditions that are both supported and
 * have colour data on the first component. It picks the first such condition in the order M0, M1,
 * M3, then refreshes names, swatches and which sub-editor is visible. Clicking a condition's label
 * or radio button stores that condition and repeats the visibility refresh. The other public
 * setters pass the same settings to all three sub-editors on the control's creating thread.
 */
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AlraLio.UI.Scalable.Control;
using AlraLio.UI;

namespace ATSIICore.UI.Targets
{
	public class PnlOverprintEditor : ScalablePanel
	{
		/// <summary>
		/// Set only by SetTargetInk; ReloadInkAndName reads it, so the name and swatch refresh must
		/// not run before a target has been given.
		/// </summary>
		private TargetOverprint _targetInk;
		/// <summary>
		/// Decides which radio button is selected and which sub-editor is shown. If SetTargetInk
		/// finds no usable condition, it leaves this value as it was before the call.
		/// </summary>
		private DeviceMeasurementCondition _selectedMeasurementCondition;

		private System.ComponentModel.IContainer components;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorimetricM3;
        private AlraLio.UI.TigerStudio.Buttons.BtnRadio _rdColorimetricM3;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorimetricM1;
        private AlraLio.UI.TigerStudio.Buttons.BtnRadio _rdColorimetricM1;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorimetricM0;
        private AlraLio.UI.TigerStudio.Buttons.BtnRadio _rdColorimetricM0;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblName;
        private AlraLio.UI.TigerStudio.ColorSwatch _colorSwatch;
        private AlraLio.UI.Scalable.Control.ScalableLabel _colorName1;
        private AlraLio.UI.TigerStudio.ColorSwatch _colorSwatch1;
        private AlraLio.UI.Scalable.Control.ScalableLabel _colorName2;
        private AlraLio.UI.TigerStudio.ColorSwatch _colorSwatch2;
        /// <summary>
        /// One sub-editor per condition; ReloadSelectedMeasurementCondition keeps exactly one of
        /// them visible for the three known conditions.
        /// </summary>
        private PnlOverprintTarTolEditor _pnlTarTolEditorM0;
        private PnlOverprintTarTolEditor _pnlTarTolEditorM1;
        private PnlOverprintTarTolEditor _pnlTarTolEditorM3;

		public PnlOverprintEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Every condition is first disabled and deselected, then re-enabled if it passes both
		/// checks. The radio states left by earlier checks decide the default selection. Example:
		/// supported = {M1, M3} with data for both gives M0 disabled, M1 enabled and selected, M3
		/// enabled but not selected, and only the M1 sub-editor visible. Only Color1 is tested for
		/// colour data.
		/// </summary>
		public void SetTargetInk( TargetOverprint targetInk, IList<DeviceMeasurementCondition> supportedMeasConditions )
		{
            AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() =>
            {
                SuspendLayout();
                _targetInk = targetInk;
                _lblColorimetricM0.Enabled = false;
                _rdColorimetricM0.Enabled = false;
                _rdColorimetricM0.Selected = false;
                _lblColorimetricM1.Enabled = false;
                _rdColorimetricM1.Enabled = false;
                _rdColorimetricM1.Selected = false;
                _lblColorimetricM3.Enabled = false;
                _rdColorimetricM3.Enabled = false;
                _rdColorimetricM3.Selected = false;

                // M0 is checked first and, when it qualifies, always becomes the selection.
                if (supportedMeasConditions.Contains(DeviceMeasurementCondition.M0) &&
                        targetInk.TargetColor.Color1.HasColorDataFor(DeviceMeasurementCondition.M0))
                {
                    _lblColorimetricM0.Enabled = true;
                    _rdColorimetricM0.Enabled = true;
                    _rdColorimetricM0.Selected = true;
                    _pnlTarTolEditorM0.SetTargetOverprint(targetInk, DeviceMeasurementCondition.M0);
                    _selectedMeasurementCondition = DeviceMeasurementCondition.M0;
                }

                if (supportedMeasConditions.Contains(DeviceMeasurementCondition.M1) &&
                        targetInk.TargetColor.Color1.HasColorDataFor(DeviceMeasurementCondition.M1))
                {
                    _lblColorimetricM1.Enabled = true;
                    _rdColorimetricM1.Enabled = true;
                    // Relies on the reset above: M0's radio is selected here only if M0 qualified
                    // in this call.
                    if (!_rdColorimetricM0.Selected)
                    {
                        _rdColorimetricM1.Selected = true;
                        _selectedMeasurementCondition = DeviceMeasurementCondition.M1;
                    }
                    // Each enabled sub-editor receives the target even when it is not selected, so
                    // switching conditions later shows filled-in values.
                    _pnlTarTolEditorM1.SetTargetOverprint(targetInk, DeviceMeasurementCondition.M1);
                }

                if (supportedMeasConditions.Contains(DeviceMeasurementCondition.M3) &&
                        targetInk.TargetColor.Color1.HasColorDataFor(DeviceMeasurementCondition.M3))
                {
                    _lblColorimetricM3.Enabled = true;
                    _rdColorimetricM3.Enabled = true;
                    // M3 becomes the default only when neither earlier condition claimed the
                    // selection.
                    if (!_rdColorimetricM0.Selected && !_rdColorimetricM1.Selected)
                    {
                        _rdColorimetricM3.Selected = true;
                        _selectedMeasurementCondition = DeviceMeasurementCondition.M3;
                    }
                    _pnlTarTolEditorM3.SetTargetOverprint(targetInk, DeviceMeasurementCondition.M3);
                }

                // Runs after _targetInk and the selection are assigned, because both reload
                // methods read those fields.
                ReloadInkAndName();
                ReloadSelectedMeasurementCondition();
                ResumeLayout();
            }));
		}

        /// <summary>
        /// Applied to all three sub-editors, including disabled or hidden ones, so a sub-editor
        /// already has the setting when it is shown later.
        /// </summary>
        public void SetDensityVisibleControls(bool isDensityOnly)
        {
            AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() =>
            {
                _pnlTarTolEditorM0.SetDensityVisibleControls(isDensityOnly);
                _pnlTarTolEditorM1.SetDensityVisibleControls(isDensityOnly);
                _pnlTarTolEditorM3.SetDensityVisibleControls(isDensityOnly);
            }));
        }

        public void SetFilterEditable(bool isFilterEditable)
        {
            AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() =>
            {
                _pnlTarTolEditorM0.SetFilterEditable(isFilterEditable);
                _pnlTarTolEditorM1.SetFilterEditable(isFilterEditable);
                _pnlTarTolEditorM3.SetFilterEditable(isFilterEditable);
            }));
        }

        /// <summary>
        /// The same list instances are passed to each sub-editor; changing a list after this call
        /// affects whatever the sub-editors keep of it.
        /// </summary>
        public void SetEditableTarTols(List<EAttributeType> editableTargetTypes,
            List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
        {
            AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() =>
            {
                _pnlTarTolEditorM0.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes,
                    editableControlToleranceTypes);
                _pnlTarTolEditorM1.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes,
                    editableControlToleranceTypes);
                _pnlTarTolEditorM3.SetEditableTarTols(editableTargetTypes, editableActionToleranceTypes,
                    editableControlToleranceTypes);
            }));
        }

		#region PrivateMethods
		/// <summary>
		/// Copies the overall name and both component names from the current target into the
		/// labels.
		/// </summary>
		private void ReloadInkAndName()
		{
			this.ReloadColorSwatch();
			_lblName.Text = _targetInk.TargetColor.ColorName;
			_colorName1.Text = _targetInk.TargetColor.Color1.ColorName;
			_colorName2.Text = _targetInk.TargetColor.Color2.ColorName;
		}
		private void ReloadColorSwatch()
		{
			// Color Swatch
			_colorSwatch.Color = _targetInk.TargetColor.GetColor();
			// The designer starts swatches as empty; clearing the flag makes the assigned colour
			// display.
			_colorSwatch.EmptySwatch = false;

			_colorSwatch1.Color = _targetInk.TargetColor.Color1.GetColor();
			_colorSwatch1.EmptySwatch = false;

			_colorSwatch2.Color = _targetInk.TargetColor.Color2.GetColor();
			_colorSwatch2.EmptySwatch = false;
		}
		/// <summary>
		/// Forces the radio buttons and sub-editor visibility to match the stored condition. A
		/// value other than M0, M1 or M3 changes nothing.
		/// </summary>
		private void ReloadSelectedMeasurementCondition()
		{
			// Then switch the radiobuttons based on the selected condition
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

		#endregion PrivateMethods

		#region Event Handling
		/// <summary>
		/// The label and the radio button of each condition are both wired to the same handler in
		/// InitializeComponent. Layout is suspended while three controls change visibility.
		/// </summary>
		private void OnM0Clicked(object sender, EventArgs e)
		{
			SuspendLayout();
			_selectedMeasurementCondition = DeviceMeasurementCondition.M0;
			ReloadSelectedMeasurementCondition();
			ResumeLayout();
		}
		private void OnM1Clicked(object sender, EventArgs e)
		{
			SuspendLayout();
			_selectedMeasurementCondition = DeviceMeasurementCondition.M1;
			ReloadSelectedMeasurementCondition();
			ResumeLayout();
		}
		private void OnM3Clicked(object sender, EventArgs e)
		{
			SuspendLayout();
			_selectedMeasurementCondition = DeviceMeasurementCondition.M3;
			ReloadSelectedMeasurementCondition();
			ResumeLayout();
		}

		#endregion

		#region designer generated code - Suppressed
        #region IDisposable

		/// <summary>
		/// Disposes the components container when it exists; the base call handles the child
		/// controls added in InitializeComponent.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

        #region Windows Form Designer generated code

		/// <summary>
		/// Builds the child controls, applies layout and text from the form's resources, and wires
		/// each condition's label and radio Click events. The order of Controls.Add sets the
		/// z-order of overlapping controls.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlOverprintEditor));
            this._lblColorimetricM3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._rdColorimetricM3 = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
            this._lblColorimetricM1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._rdColorimetricM1 = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
            this._lblColorimetricM0 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._rdColorimetricM0 = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
            this._lblName = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._colorSwatch = new AlraLio.UI.TigerStudio.ColorSwatch();
            this._colorName1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._colorSwatch1 = new AlraLio.UI.TigerStudio.ColorSwatch();
            this._colorName2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._colorSwatch2 = new AlraLio.UI.TigerStudio.ColorSwatch();
            this._pnlTarTolEditorM0 = new ATSIICore.UI.Targets.PnlOverprintTarTolEditor();
            this._pnlTarTolEditorM1 = new ATSIICore.UI.Targets.PnlOverprintTarTolEditor();
            this._pnlTarTolEditorM3 = new ATSIICore.UI.Targets.PnlOverprintTarTolEditor();
            this.SuspendLayout();
            // 
            // _lblColorimetricM3
            // 
            resources.ApplyResources(this._lblColorimetricM3, "_lblColorimetricM3");
            this._lblColorimetricM3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblColorimetricM3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblColorimetricM3.CausesValidation = false;
            this._lblColorimetricM3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblColorimetricM3.Name = "_lblColorimetricM3";
            this._lblColorimetricM3.PaintBorder = false;
            this._lblColorimetricM3.AlraLioFontSize = AlraLio.UI.EFontSize.Large;
            this._lblColorimetricM3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this._lblColorimetricM3.AlraLioFontType = AlraLio.UI.EFontType.OswaldRegular;
            this._lblColorimetricM3.Click += new System.EventHandler(this.OnM3Clicked);
            // 
            // _rdColorimetricM3
            // 
            resources.ApplyResources(this._rdColorimetricM3, "_rdColorimetricM3");
            this._rdColorimetricM3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._rdColorimetricM3.Icon = null;
            this._rdColorimetricM3.IconLocation = new System.Drawing.Point(0, 0);
            this._rdColorimetricM3.IconSize = new System.Drawing.Size(0, 0);
            this._rdColorimetricM3.InActive = false;
            this._rdColorimetricM3.Name = "_rdColorimetricM3";
            this._rdColorimetricM3.Selected = false;
            this._rdColorimetricM3.TextVerticalCentered = true;
            this._rdColorimetricM3.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._rdColorimetricM3.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this._rdColorimetricM3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
            this._rdColorimetricM3.AlraLioFontType = AlraLio.UI.EFontType.OswaldRegular;
            this._rdColorimetricM3.Click += new System.EventHandler(this.OnM3Clicked);
            // 
            // _lblColorimetricM1
            // 
            resources.ApplyResources(this._lblColorimetricM1, "_lblColorimetricM1");
            this._lblColorimetricM1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblColorimetricM1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblColorimetricM1.CausesValidation = false;
            this._lblColorimetricM1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblColorimetricM1.Name = "_lblColorimetricM1";
            this._lblColorimetricM1.PaintBorder = false;
            this._lblColorimetricM1.AlraLioFontSize = AlraLio.UI.EFontSize.Large;
            this._lblColorimetricM1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this._lblColorimetricM1.AlraLioFontType = AlraLio.UI.EFontType.OswaldRegular;
            this._lblColorimetricM1.Click += new System.EventHandler(this.OnM1Clicked);
            // 
            // _rdColorimetricM1
            // 
            resources.ApplyResources(this._rdColorimetricM1, "_rdColorimetricM1");
            this._rdColorimetricM1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._rdColorimetricM1.Icon = null;
            this._rdColorimetricM1.IconLocation = new System.Drawing.Point(0, 0);
            this._rdColorimetricM1.IconSize = new System.Drawing.Size(0, 0);
            this._rdColorimetricM1.InActive = false;
            this._rdColorimetricM1.Name = "_rdColorimetricM1";
            this._rdColorimetricM1.Selected = false;
            this._rdColorimetricM1.TextVerticalCentered = true;
            this._rdColorimetricM1.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._rdColorimetricM1.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this._rdColorimetricM1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
            this._rdColorimetricM1.AlraLioFontType = AlraLio.UI.EFontType.OswaldRegular;
            this._rdColorimetricM1.Click += new System.EventHandler(this.OnM1Clicked);
            // 
            // _lblColorimetricM0
            // 
            resources.ApplyResources(this._lblColorimetricM0, "_lblColorimetricM0");
            this._lblColorimetricM0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblColorimetricM0.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblColorimetricM0.CausesValidation = false;
            this._lblColorimetricM0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblColorimetricM0.Name = "_lblColorimetricM0";
            this._lblColorimetricM0.PaintBorder = false;
            this._lblColorimetricM0.AlraLioFontSize = AlraLio.UI.EFontSize.Large;
            this._lblColorimetricM0.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this._lblColorimetricM0.AlraLioFontType = AlraLio.UI.EFontType.OswaldRegular;
            this._lblColorimetricM0.Click += new System.EventHandler(this.OnM0Clicked);
            // 
            // _rdColorimetricM0
            // 
            resources.ApplyResources(this._rdColorimetricM0, "_rdColorimetricM0");
            this._rdColorimetricM0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._rdColorimetricM0.Icon = null;
            this._rdColorimetricM0.IconLocation = new System.Drawing.Point(0, 0);
            this._rdColorimetricM0.IconSize = new System.Drawing.Size(0, 0);
            this._rdColorimetricM0.InActive = false;
            this._rdColorimetricM0.Name = "_rdColorimetricM0";
            this._rdColorimetricM0.Selected = false;
            this._rdColorimetricM0.TextVerticalCentered = true;
            this._rdColorimetricM0.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._rdColorimetricM0.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this._rdColorimetricM0.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
            this._rdColorimetricM0.AlraLioFontType = AlraLio.UI.EFontType.OswaldRegular;
            this._rdColorimetricM0.Click += new System.EventHandler(this.OnM0Clicked);
            // 
            // _lblName
            // 
            resources.ApplyResources(this._lblName, "_lblName");
            this._lblName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblName.BorderColor = System.Drawing.Color.Red;
            this._lblName.CausesValidation = false;
            this._lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblName.Name = "_lblName";
            this._lblName.PaintBorder = false;
            this._lblName.AlraLioFontSize = AlraLio.UI.EFontSize.XXLarge;
            this._lblName.AlraLioFontType = AlraLio.UI.EFontType.OswaldRegular;
            // 
            // _colorSwatch
            // 
            resources.ApplyResources(this._colorSwatch, "_colorSwatch");
            this._colorSwatch.BackColor = System.Drawing.Color.Transparent;
            this._colorSwatch.BackGroundImageSelected = null;
            this._colorSwatch.BackGroundImageUnSelected = null;
            this._colorSwatch.BorderColor = System.Drawing.Color.White;
            this._colorSwatch.Color = System.Drawing.Color.Empty;
            this._colorSwatch.EmptySwatch = true;
            this._colorSwatch.Name = "_colorSwatch";
            this._colorSwatch.Selected = false;
            // 
            // _colorName1
            // 
            resources.ApplyResources(this._colorName1, "_colorName1");
            this._colorName1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._colorName1.BorderColor = System.Drawing.Color.Red;
            this._colorName1.CausesValidation = false;
            this._colorName1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._colorName1.Name = "_colorName1";
            this._colorName1.PaintBorder = false;
            this._colorName1.AlraLioFontSize = AlraLio.UI.EFontSize.XXLarge;
            this._colorName1.AlraLioFontType = AlraLio.UI.EFontType.OswaldRegular;
            // 
            // _colorSwatch1
            // 
            resources.ApplyResources(this._colorSwatch1, "_colorSwatch1");
            this._colorSwatch1.BackColor = System.Drawing.Color.Transparent;
            this._colorSwatch1.BackGroundImageSelected = null;
            this._colorSwatch1.BackGroundImageUnSelected = null;
            this._colorSwatch1.BorderColor = System.Drawing.Color.White;
            this._colorSwatch1.Color = System.Drawing.Color.Empty;
            this._colorSwatch1.EmptySwatch = true;
            this._colorSwatch1.Name = "_colorSwatch1";
            this._colorSwatch1.Selected = false;
            // 
            // _colorName2
            // 
            resources.ApplyResources(this._colorName2, "_colorName2");
            this._colorName2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._colorName2.BorderColor = System.Drawing.Color.Red;
            this._colorName2.CausesValidation = false;
            this._colorName2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._colorName2.Name = "_colorName2";
            this._colorName2.PaintBorder = false;
            this._colorName2.AlraLioFontSize = AlraLio.UI.EFontSize.XXLarge;
            this._colorName2.AlraLioFontType = AlraLio.UI.EFontType.OswaldRegular;
            // 
            // _colorSwatch2
            // 
            resources.ApplyResources(this._colorSwatch2, "_colorSwatch2");
            this._colorSwatch2.BackColor = System.Drawing.Color.Transparent;
            this._colorSwatch2.BackGroundImageSelected = null;
            this._colorSwatch2.BackGroundImageUnSelected = null;
            this._colorSwatch2.BorderColor = System.Drawing.Color.White;
            this._colorSwatch2.Color = System.Drawing.Color.Empty;
            this._colorSwatch2.EmptySwatch = true;
            this._colorSwatch2.Name = "_colorSwatch2";
            this._colorSwatch2.Selected = false;
            // 
            // _pnlTarTolEditorM0
            // 
            resources.ApplyResources(this._pnlTarTolEditorM0, "_pnlTarTolEditorM0");
            this._pnlTarTolEditorM0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlTarTolEditorM0.BackGroundImageSelected = null;
            this._pnlTarTolEditorM0.BackGroundImageUnSelected = null;
            this._pnlTarTolEditorM0.Name = "_pnlTarTolEditorM0";
            this._pnlTarTolEditorM0.Selected = false;
            // 
            // _pnlTarTolEditorM1
            // 
            resources.ApplyResources(this._pnlTarTolEditorM1, "_pnlTarTolEditorM1");
            this._pnlTarTolEditorM1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlTarTolEditorM1.BackGroundImageSelected = null;
            this._pnlTarTolEditorM1.BackGroundImageUnSelected = null;
            this._pnlTarTolEditorM1.Name = "_pnlTarTolEditorM1";
            this._pnlTarTolEditorM1.Selected = false;
            // 
            // _pnlTarTolEditorM3
            // 
            resources.ApplyResources(this._pnlTarTolEditorM3, "_pnlTarTolEditorM3");
            this._pnlTarTolEditorM3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlTarTolEditorM3.BackGroundImageSelected = null;
            this._pnlTarTolEditorM3.BackGroundImageUnSelected = null;
            this._pnlTarTolEditorM3.Name = "_pnlTarTolEditorM3";
            this._pnlTarTolEditorM3.Selected = false;
            // 
            // PnlOverprintEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this.Controls.Add(this._pnlTarTolEditorM3);
            this.Controls.Add(this._pnlTarTolEditorM1);
            this.Controls.Add(this._pnlTarTolEditorM0);
            this.Controls.Add(this._colorName2);
            this.Controls.Add(this._colorSwatch2);
            this.Controls.Add(this._colorName1);
            this.Controls.Add(this._colorSwatch1);
            this.Controls.Add(this._lblColorimetricM3);
            this.Controls.Add(this._rdColorimetricM3);
            this.Controls.Add(this._lblColorimetricM1);
            this.Controls.Add(this._rdColorimetricM1);
            this.Controls.Add(this._lblColorimetricM0);
            this.Controls.Add(this._rdColorimetricM0);
            this.Controls.Add(this._lblName);
            this.Controls.Add(this._colorSwatch);
            this.Name = "PnlOverprintEditor";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
		}

        #endregion
        #endregion
	}
}
