/*
 * Shows one attribute name and four tolerance texts on a panel, each held in its own label.
 * Callers either pass an action and control number pair to SetTol1 to SetTol4, which format it
 * into the matching label, or assign any text straight to Tol1 to Tol4; Clear blanks all five
 * labels.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ATSIICore.UI.TargetDetailPanels
{
    /// <summary>
    /// Panel to display an attribute name followed by four Action/Control tolerance pairs.
    /// </summary>
    public class PnlToleranceDetailsAttributeData : AlraLio.UI.Scalable.Control.ScalablePanel
    {
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTol1;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblAttributeName;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTol2;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTol3;
        private AlraLio.UI.Scalable.Control.ScalableLabel m_lblTol4;

        /// <summary>
        /// Builds the labels, takes most layout values from this type's resources, and adds the
        /// labels between SuspendLayout and ResumeLayout. Every property below uses these labels,
        /// so this must run first, as the constructor does.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PnlToleranceDetailsAttributeData));
            this.m_lblTol1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblAttributeName = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblTol2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblTol3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblTol4 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.SuspendLayout();
            // 
            // m_lblTol1
            // 
            this.m_lblTol1.AccessibleDescription = resources.GetString("m_lblTol1.AccessibleDescription");
            this.m_lblTol1.AccessibleName = resources.GetString("m_lblTol1.AccessibleName");
            this.m_lblTol1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblTol1.Anchor")));
            this.m_lblTol1.AutoSize = ((bool)(resources.GetObject("m_lblTol1.AutoSize")));
            this.m_lblTol1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTol1.BorderColor = System.Drawing.Color.Red;
            this.m_lblTol1.CausesValidation = false;
            this.m_lblTol1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblTol1.Dock")));
            this.m_lblTol1.Enabled = ((bool)(resources.GetObject("m_lblTol1.Enabled")));
            this.m_lblTol1.Font = ((System.Drawing.Font)(resources.GetObject("m_lblTol1.Font")));
            this.m_lblTol1.ForeColor = System.Drawing.Color.Black;
            this.m_lblTol1.Image = ((System.Drawing.Image)(resources.GetObject("m_lblTol1.Image")));
            this.m_lblTol1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTol1.ImageAlign")));
            this.m_lblTol1.ImageIndex = ((int)(resources.GetObject("m_lblTol1.ImageIndex")));
            this.m_lblTol1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblTol1.ImeMode")));
            this.m_lblTol1.Location = ((System.Drawing.Point)(resources.GetObject("m_lblTol1.Location")));
            this.m_lblTol1.Name = "m_lblTol1";
            this.m_lblTol1.PaintBorder = false;
            this.m_lblTol1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblTol1.RightToLeft")));
            this.m_lblTol1.Size = ((System.Drawing.Size)(resources.GetObject("m_lblTol1.Size")));
            this.m_lblTol1.TabIndex = ((int)(resources.GetObject("m_lblTol1.TabIndex")));
            this.m_lblTol1.Text = resources.GetString("m_lblTol1.Text");
            this.m_lblTol1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTol1.TextAlign")));
            this.m_lblTol1.Visible = ((bool)(resources.GetObject("m_lblTol1.Visible")));
            this.m_lblTol1.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this.m_lblTol1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTol1.AlraLioFontType = AlraLio.UI.EFontType.System;
            // 
            // m_lblAttributeName
            // 
            this.m_lblAttributeName.AccessibleDescription = resources.GetString("m_lblAttributeName.AccessibleDescription");
            this.m_lblAttributeName.AccessibleName = resources.GetString("m_lblAttributeName.AccessibleName");
            this.m_lblAttributeName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblAttributeName.Anchor")));
            this.m_lblAttributeName.AutoSize = ((bool)(resources.GetObject("m_lblAttributeName.AutoSize")));
            this.m_lblAttributeName.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAttributeName.BorderColor = System.Drawing.Color.Red;
            this.m_lblAttributeName.CausesValidation = false;
            this.m_lblAttributeName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblAttributeName.Dock")));
            this.m_lblAttributeName.Enabled = ((bool)(resources.GetObject("m_lblAttributeName.Enabled")));
            this.m_lblAttributeName.Font = ((System.Drawing.Font)(resources.GetObject("m_lblAttributeName.Font")));
            this.m_lblAttributeName.ForeColor = System.Drawing.Color.Black;
            this.m_lblAttributeName.Image = ((System.Drawing.Image)(resources.GetObject("m_lblAttributeName.Image")));
            this.m_lblAttributeName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblAttributeName.ImageAlign")));
            this.m_lblAttributeName.ImageIndex = ((int)(resources.GetObject("m_lblAttributeName.ImageIndex")));
            this.m_lblAttributeName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblAttributeName.ImeMode")));
            this.m_lblAttributeName.Location = ((System.Drawing.Point)(resources.GetObject("m_lblAttributeName.Location")));
            this.m_lblAttributeName.Name = "m_lblAttributeName";
            this.m_lblAttributeName.PaintBorder = false;
            this.m_lblAttributeName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblAttributeName.RightToLeft")));
            this.m_lblAttributeName.Size = ((System.Drawing.Size)(resources.GetObject("m_lblAttributeName.Size")));
            this.m_lblAttributeName.TabIndex = ((int)(resources.GetObject("m_lblAttributeName.TabIndex")));
            this.m_lblAttributeName.Text = resources.GetString("m_lblAttributeName.Text");
            this.m_lblAttributeName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblAttributeName.TextAlign")));
            this.m_lblAttributeName.Visible = ((bool)(resources.GetObject("m_lblAttributeName.Visible")));
            this.m_lblAttributeName.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this.m_lblAttributeName.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblAttributeName.AlraLioFontType = AlraLio.UI.EFontType.System;
            // 
            // m_lblTol2
            // 
            this.m_lblTol2.AccessibleDescription = resources.GetString("m_lblTol2.AccessibleDescription");
            this.m_lblTol2.AccessibleName = resources.GetString("m_lblTol2.AccessibleName");
            this.m_lblTol2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblTol2.Anchor")));
            this.m_lblTol2.AutoSize = ((bool)(resources.GetObject("m_lblTol2.AutoSize")));
            this.m_lblTol2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTol2.BorderColor = System.Drawing.Color.Red;
            this.m_lblTol2.CausesValidation = false;
            this.m_lblTol2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblTol2.Dock")));
            this.m_lblTol2.Enabled = ((bool)(resources.GetObject("m_lblTol2.Enabled")));
            this.m_lblTol2.Font = ((System.Drawing.Font)(resources.GetObject("m_lblTol2.Font")));
            this.m_lblTol2.ForeColor = System.Drawing.Color.Black;
            this.m_lblTol2.Image = ((System.Drawing.Image)(resources.GetObject("m_lblTol2.Image")));
            this.m_lblTol2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTol2.ImageAlign")));
            this.m_lblTol2.ImageIndex = ((int)(resources.GetObject("m_lblTol2.ImageIndex")));
            this.m_lblTol2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblTol2.ImeMode")));
            this.m_lblTol2.Location = ((System.Drawing.Point)(resources.GetObject("m_lblTol2.Location")));
            this.m_lblTol2.Name = "m_lblTol2";
            this.m_lblTol2.PaintBorder = false;
            this.m_lblTol2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblTol2.RightToLeft")));
            this.m_lblTol2.Size = ((System.Drawing.Size)(resources.GetObject("m_lblTol2.Size")));
            this.m_lblTol2.TabIndex = ((int)(resources.GetObject("m_lblTol2.TabIndex")));
            this.m_lblTol2.Text = resources.GetString("m_lblTol2.Text");
            this.m_lblTol2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTol2.TextAlign")));
            this.m_lblTol2.Visible = ((bool)(resources.GetObject("m_lblTol2.Visible")));
            this.m_lblTol2.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this.m_lblTol2.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTol2.AlraLioFontType = AlraLio.UI.EFontType.System;
            // 
            // m_lblTol3
            // 
            this.m_lblTol3.AccessibleDescription = resources.GetString("m_lblTol3.AccessibleDescription");
            this.m_lblTol3.AccessibleName = resources.GetString("m_lblTol3.AccessibleName");
            this.m_lblTol3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblTol3.Anchor")));
            this.m_lblTol3.AutoSize = ((bool)(resources.GetObject("m_lblTol3.AutoSize")));
            this.m_lblTol3.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTol3.BorderColor = System.Drawing.Color.Red;
            this.m_lblTol3.CausesValidation = false;
            this.m_lblTol3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblTol3.Dock")));
            this.m_lblTol3.Enabled = ((bool)(resources.GetObject("m_lblTol3.Enabled")));
            this.m_lblTol3.Font = ((System.Drawing.Font)(resources.GetObject("m_lblTol3.Font")));
            this.m_lblTol3.ForeColor = System.Drawing.Color.Black;
            this.m_lblTol3.Image = ((System.Drawing.Image)(resources.GetObject("m_lblTol3.Image")));
            this.m_lblTol3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTol3.ImageAlign")));
            this.m_lblTol3.ImageIndex = ((int)(resources.GetObject("m_lblTol3.ImageIndex")));
            this.m_lblTol3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblTol3.ImeMode")));
            this.m_lblTol3.Location = ((System.Drawing.Point)(resources.GetObject("m_lblTol3.Location")));
            this.m_lblTol3.Name = "m_lblTol3";
            this.m_lblTol3.PaintBorder = false;
            this.m_lblTol3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblTol3.RightToLeft")));
            this.m_lblTol3.Size = ((System.Drawing.Size)(resources.GetObject("m_lblTol3.Size")));
            this.m_lblTol3.TabIndex = ((int)(resources.GetObject("m_lblTol3.TabIndex")));
            this.m_lblTol3.Text = resources.GetString("m_lblTol3.Text");
            this.m_lblTol3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTol3.TextAlign")));
            this.m_lblTol3.Visible = ((bool)(resources.GetObject("m_lblTol3.Visible")));
            this.m_lblTol3.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this.m_lblTol3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTol3.AlraLioFontType = AlraLio.UI.EFontType.System;
            // 
            // m_lblTol4
            // 
            this.m_lblTol4.AccessibleDescription = resources.GetString("m_lblTol4.AccessibleDescription");
            this.m_lblTol4.AccessibleName = resources.GetString("m_lblTol4.AccessibleName");
            this.m_lblTol4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblTol4.Anchor")));
            this.m_lblTol4.AutoSize = ((bool)(resources.GetObject("m_lblTol4.AutoSize")));
            this.m_lblTol4.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTol4.BorderColor = System.Drawing.Color.Red;
            this.m_lblTol4.CausesValidation = false;
            this.m_lblTol4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblTol4.Dock")));
            this.m_lblTol4.Enabled = ((bool)(resources.GetObject("m_lblTol4.Enabled")));
            this.m_lblTol4.Font = ((System.Drawing.Font)(resources.GetObject("m_lblTol4.Font")));
            this.m_lblTol4.ForeColor = System.Drawing.Color.Black;
            this.m_lblTol4.Image = ((System.Drawing.Image)(resources.GetObject("m_lblTol4.Image")));
            this.m_lblTol4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTol4.ImageAlign")));
            this.m_lblTol4.ImageIndex = ((int)(resources.GetObject("m_lblTol4.ImageIndex")));
            this.m_lblTol4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblTol4.ImeMode")));
            this.m_lblTol4.Location = ((System.Drawing.Point)(resources.GetObject("m_lblTol4.Location")));
            this.m_lblTol4.Name = "m_lblTol4";
            this.m_lblTol4.PaintBorder = false;
            this.m_lblTol4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblTol4.RightToLeft")));
            this.m_lblTol4.Size = ((System.Drawing.Size)(resources.GetObject("m_lblTol4.Size")));
            this.m_lblTol4.TabIndex = ((int)(resources.GetObject("m_lblTol4.TabIndex")));
            this.m_lblTol4.Text = resources.GetString("m_lblTol4.Text");
            this.m_lblTol4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblTol4.TextAlign")));
            this.m_lblTol4.Visible = ((bool)(resources.GetObject("m_lblTol4.Visible")));
            this.m_lblTol4.AlraLioFontSize = AlraLio.UI.EFontSize.Small;
            this.m_lblTol4.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this.m_lblTol4.AlraLioFontType = AlraLio.UI.EFontType.System;
            // 
            // PnlToleranceDetailsAttributeData
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_lblTol1);
            this.Controls.Add(this.m_lblAttributeName);
            this.Controls.Add(this.m_lblTol2);
            this.Controls.Add(this.m_lblTol3);
            this.Controls.Add(this.m_lblTol4);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PnlToleranceDetailsAttributeData";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
        }

        public string AttributeName
        {
            get { return m_lblAttributeName.Text; }
            set { m_lblAttributeName.Text = value; }
        }

        public AlraLio.UI.EFontStyle AttributeNameFont
        {
            get { return m_lblAttributeName.AlraLioFontStyle; }
            set { m_lblAttributeName.AlraLioFontStyle = value; }
        }

        /// <summary>
        /// "N" uses the current culture's group separator and its default decimals, so under an
        /// English culture 1.5 and 1234 become "1.50 / 1,234.00".
        /// </summary>
        private string GetTolString(double dAction, double dControl)
        {
            return dAction.ToString("N") + " / " + dControl.ToString("N");
        }

        public void SetTol1(double dAction, double dControl)
        {
            this.Tol1 = GetTolString(dAction, dControl);
        }

        public void SetTol2(double dAction, double dControl)
        {
            this.Tol2 = GetTolString(dAction, dControl);
        }

        public void SetTol3(double dAction, double dControl)
        {
            this.Tol3 = GetTolString(dAction, dControl);
        }

        public void SetTol4(double dAction, double dControl)
        {
            this.Tol4 = GetTolString(dAction, dControl);
        }

        /// <summary>
        /// Stores the text exactly as given, with no formatting; SetTol1 routes its formatted pair
        /// through here.
        /// </summary>
        public string Tol1
        {
            get { return m_lblTol1.Text; }
            set { m_lblTol1.Text = value; }
        }

        public string Tol2
        {
            get { return m_lblTol2.Text; }
            set { m_lblTol2.Text = value; }
        }

        public string Tol3
        {
            get { return m_lblTol3.Text; }
            set { m_lblTol3.Text = value; }
        }

        public string Tol4
        {
            get { return m_lblTol4.Text; }
            set { m_lblTol4.Text = value; }
        }

        public PnlToleranceDetailsAttributeData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the tolerance details back to empty.
        /// </summary>
        public void Clear()
        {
            // Only the text is blanked; the style set through AttributeNameFont stays as it was.
            this.AttributeName = "";
            this.Tol1 = "";
            this.Tol2 = "";
            this.Tol3 = "";
            this.Tol4 = "";
        }
    }
}
