/*
 * Windows Forms panel implementing IWideToleranceView with a label and an editable numeric button.
 * The double range and value are narrowed to float for the button, and GetValue reads the button
 * back. The button's value-changed event is re-raised as ValueUpdated without its value, so a
 * listener must call GetValue to learn the new value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;
using AlraLio.Utility;

namespace ATSIICore.WideTolerance.UI
{
    public class PnlWideTolerance : ScalablePanel, IWideToleranceView
    {
        private BtnNumericEditable m_btnValue;
        private ScalableLabel m_lblWideTolerance;

        public PnlWideTolerance()
        {
            this.InitializeComponent();
        }

        public void SetMinValue(double d)
        {
            m_btnValue.SetMinValue((float)d);
        }

        public void SetMaxValue(double d)
        {
            m_btnValue.SetMaxValue((float)d);
        }

        public void SetValue(double d)
        {
            m_btnValue.SetValue((float)d);
        }

        /// <summary>
        /// Explicit interface member mapped onto the control's own Visible property.
        /// </summary>
        bool IWideToleranceView.Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        public double GetValue()
        {
            return m_btnValue.GetValue();
        }

        /// <summary>
        /// Only the exact, case-sensitive strings "front" and "back" change the label; any other
        /// text leaves it as it was.
        /// </summary>
        public void SetWideToleranceLabelBasedOnBackAndFront(string strFrontOrBack)
        {
            if (strFrontOrBack.Equals("front"))
            {
                this.m_lblWideTolerance.Text =
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Wide Tolerance Factor Top");
            }
            else if (strFrontOrBack.Equals("back"))
            {
                this.m_lblWideTolerance.Text =
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Wide Tolerance Factor Bottom");
            }
        }

        public event GenericEventHandler ValueUpdated;
        /// <summary>
        /// The float argument is dropped, and nothing is raised when no handler is attached.
        /// </summary>
        private void OnValueChanged(float fValue)
        {
            if (ValueUpdated != null)
                ValueUpdated();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlWideTolerance));
            this.m_btnValue = new BtnNumericEditable();
			this.m_lblWideTolerance = new ScalableLabel();
			this.SuspendLayout();
			// 
			// m_btnValue
			// 
			this.m_btnValue.AccessibleDescription = resources.GetString("m_btnValue.AccessibleDescription");
            this.m_btnValue.AccessibleName = resources.GetString("m_btnValue.AccessibleName");
            this.m_btnValue.Anchor = ((AnchorStyles)(resources.GetObject("m_btnValue.Anchor")));
            this.m_btnValue.BackColor = Color.Transparent;
            this.m_btnValue.BackgroundImage = ((Image)(resources.GetObject("m_btnValue.BackgroundImage")));
            this.m_btnValue.BorderColor = Color.Red;
            this.m_btnValue.DisplayValueAsInteger = false;
            this.m_btnValue.Dock = ((DockStyle)(resources.GetObject("m_btnValue.Dock")));
            this.m_btnValue.Editable = true;
            this.m_btnValue.Enabled = ((bool)(resources.GetObject("m_btnValue.Enabled")));
            this.m_btnValue.Font = ((Font)(resources.GetObject("m_btnValue.Font")));
            this.m_btnValue.ForeColor = Color.Black;
            this.m_btnValue.Icon = null;
            this.m_btnValue.IconLocation = new Point(0, 0);
            this.m_btnValue.IconSize = new Size(0, 0);
            this.m_btnValue.ImeMode = ((ImeMode)(resources.GetObject("m_btnValue.ImeMode")));
            this.m_btnValue.InActive = false;
            this.m_btnValue.Location = ((Point)(resources.GetObject("m_btnValue.Location")));
            this.m_btnValue.Name = "m_btnValue";
            this.m_btnValue.NegativeMode = false;
            this.m_btnValue.PaintBorder = false;
            this.m_btnValue.RightToLeft = ((RightToLeft)(resources.GetObject("m_btnValue.RightToLeft")));
            this.m_btnValue.Size = ((Size)(resources.GetObject("m_btnValue.Size")));
            this.m_btnValue.TabIndex = ((int)(resources.GetObject("m_btnValue.TabIndex")));
            this.m_btnValue.Text = resources.GetString("m_btnValue.Text");
            this.m_btnValue.TextCentered = ((bool)(resources.GetObject("m_btnValue.TextCentered")));
            this.m_btnValue.TextXOffset = ((int)(resources.GetObject("m_btnValue.TextXOffset")));
            this.m_btnValue.TransparentColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnValue.Visible = ((bool)(resources.GetObject("m_btnValue.Visible")));
            this.m_btnValue.AlraLioFontSize = AlraLio.UI.EFontSize.normal;
            this.m_btnValue.AlraLioFontStyle = AlraLio.UI.EFontStyle.regular;
            this.m_btnValue.AlraLioFontType = AlraLio.UI.EFontType.Calibri;
            this.m_btnValue.eValueChanged += this.OnValueChanged;
			// 
			// m_lblWideTolerance
			// 
			this.m_lblWideTolerance.AccessibleDescription = resources.GetString("m_lblWideTolerance.AccessibleDescription");
			this.m_lblWideTolerance.AccessibleName = resources.GetString("m_lblWideTolerance.AccessibleName");
			this.m_lblWideTolerance.Anchor = ((AnchorStyles)(resources.GetObject("m_lblWideTolerance.Anchor")));
			this.m_lblWideTolerance.AutoSize = ((bool)(resources.GetObject("m_lblWideTolerance.AutoSize")));
			this.m_lblWideTolerance.BackColor = Color.Transparent;
			this.m_lblWideTolerance.BorderColor = Color.Red;
			this.m_lblWideTolerance.CausesValidation = false;
			this.m_lblWideTolerance.Dock = ((DockStyle)(resources.GetObject("m_lblWideTolerance.Dock")));
			this.m_lblWideTolerance.Enabled = ((bool)(resources.GetObject("m_lblWideTolerance.Enabled")));
			this.m_lblWideTolerance.Font = ((Font)(resources.GetObject("m_lblWideTolerance.Font")));
			this.m_lblWideTolerance.ForeColor = Color.Black;
			this.m_lblWideTolerance.Image = ((Image)(resources.GetObject("m_lblWideTolerance.Image")));
			this.m_lblWideTolerance.ImageAlign = ((ContentAlignment)(resources.GetObject("m_lblWideTolerance.ImageAlign")));
			this.m_lblWideTolerance.ImageIndex = ((int)(resources.GetObject("m_lblWideTolerance.ImageIndex")));
			this.m_lblWideTolerance.ImeMode = ((ImeMode)(resources.GetObject("m_lblWideTolerance.ImeMode")));
			this.m_lblWideTolerance.Location = ((Point)(resources.GetObject("m_lblWideTolerance.Location")));
			this.m_lblWideTolerance.Name = "m_lblWideTolerance";
			this.m_lblWideTolerance.PaintBorder = false;
			this.m_lblWideTolerance.RightToLeft = ((RightToLeft)(resources.GetObject("m_lblWideTolerance.RightToLeft")));
			this.m_lblWideTolerance.Size = ((Size)(resources.GetObject("m_lblWideTolerance.Size")));
			this.m_lblWideTolerance.TabIndex = ((int)(resources.GetObject("m_lblWideTolerance.TabIndex")));
			this.m_lblWideTolerance.Text = resources.GetString("m_lblWideTolerance.Text");
			this.m_lblWideTolerance.TextAlign = ((ContentAlignment)(resources.GetObject("m_lblWideTolerance.TextAlign")));
			this.m_lblWideTolerance.Visible = ((bool)(resources.GetObject("m_lblWideTolerance.Visible")));
			this.m_lblWideTolerance.AlraLioFontSize = AlraLio.UI.EFontSize.normal;
			this.m_lblWideTolerance.AlraLioFontType = AlraLio.UI.EFontType.Calibri;
			// 
			// PnlWideTolerance
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_btnValue);
            this.Controls.Add(this.m_lblWideTolerance);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((Point)(resources.GetObject("$this.Location")));
            this.Name = "PnlWideTolerance";
            this.RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
        }
    }
}
