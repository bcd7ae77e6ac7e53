namespace ATSIICore.Report.UI
{
    partial class PnlAttributes
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlAttributes));
            this.m_cbxDensity = new AlraLio.UI.Scalable.Control.BtnCheckBox();
            this.m_lblDensity = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblPrintContrast = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_cbxDeltaE = new AlraLio.UI.Scalable.Control.BtnCheckBox();
            this.m_lblGrayness = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_cbxPrintContrast = new AlraLio.UI.Scalable.Control.BtnCheckBox();
            this.m_lblDeltaE = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_cbxGrayness = new AlraLio.UI.Scalable.Control.BtnCheckBox();
            this.m_lblGrayBalance = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_cbxGrayBalance = new AlraLio.UI.Scalable.Control.BtnCheckBox();
            this.m_lblTrap = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_cbxTrap = new AlraLio.UI.Scalable.Control.BtnCheckBox();
            this.m_lblHueError = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_cbxBrightness = new AlraLio.UI.Scalable.Control.BtnCheckBox();
            this.m_lblBrightness = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_cbxHueError = new AlraLio.UI.Scalable.Control.BtnCheckBox();
            this.m_lblDotGain = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_cbxDotGain = new AlraLio.UI.Scalable.Control.BtnCheckBox();
            this.SuspendLayout();
            // 
            // m_cbxDensity
            // 
            resources.ApplyResources(this.m_cbxDensity, "m_cbxDensity");
            this.m_cbxDensity.BackColor = System.Drawing.Color.Transparent;
            this.m_cbxDensity.Icon = null;
            this.m_cbxDensity.IconLocation = new System.Drawing.Point(0, 0);
            this.m_cbxDensity.IconSize = new System.Drawing.Size(0, 0);
            this.m_cbxDensity.InActive = false;
            this.m_cbxDensity.Name = "m_cbxDensity";
            this.m_cbxDensity.Selected = false;
            this.m_cbxDensity.TextVerticalCentered = true;
            this.m_cbxDensity.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxDensity.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize08;
            this.m_cbxDensity.AlraLioFontStyle = AlraLio.UI.EFontStyle.PlainStyle;
            this.m_cbxDensity.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            this.m_cbxDensity.Click += new System.EventHandler(this.CheckBoxSelectionToggled);
            // 
            // m_lblDensity
            // 
            resources.ApplyResources(this.m_lblDensity, "m_lblDensity");
            this.m_lblDensity.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDensity.BorderColor = System.Drawing.Color.Red;
            this.m_lblDensity.CausesValidation = false;
            this.m_lblDensity.Name = "m_lblDensity";
            this.m_lblDensity.PaintBorder = false;
            this.m_lblDensity.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize06;
            this.m_lblDensity.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            // 
            // m_lblPrintContrast
            // 
            resources.ApplyResources(this.m_lblPrintContrast, "m_lblPrintContrast");
            this.m_lblPrintContrast.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPrintContrast.BorderColor = System.Drawing.Color.Red;
            this.m_lblPrintContrast.CausesValidation = false;
            this.m_lblPrintContrast.Name = "m_lblPrintContrast";
            this.m_lblPrintContrast.PaintBorder = false;
            this.m_lblPrintContrast.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize06;
            this.m_lblPrintContrast.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            // 
            // m_cbxDeltaE
            // 
            resources.ApplyResources(this.m_cbxDeltaE, "m_cbxDeltaE");
            this.m_cbxDeltaE.BackColor = System.Drawing.Color.Transparent;
            this.m_cbxDeltaE.Icon = null;
            this.m_cbxDeltaE.IconLocation = new System.Drawing.Point(0, 0);
            this.m_cbxDeltaE.IconSize = new System.Drawing.Size(0, 0);
            this.m_cbxDeltaE.InActive = false;
            this.m_cbxDeltaE.Name = "m_cbxDeltaE";
            this.m_cbxDeltaE.Selected = false;
            this.m_cbxDeltaE.TextVerticalCentered = true;
            this.m_cbxDeltaE.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxDeltaE.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize08;
            this.m_cbxDeltaE.AlraLioFontStyle = AlraLio.UI.EFontStyle.PlainStyle;
            this.m_cbxDeltaE.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            this.m_cbxDeltaE.Click += new System.EventHandler(this.CheckBoxSelectionToggled);
            // 
            // m_lblGrayness
            // 
            resources.ApplyResources(this.m_lblGrayness, "m_lblGrayness");
            this.m_lblGrayness.BackColor = System.Drawing.Color.Transparent;
            this.m_lblGrayness.BorderColor = System.Drawing.Color.Red;
            this.m_lblGrayness.CausesValidation = false;
            this.m_lblGrayness.Name = "m_lblGrayness";
            this.m_lblGrayness.PaintBorder = false;
            this.m_lblGrayness.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize06;
            this.m_lblGrayness.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            // 
            // m_cbxPrintContrast
            // 
            resources.ApplyResources(this.m_cbxPrintContrast, "m_cbxPrintContrast");
            this.m_cbxPrintContrast.BackColor = System.Drawing.Color.Transparent;
            this.m_cbxPrintContrast.Icon = null;
            this.m_cbxPrintContrast.IconLocation = new System.Drawing.Point(0, 0);
            this.m_cbxPrintContrast.IconSize = new System.Drawing.Size(0, 0);
            this.m_cbxPrintContrast.InActive = false;
            this.m_cbxPrintContrast.Name = "m_cbxPrintContrast";
            this.m_cbxPrintContrast.Selected = false;
            this.m_cbxPrintContrast.TextVerticalCentered = true;
            this.m_cbxPrintContrast.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxPrintContrast.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize08;
            this.m_cbxPrintContrast.AlraLioFontStyle = AlraLio.UI.EFontStyle.PlainStyle;
            this.m_cbxPrintContrast.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            this.m_cbxPrintContrast.Click += new System.EventHandler(this.CheckBoxSelectionToggled);
            // 
            // m_lblDeltaE
            // 
            resources.ApplyResources(this.m_lblDeltaE, "m_lblDeltaE");
            this.m_lblDeltaE.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDeltaE.BorderColor = System.Drawing.Color.Red;
            this.m_lblDeltaE.CausesValidation = false;
            this.m_lblDeltaE.Name = "m_lblDeltaE";
            this.m_lblDeltaE.PaintBorder = false;
            this.m_lblDeltaE.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize06;
            this.m_lblDeltaE.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            // 
            // m_cbxGrayness
            // 
            resources.ApplyResources(this.m_cbxGrayness, "m_cbxGrayness");
            this.m_cbxGrayness.BackColor = System.Drawing.Color.Transparent;
            this.m_cbxGrayness.Icon = null;
            this.m_cbxGrayness.IconLocation = new System.Drawing.Point(0, 0);
            this.m_cbxGrayness.IconSize = new System.Drawing.Size(0, 0);
            this.m_cbxGrayness.InActive = false;
            this.m_cbxGrayness.Name = "m_cbxGrayness";
            this.m_cbxGrayness.Selected = false;
            this.m_cbxGrayness.TextVerticalCentered = true;
            this.m_cbxGrayness.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxGrayness.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize08;
            this.m_cbxGrayness.AlraLioFontStyle = AlraLio.UI.EFontStyle.PlainStyle;
            this.m_cbxGrayness.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            this.m_cbxGrayness.Click += new System.EventHandler(this.CheckBoxSelectionToggled);
            // 
            // m_lblGrayBalance
            // 
            resources.ApplyResources(this.m_lblGrayBalance, "m_lblGrayBalance");
            this.m_lblGrayBalance.BackColor = System.Drawing.Color.Transparent;
            this.m_lblGrayBalance.BorderColor = System.Drawing.Color.Red;
            this.m_lblGrayBalance.CausesValidation = false;
            this.m_lblGrayBalance.Name = "m_lblGrayBalance";
            this.m_lblGrayBalance.PaintBorder = false;
            this.m_lblGrayBalance.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize06;
            this.m_lblGrayBalance.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            // 
            // m_cbxGrayBalance
            // 
            resources.ApplyResources(this.m_cbxGrayBalance, "m_cbxGrayBalance");
            this.m_cbxGrayBalance.BackColor = System.Drawing.Color.Transparent;
            this.m_cbxGrayBalance.Icon = null;
            this.m_cbxGrayBalance.IconLocation = new System.Drawing.Point(0, 0);
            this.m_cbxGrayBalance.IconSize = new System.Drawing.Size(0, 0);
            this.m_cbxGrayBalance.InActive = false;
            this.m_cbxGrayBalance.Name = "m_cbxGrayBalance";
            this.m_cbxGrayBalance.Selected = false;
            this.m_cbxGrayBalance.TextVerticalCentered = true;
            this.m_cbxGrayBalance.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxGrayBalance.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize08;
            this.m_cbxGrayBalance.AlraLioFontStyle = AlraLio.UI.EFontStyle.PlainStyle;
            this.m_cbxGrayBalance.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            this.m_cbxGrayBalance.Click += new System.EventHandler(this.CheckBoxSelectionToggled);
            // 
            // m_lblTrap
            // 
            resources.ApplyResources(this.m_lblTrap, "m_lblTrap");
            this.m_lblTrap.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTrap.BorderColor = System.Drawing.Color.Red;
            this.m_lblTrap.CausesValidation = false;
            this.m_lblTrap.Name = "m_lblTrap";
            this.m_lblTrap.PaintBorder = false;
            this.m_lblTrap.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize06;
            this.m_lblTrap.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            // 
            // m_cbxTrap
            // 
            resources.ApplyResources(this.m_cbxTrap, "m_cbxTrap");
            this.m_cbxTrap.BackColor = System.Drawing.Color.Transparent;
            this.m_cbxTrap.Icon = null;
            this.m_cbxTrap.IconLocation = new System.Drawing.Point(0, 0);
            this.m_cbxTrap.IconSize = new System.Drawing.Size(0, 0);
            this.m_cbxTrap.InActive = false;
            this.m_cbxTrap.Name = "m_cbxTrap";
            this.m_cbxTrap.Selected = false;
            this.m_cbxTrap.TextVerticalCentered = true;
            this.m_cbxTrap.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxTrap.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize08;
            this.m_cbxTrap.AlraLioFontStyle = AlraLio.UI.EFontStyle.PlainStyle;
            this.m_cbxTrap.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            this.m_cbxTrap.Click += new System.EventHandler(this.CheckBoxSelectionToggled);
            // 
            // m_lblHueError
            // 
            resources.ApplyResources(this.m_lblHueError, "m_lblHueError");
            this.m_lblHueError.BackColor = System.Drawing.Color.Transparent;
            this.m_lblHueError.BorderColor = System.Drawing.Color.Red;
            this.m_lblHueError.CausesValidation = false;
            this.m_lblHueError.Name = "m_lblHueError";
            this.m_lblHueError.PaintBorder = false;
            this.m_lblHueError.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize06;
            this.m_lblHueError.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            // 
            // m_cbxBrightness
            // 
            resources.ApplyResources(this.m_cbxBrightness, "m_cbxBrightness");
            this.m_cbxBrightness.BackColor = System.Drawing.Color.Transparent;
            this.m_cbxBrightness.Icon = null;
            this.m_cbxBrightness.IconLocation = new System.Drawing.Point(0, 0);
            this.m_cbxBrightness.IconSize = new System.Drawing.Size(0, 0);
            this.m_cbxBrightness.InActive = false;
            this.m_cbxBrightness.Name = "m_cbxBrightness";
            this.m_cbxBrightness.Selected = false;
            this.m_cbxBrightness.TextVerticalCentered = true;
            this.m_cbxBrightness.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxBrightness.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize08;
            this.m_cbxBrightness.AlraLioFontStyle = AlraLio.UI.EFontStyle.PlainStyle;
            this.m_cbxBrightness.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            this.m_cbxBrightness.Click += new System.EventHandler(this.CheckBoxSelectionToggled);
            // 
            // m_lblBrightness
            // 
            resources.ApplyResources(this.m_lblBrightness, "m_lblBrightness");
            this.m_lblBrightness.BackColor = System.Drawing.Color.Transparent;
            this.m_lblBrightness.BorderColor = System.Drawing.Color.Red;
            this.m_lblBrightness.CausesValidation = false;
            this.m_lblBrightness.Name = "m_lblBrightness";
            this.m_lblBrightness.PaintBorder = false;
            this.m_lblBrightness.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize06;
            this.m_lblBrightness.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            // 
            // m_cbxHueError
            // 
            resources.ApplyResources(this.m_cbxHueError, "m_cbxHueError");
            this.m_cbxHueError.BackColor = System.Drawing.Color.Transparent;
            this.m_cbxHueError.Icon = null;
            this.m_cbxHueError.IconLocation = new System.Drawing.Point(0, 0);
            this.m_cbxHueError.IconSize = new System.Drawing.Size(0, 0);
            this.m_cbxHueError.InActive = false;
            this.m_cbxHueError.Name = "m_cbxHueError";
            this.m_cbxHueError.Selected = false;
            this.m_cbxHueError.TextVerticalCentered = true;
            this.m_cbxHueError.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxHueError.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize08;
            this.m_cbxHueError.AlraLioFontStyle = AlraLio.UI.EFontStyle.PlainStyle;
            this.m_cbxHueError.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            this.m_cbxHueError.Click += new System.EventHandler(this.CheckBoxSelectionToggled);
            // 
            // m_lblDotGain
            // 
            resources.ApplyResources(this.m_lblDotGain, "m_lblDotGain");
            this.m_lblDotGain.BackColor = System.Drawing.Color.Transparent;
            this.m_lblDotGain.BorderColor = System.Drawing.Color.Red;
            this.m_lblDotGain.CausesValidation = false;
            this.m_lblDotGain.Name = "m_lblDotGain";
            this.m_lblDotGain.PaintBorder = false;
            this.m_lblDotGain.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize06;
            this.m_lblDotGain.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            // 
            // m_cbxDotGain
            // 
            resources.ApplyResources(this.m_cbxDotGain, "m_cbxDotGain");
            this.m_cbxDotGain.BackColor = System.Drawing.Color.Transparent;
            this.m_cbxDotGain.Icon = null;
            this.m_cbxDotGain.IconLocation = new System.Drawing.Point(0, 0);
            this.m_cbxDotGain.IconSize = new System.Drawing.Size(0, 0);
            this.m_cbxDotGain.InActive = false;
            this.m_cbxDotGain.Name = "m_cbxDotGain";
            this.m_cbxDotGain.Selected = false;
            this.m_cbxDotGain.TextVerticalCentered = true;
            this.m_cbxDotGain.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbxDotGain.AlraLioFontSize = AlraLio.UI.EFontSize.uiFontSize08;
            this.m_cbxDotGain.AlraLioFontStyle = AlraLio.UI.EFontStyle.PlainStyle;
            this.m_cbxDotGain.AlraLioFontType = AlraLio.UI.EFontType.KoolimaSans;
            this.m_cbxDotGain.Click += new System.EventHandler(this.CheckBoxSelectionToggled);
            // 
            // PnlAttributes
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.Controls.Add(this.m_lblTrap);
            this.Controls.Add(this.m_cbxTrap);
            this.Controls.Add(this.m_lblHueError);
            this.Controls.Add(this.m_cbxBrightness);
            this.Controls.Add(this.m_lblBrightness);
            this.Controls.Add(this.m_cbxHueError);
            this.Controls.Add(this.m_lblDotGain);
            this.Controls.Add(this.m_cbxDotGain);
            this.Controls.Add(this.m_lblGrayBalance);
            this.Controls.Add(this.m_cbxGrayBalance);
            this.Controls.Add(this.m_lblDeltaE);
            this.Controls.Add(this.m_cbxGrayness);
            this.Controls.Add(this.m_lblGrayness);
            this.Controls.Add(this.m_cbxPrintContrast);
            this.Controls.Add(this.m_lblPrintContrast);
            this.Controls.Add(this.m_cbxDeltaE);
            this.Controls.Add(this.m_lblDensity);
            this.Controls.Add(this.m_cbxDensity);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "PnlAttributes";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private AlraLio.UI.Scalable.Control.BtnCheckBox m_cbxDensity;
        private AlraLio.UI.Scalable.Control.BtnCheckBox m_cbxDeltaE;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblDeltaE;

        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblPrintContrast;
        private AlraLio.UI.Scalable.Control.BtnCheckBox m_cbxPrintContrast;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblGrayness;
        private AlraLio.UI.Scalable.Control.BtnCheckBox m_cbxGrayness;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblGrayBalance;
        private AlraLio.UI.Scalable.Control.BtnCheckBox m_cbxGrayBalance;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblDotGain;

        private AlraLio.UI.Scalable.Control.BtnCheckBox m_cbxDotGain;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblHueError;
        private AlraLio.UI.Scalable.Control.BtnCheckBox m_cbxHueError;
        private AlraLio.UI.Scalable.Control.BtnCheckBox m_cbxBrightness;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblBrightness;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTrap;
        private AlraLio.UI.Scalable.Control.BtnCheckBox m_cbxTrap;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblDensity;




    }
}
