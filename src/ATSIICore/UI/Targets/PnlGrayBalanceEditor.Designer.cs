namespace ATSIICore.UI.Targets
{
	partial class PnlGrayBalanceEditor
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private AlraLio.UI.Scalable.Control.ScalableLabel _colorName3;
		private AlraLio.UI.TigerStudio.ColorSwatch _colorSwatch3;
		private AlraLio.UI.Scalable.Control.ScalableLabel _colorName2;
		private AlraLio.UI.TigerStudio.ColorSwatch _colorSwatch2;
		private AlraLio.UI.Scalable.Control.ScalableLabel _colorName1;
		private AlraLio.UI.TigerStudio.ColorSwatch _colorSwatch1;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorimetricM3;
		private AlraLio.UI.TigerStudio.Buttons.BtnRadio _rdColorimetricM3;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorimetricM1;
		private AlraLio.UI.TigerStudio.Buttons.BtnRadio _rdColorimetricM1;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorimetricM0;
		private AlraLio.UI.TigerStudio.Buttons.BtnRadio _rdColorimetricM0;
		private AlraLio.UI.Scalable.Control.ScalableLabel _lblName;
		private AlraLio.UI.TigerStudio.ColorSwatch _colorSwatch;
		private PnlGrayBalanceTarTolEditor _pnlTarTolEditorM0;
		private PnlGrayBalanceTarTolEditor _pnlTarTolEditorM1;
		private PnlGrayBalanceTarTolEditor _pnlTarTolEditorM3;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlGrayBalanceEditor));
			this._colorName3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._colorSwatch3 = new AlraLio.UI.TigerStudio.ColorSwatch();
			this._colorName2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._colorSwatch2 = new AlraLio.UI.TigerStudio.ColorSwatch();
			this._colorName1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._colorSwatch1 = new AlraLio.UI.TigerStudio.ColorSwatch();
			this._lblColorimetricM3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._rdColorimetricM3 = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
			this._lblColorimetricM1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._rdColorimetricM1 = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
			this._lblColorimetricM0 = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._rdColorimetricM0 = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
			this._lblName = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._colorSwatch = new AlraLio.UI.TigerStudio.ColorSwatch();
			this._pnlTarTolEditorM0 = new PnlGrayBalanceTarTolEditor();
			this._pnlTarTolEditorM1 = new PnlGrayBalanceTarTolEditor();
			this._pnlTarTolEditorM3 = new PnlGrayBalanceTarTolEditor();
			this.SuspendLayout();
			resources.ApplyResources(this._colorName3, "_colorName3");
			this._colorName3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
			this._colorName3.BorderColor = System.Drawing.Color.Red;
			this._colorName3.CausesValidation = false;
			this._colorName3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._colorName3.Name = "_colorName3";
			this._colorName3.PaintBorder = false;
			this._colorName3.AlraLioFontSize = AlraLio.UI.EFontSize.Medium;
			this._colorName3.AlraLioFontType = AlraLio.UI.EFontType.PT_Sans;
			//
			// _colorSwatch3
			//
			resources.ApplyResources(this._colorSwatch3, "_colorSwatch3");
			this._colorSwatch3.BackColor = System.Drawing.Color.Transparent;
			this._colorSwatch3.BackGroundImageSelected = null;
			this._colorSwatch3.BackGroundImageUnSelected = null;
			this._colorSwatch3.BorderColor = System.Drawing.Color.White;
			this._colorSwatch3.Color = System.Drawing.Color.Empty;
			this._colorSwatch3.EmptySwatch = true;
			this._colorSwatch3.Name = "_colorSwatch3";
			this._colorSwatch3.Selected = false;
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
			this._colorName2.AlraLioFontSize = AlraLio.UI.EFontSize.Medium;
			this._colorName2.AlraLioFontType = AlraLio.UI.EFontType.PT_Sans;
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
			// _colorName1
			//
			resources.ApplyResources(this._colorName1, "_colorName1");
			this._colorName1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
			this._colorName1.BorderColor = System.Drawing.Color.Red;
			this._colorName1.CausesValidation = false;
			this._colorName1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._colorName1.Name = "_colorName1";
			this._colorName1.PaintBorder = false;
			this._colorName1.AlraLioFontSize = AlraLio.UI.EFontSize.Medium;
			this._colorName1.AlraLioFontType = AlraLio.UI.EFontType.PT_Sans;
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
			// _lblColorimetricM3
			//
			resources.ApplyResources(this._lblColorimetricM3, "_lblColorimetricM3");
			this._lblColorimetricM3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
			this._lblColorimetricM3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
			this._lblColorimetricM3.CausesValidation = false;
			this._lblColorimetricM3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._lblColorimetricM3.Name = "_lblColorimetricM3";
			this._lblColorimetricM3.PaintBorder = false;
			this._lblColorimetricM3.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblColorimetricM3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblColorimetricM3.AlraLioFontType = AlraLio.UI.EFontType.PT_Sans;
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
			this._rdColorimetricM3.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
			this._rdColorimetricM3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
			this._rdColorimetricM3.AlraLioFontType = AlraLio.UI.EFontType.PT_Sans;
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
			this._lblColorimetricM1.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblColorimetricM1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblColorimetricM1.AlraLioFontType = AlraLio.UI.EFontType.PT_Sans;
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
			this._rdColorimetricM1.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
			this._rdColorimetricM1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
			this._rdColorimetricM1.AlraLioFontType = AlraLio.UI.EFontType.PT_Sans;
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
			this._lblColorimetricM0.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
			this._lblColorimetricM0.AlraLioFontStyle = AlraLio.UI.EFontStyle.Italic;
			this._lblColorimetricM0.AlraLioFontType = AlraLio.UI.EFontType.PT_Sans;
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
			this._rdColorimetricM0.AlraLioFontSize = AlraLio.UI.EFontSize.Standard;
			this._rdColorimetricM0.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
			this._rdColorimetricM0.AlraLioFontType = AlraLio.UI.EFontType.PT_Sans;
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
			this._lblName.AlraLioFontSize = AlraLio.UI.EFontSize.Medium;
			this._lblName.AlraLioFontType = AlraLio.UI.EFontType.PT_Sans;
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
			// PnlGrayBalanceEditor
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
			this.Controls.Add(this._pnlTarTolEditorM3);
			this.Controls.Add(this._pnlTarTolEditorM1);
			this.Controls.Add(this._pnlTarTolEditorM0);
			this.Controls.Add(this._colorName3);
			this.Controls.Add(this._colorSwatch3);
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
			this.Name = "PnlGrayBalanceEditor";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
