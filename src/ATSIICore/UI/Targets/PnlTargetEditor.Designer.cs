namespace ATSIICore.UI.Targets
{
    partial class PnlTargetEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlTargetEditor));
            this._colorSwatch = new AlraLio.UI.TigerStudio.ColorSwatch();
            this._lblName = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblColorimetricM3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._rdColorimetricM3 = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
            this._lblColorimetricM1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._rdColorimetricM1 = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
            this._lblColorimetricM0 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._rdColorimetricM0 = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
            this._pnlTarTolEditorM3 = new PnlTarTolEditor();
            this._pnlTarTolEditorM1 = new PnlTarTolEditor();
            this._pnlTarTolEditorM0 = new PnlTarTolEditor();
            this.TVICurveImportBtn = new AlraLio.UI.Scalable.Control.ScalableButton();
            this.SuspendLayout();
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
            // _lblName
            // 
            resources.ApplyResources(this._lblName, "_lblName");
            this._lblName.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._lblName.BorderColor = System.Drawing.Color.Red;
            this._lblName.CausesValidation = false;
            this._lblName.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            this._lblName.Name = "_lblName";
            this._lblName.PaintBorder = false;
            this._lblName.AlraLioFontSize = AlraLio.UI.EFontSize.Header;
            this._lblName.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            // 
            // _lblColorimetricM3
            // 
            resources.ApplyResources(this._lblColorimetricM3, "_lblColorimetricM3");
            this._lblColorimetricM3.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._lblColorimetricM3.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._lblColorimetricM3.CausesValidation = false;
            this._lblColorimetricM3.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            this._lblColorimetricM3.Name = "_lblColorimetricM3";
            this._lblColorimetricM3.PaintBorder = false;
            this._lblColorimetricM3.AlraLioFontSize = AlraLio.UI.EFontSize.Large;
            this._lblColorimetricM3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this._lblColorimetricM3.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            this._lblColorimetricM3.Click += new System.EventHandler(this.OnM3Clicked);
            // 
            // _rdColorimetricM3
            // 
            resources.ApplyResources(this._rdColorimetricM3, "_rdColorimetricM3");
            this._rdColorimetricM3.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._rdColorimetricM3.Icon = null;
            this._rdColorimetricM3.IconLocation = new System.Drawing.Point(0, 0);
            this._rdColorimetricM3.IconSize = new System.Drawing.Size(0, 0);
            this._rdColorimetricM3.InActive = false;
            this._rdColorimetricM3.Name = "_rdColorimetricM3";
            this._rdColorimetricM3.Selected = false;
            this._rdColorimetricM3.TextVerticalCentered = true;
            this._rdColorimetricM3.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this._rdColorimetricM3.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this._rdColorimetricM3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
            this._rdColorimetricM3.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            this._rdColorimetricM3.Click += new System.EventHandler(this.OnM3Clicked);
            // 
            // _lblColorimetricM1
            // 
            resources.ApplyResources(this._lblColorimetricM1, "_lblColorimetricM1");
            this._lblColorimetricM1.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._lblColorimetricM1.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._lblColorimetricM1.CausesValidation = false;
            this._lblColorimetricM1.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            this._lblColorimetricM1.Name = "_lblColorimetricM1";
            this._lblColorimetricM1.PaintBorder = false;
            this._lblColorimetricM1.AlraLioFontSize = AlraLio.UI.EFontSize.Large;
            this._lblColorimetricM1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this._lblColorimetricM1.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            this._lblColorimetricM1.Click += new System.EventHandler(this.OnM1Clicked);
            // 
            // _rdColorimetricM1
            // 
            resources.ApplyResources(this._rdColorimetricM1, "_rdColorimetricM1");
            this._rdColorimetricM1.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._rdColorimetricM1.Icon = null;
            this._rdColorimetricM1.IconLocation = new System.Drawing.Point(0, 0);
            this._rdColorimetricM1.IconSize = new System.Drawing.Size(0, 0);
            this._rdColorimetricM1.InActive = false;
            this._rdColorimetricM1.Name = "_rdColorimetricM1";
            this._rdColorimetricM1.Selected = false;
            this._rdColorimetricM1.TextVerticalCentered = true;
            this._rdColorimetricM1.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this._rdColorimetricM1.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this._rdColorimetricM1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
            this._rdColorimetricM1.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            this._rdColorimetricM1.Click += new System.EventHandler(this.OnM1Clicked);
            // 
            // _lblColorimetricM0
            // 
            resources.ApplyResources(this._lblColorimetricM0, "_lblColorimetricM0");
            this._lblColorimetricM0.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._lblColorimetricM0.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._lblColorimetricM0.CausesValidation = false;
            this._lblColorimetricM0.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            this._lblColorimetricM0.Name = "_lblColorimetricM0";
            this._lblColorimetricM0.PaintBorder = false;
            this._lblColorimetricM0.AlraLioFontSize = AlraLio.UI.EFontSize.Large;
            this._lblColorimetricM0.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this._lblColorimetricM0.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            this._lblColorimetricM0.Click += new System.EventHandler(this.OnM0Clicked);
            // 
            // _rdColorimetricM0
            // 
            resources.ApplyResources(this._rdColorimetricM0, "_rdColorimetricM0");
            this._rdColorimetricM0.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._rdColorimetricM0.Icon = null;
            this._rdColorimetricM0.IconLocation = new System.Drawing.Point(0, 0);
            this._rdColorimetricM0.IconSize = new System.Drawing.Size(0, 0);
            this._rdColorimetricM0.InActive = false;
            this._rdColorimetricM0.Name = "_rdColorimetricM0";
            this._rdColorimetricM0.Selected = false;
            this._rdColorimetricM0.TextVerticalCentered = true;
            this._rdColorimetricM0.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this._rdColorimetricM0.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this._rdColorimetricM0.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
            this._rdColorimetricM0.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            this._rdColorimetricM0.Click += new System.EventHandler(this.OnM0Clicked);
            // 
            // _pnlTarTolEditorM3
            // 
            resources.ApplyResources(this._pnlTarTolEditorM3, "_pnlTarTolEditorM3");
            this._pnlTarTolEditorM3.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlTarTolEditorM3.BackGroundImageSelected = null;
            this._pnlTarTolEditorM3.BackGroundImageUnSelected = null;
            this._pnlTarTolEditorM3.Name = "_pnlTarTolEditorM3";
            this._pnlTarTolEditorM3.Selected = false;
            // 
            // _pnlTarTolEditorM1
            // 
            resources.ApplyResources(this._pnlTarTolEditorM1, "_pnlTarTolEditorM1");
            this._pnlTarTolEditorM1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlTarTolEditorM1.BackGroundImageSelected = null;
            this._pnlTarTolEditorM1.BackGroundImageUnSelected = null;
            this._pnlTarTolEditorM1.Name = "_pnlTarTolEditorM1";
            this._pnlTarTolEditorM1.Selected = false;
            // 
            // _pnlTarTolEditorM0
            // 
            resources.ApplyResources(this._pnlTarTolEditorM0, "_pnlTarTolEditorM0");
            this._pnlTarTolEditorM0.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlTarTolEditorM0.BackGroundImageSelected = null;
            this._pnlTarTolEditorM0.BackGroundImageUnSelected = null;
            this._pnlTarTolEditorM0.Name = "_pnlTarTolEditorM0";
            this._pnlTarTolEditorM0.Selected = false;
            // 
            // TVICurveImportBtn
            // 
            resources.ApplyResources(this.TVICurveImportBtn, "TVICurveImportBtn");
            this.TVICurveImportBtn.BackColor = System.Drawing.Color.Gray;
            this.TVICurveImportBtn.Icon = null;
            this.TVICurveImportBtn.IconLocation = new System.Drawing.Point(0, 0);
            this.TVICurveImportBtn.IconSize = new System.Drawing.Size(0, 0);
            this.TVICurveImportBtn.InActive = false;
            this.TVICurveImportBtn.Name = "TVICurveImportBtn";
            this.TVICurveImportBtn.Selected = false;
            this.TVICurveImportBtn.TextVerticalCentered = true;
            this.TVICurveImportBtn.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.TVICurveImportBtn.AlraLioFontSize = AlraLio.UI.EFontSize.ExtraSmall;
            this.TVICurveImportBtn.AlraLioFontStyle = AlraLio.UI.EFontStyle.Regular;
            this.TVICurveImportBtn.AlraLioFontType = AlraLio.UI.EFontType.Normal;
            this.TVICurveImportBtn.Click += new System.EventHandler(this.TVICurveImportBtn_Click);
            // 
            // PnlTargetEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this.Controls.Add(this.TVICurveImportBtn);
            this.Controls.Add(this._pnlTarTolEditorM3);
            this.Controls.Add(this._pnlTarTolEditorM1);
            this.Controls.Add(this._pnlTarTolEditorM0);
            this.Controls.Add(this._lblColorimetricM3);
            this.Controls.Add(this._rdColorimetricM3);
            this.Controls.Add(this._lblColorimetricM1);
            this.Controls.Add(this._rdColorimetricM1);
            this.Controls.Add(this._lblColorimetricM0);
            this.Controls.Add(this._rdColorimetricM0);
            this.Controls.Add(this._lblName);
            this.Controls.Add(this._colorSwatch);
            this.Name = "PnlTargetEditor";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private AlraLio.UI.TigerStudio.ColorSwatch _colorSwatch;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblName;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorimetricM3;
        private AlraLio.UI.TigerStudio.Buttons.BtnRadio _rdColorimetricM3;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorimetricM1;
        private AlraLio.UI.TigerStudio.Buttons.BtnRadio _rdColorimetricM1;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorimetricM0;
        private AlraLio.UI.TigerStudio.Buttons.BtnRadio _rdColorimetricM0;
        private PnlTarTolEditor _pnlTarTolEditorM0;
        private PnlTarTolEditor _pnlTarTolEditorM1;
        private PnlTarTolEditor _pnlTarTolEditorM3;
        private AlraLio.UI.Scalable.Control.ScalableButton TVICurveImportBtn;
    }
}
