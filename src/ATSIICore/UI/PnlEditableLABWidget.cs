/*
 * Presents a CIELAB coordinate as three editable numeric buttons for L*, a* and b*, alongside
 * labels and two further numeric buttons that this code only lays out. The constructor builds and
 * lays out the controls from the class's resources, then limits each of the three buttons to its
 * range. Callers push a coordinate in through SetLabValues. When one of the three buttons reports
 * a change, its handler gathers the other two current values and raises eLABChangedEvent with the
 * full coordinate. The panel keeps no copy of the values; the buttons hold them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.UI.Scalable.Control;

namespace ATSIICore.UI
{
	public class PnlEditableLABWidget : ScalablePanel
	{
		//controls
		private BtnNumericEditable m_btnL;
		private BtnNumericEditable m_btnA;
		private BtnNumericEditable m_btnB;
		private ScalableLabel m_lblA;
		private ScalableLabel m_lblB;
        private ScalableLabel scalableLabel1;
        private ScalableLabel scalableLabel2;
        private ScalableLabel scalableLabel3;
        private BtnNumericEditable btnNumericEditable1;
        private BtnNumericEditable btnNumericEditable2;
        private ScalableLabel m_lblL;

		/// <summary>
		/// Used to signal that the L*, a* or b value may have changed.
		/// </summary>
		public delegate void LABChangedEvent(CIELABCOORD labValues);
		public event LABChangedEvent eLABChangedEvent;
		private void OnLABChangedEvent(CIELABCOORD labValues)
		{
			// The delegate is copied to a local so the null check and the call see the same
			// handler list. With no subscribers, nothing is raised.
			LABChangedEvent handler = eLABChangedEvent;
			if (handler != null)
				handler(labValues);
		}

        public PnlEditableLABWidget()
        {
            // InitializeComponent must run first, because it creates the buttons that SetLABRanges
            // uses; swapping the two calls would dereference null fields.
            InitializeComponent();

			SetLABRanges();
		}

		private void SetLABRanges()
		{
			// L* runs from 0 to 100.
			m_btnL.SetMaxValue(100.0f);
			m_btnL.SetMinValue(0.0f);

			// a* and b* share the range -128 to 128, which is why InitializeComponent sets
			// NegativeMode on these two buttons and not on the L* button.
			m_btnA.SetMaxValue(128.0f);
			m_btnA.SetMinValue(-128.0f);

			m_btnB.SetMaxValue(128.0f);
			m_btnB.SetMinValue(-128.0f);
		}

		/// <summary>
		/// Each double component is narrowed to float before it reaches its button, so a value such
		/// as 12.3456789012 keeps only about seven significant digits.
		/// </summary>
		public virtual void SetLabValues(CIELABCOORD labValues)
		{
			m_btnL.SetValue((float)labValues.L);
			m_btnA.SetValue((float)labValues.a);
			m_btnB.SetValue((float)labValues.b);
		}

        #region Brief Summary


        /// <summary>
        /// None of the properties in this region store anything in the panel; each getter and
        /// setter goes straight through to one of the three buttons.
        /// </summary>
        [Category("Layout")]
        [Description("The Border color of L*")]
        [ReadOnlyAttribute(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color BorderColorL
        {
            get { return m_btnL.BorderColor; }
            set { m_btnL.BorderColor = value; }
        }

        [Category("Layout")]
        [Description("Tells if we should paint the border of L*")]
        [ReadOnlyAttribute(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool PaintBorderL
        {
            get { return m_btnL.PaintBorder; }
            set { m_btnL.PaintBorder = value; }
        }

        [Category("Layout")]
        [Description("The Border color of a*")]
        [ReadOnlyAttribute(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color BorderColora
        {
            get { return m_btnA.BorderColor; }
            set { m_btnA.BorderColor = value; }
        }

        [Category("Layout")]
        [Description("Tells if we should paint the border of a*")]
        [ReadOnlyAttribute(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool PaintBordera
        {
            get { return m_btnA.PaintBorder; }
            set { m_btnA.PaintBorder = value; }
        }

        [Category("Layout")]
        [Description("The Border color of b*")]
        [ReadOnlyAttribute(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color BorderColorb
        {
            get { return m_btnB.BorderColor; }
            set { m_btnB.BorderColor = value; }
        }

        [Category("Layout")]
        [Description("Tells if we should paint the border of b*")]
        [ReadOnlyAttribute(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool PaintBorderb
        {
            get { return m_btnB.PaintBorder; }
            set { m_btnB.PaintBorder = value; }
        }

        /// <summary>
        /// DefaultValue only tells the designer which value needs no serialization; the control's
        /// starting visibility still comes from the resource read in InitializeComponent.
        /// </summary>
        [Category("Custom")]
        [Description("Whether or not the 'L*' edit button is visible.")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool LVisible
        {
            get { return m_btnL.Visible; }
            set { m_btnL.Visible = value; }
        }

        [Category("Custom")]
        [Description("Whether or not the 'L*' edit button is enabled for editing.")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool LEditable
        {
            get { return m_btnL.Editable; }
            set { m_btnL.Editable = value; }
        }

        [Category("Custom")]
        [Description("Whether or not the 'a*' edit button is visible.")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool aVisible
        {
            get { return m_btnA.Visible; }
            set { m_btnA.Visible = value; }
        }

        [Category("Custom")]
        [Description("Whether or not the 'a*' edit button is enabled for editing.")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool aEditable
        {
            get { return m_btnA.Editable; }
            set { m_btnA.Editable = value; }
        }

        [Category("Custom")]
        [Description("Whether or not the 'b*' edit button is visible.")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool bVisible
        {
            get { return m_btnB.Visible; }
            set { m_btnB.Visible = value; }
        }

        [Category("Custom")]
        [Description("Whether or not the 'b*' edit button is enabled for editing.")]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool bEditable
        {
            get { return m_btnB.Editable; }
            set { m_btnB.Editable = value; }
        }

        #endregion

        #region Private Implementation

        /// <summary>
        /// Every layout value, including location, size, visibility and text, is read from the
        /// resource set keyed by this type. Only the three L*, a* and b* buttons get an
        /// eValueChanged handler. SuspendLayout and ResumeLayout(false) keep layout from running
        /// once per added control.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ATSIICore.UI.PnlEditableLABWidget));
            this.m_btnL = new AlraLio.UI.Scalable.Control.BtnNumericEditable();
            this.m_btnA = new AlraLio.UI.Scalable.Control.BtnNumericEditable();
            this.m_btnB = new AlraLio.UI.Scalable.Control.BtnNumericEditable();
            this.m_lblL = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblA = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.m_lblB = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel1 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel2 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel3 = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this.btnNumericEditable1 = new AlraLio.UI.Scalable.Control.BtnNumericEditable();
            this.btnNumericEditable2 = new AlraLio.UI.Scalable.Control.BtnNumericEditable();
            this.SuspendLayout();
            // 
            // m_btnL
            // 
            this.m_btnL.AccessibleDescription = resources.GetString("m_btnL.AccessibleDescription");
            this.m_btnL.AccessibleName = resources.GetString("m_btnL.AccessibleName");
            this.m_btnL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnL.Anchor")));
            this.m_btnL.BackColor = System.Drawing.Color.Transparent;
            this.m_btnL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnL.BackgroundImage")));
            this.m_btnL.BorderColor = System.Drawing.Color.Red;
            this.m_btnL.DisplayValueAsInteger = false;
            this.m_btnL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnL.Dock")));
            this.m_btnL.Editable = true;
            this.m_btnL.Enabled = ((bool)(resources.GetObject("m_btnL.Enabled")));
            this.m_btnL.Font = ((System.Drawing.Font)(resources.GetObject("m_btnL.Font")));
            this.m_btnL.ForeColor = System.Drawing.Color.Black;
            this.m_btnL.Icon = null;
            this.m_btnL.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnL.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnL.ImeMode")));
            this.m_btnL.InActive = false;
            this.m_btnL.Location = ((System.Drawing.Point)(resources.GetObject("m_btnL.Location")));
            this.m_btnL.Name = "m_btnL";
            this.m_btnL.NegativeMode = false;
            this.m_btnL.PaintBorder = false;
            this.m_btnL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnL.RightToLeft")));
            this.m_btnL.Size = ((System.Drawing.Size)(resources.GetObject("m_btnL.Size")));
            this.m_btnL.TabIndex = ((int)(resources.GetObject("m_btnL.TabIndex")));
            this.m_btnL.Text = resources.GetString("m_btnL.Text");
            this.m_btnL.TextCentered = ((bool)(resources.GetObject("m_btnL.TextCentered")));
            this.m_btnL.TextXOffset = ((int)(resources.GetObject("m_btnL.TextXOffset")));
            this.m_btnL.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnL.Visible = ((bool)(resources.GetObject("m_btnL.Visible")));
            this.m_btnL.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingSmall;
            this.m_btnL.AlraLioFontStyle = AlraLio.UI.EFontStyle.eBold;
            this.m_btnL.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            this.m_btnL.eValueChanged += new AlraLio.UI.Scalable.Control.BtnNumericEditable.ValueChangedDelegate(this.LValueChanged);
            // 
            // m_btnA
            // 
            this.m_btnA.AccessibleDescription = resources.GetString("m_btnA.AccessibleDescription");
            this.m_btnA.AccessibleName = resources.GetString("m_btnA.AccessibleName");
            this.m_btnA.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnA.Anchor")));
            this.m_btnA.BackColor = System.Drawing.Color.Transparent;
            this.m_btnA.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnA.BackgroundImage")));
            this.m_btnA.BorderColor = System.Drawing.Color.Red;
            this.m_btnA.DisplayValueAsInteger = false;
            this.m_btnA.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnA.Dock")));
            this.m_btnA.Editable = true;
            this.m_btnA.Enabled = ((bool)(resources.GetObject("m_btnA.Enabled")));
            this.m_btnA.Font = ((System.Drawing.Font)(resources.GetObject("m_btnA.Font")));
            this.m_btnA.ForeColor = System.Drawing.Color.Black;
            this.m_btnA.Icon = null;
            this.m_btnA.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnA.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnA.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnA.ImeMode")));
            this.m_btnA.InActive = false;
            this.m_btnA.Location = ((System.Drawing.Point)(resources.GetObject("m_btnA.Location")));
            this.m_btnA.Name = "m_btnA";
            this.m_btnA.NegativeMode = true;
            this.m_btnA.PaintBorder = false;
            this.m_btnA.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnA.RightToLeft")));
            this.m_btnA.Size = ((System.Drawing.Size)(resources.GetObject("m_btnA.Size")));
            this.m_btnA.TabIndex = ((int)(resources.GetObject("m_btnA.TabIndex")));
            this.m_btnA.Text = resources.GetString("m_btnA.Text");
            this.m_btnA.TextCentered = ((bool)(resources.GetObject("m_btnA.TextCentered")));
            this.m_btnA.TextXOffset = ((int)(resources.GetObject("m_btnA.TextXOffset")));
            this.m_btnA.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnA.Visible = ((bool)(resources.GetObject("m_btnA.Visible")));
            this.m_btnA.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingSmall;
            this.m_btnA.AlraLioFontStyle = AlraLio.UI.EFontStyle.eBold;
            this.m_btnA.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            this.m_btnA.eValueChanged += new AlraLio.UI.Scalable.Control.BtnNumericEditable.ValueChangedDelegate(this.AValueChanged);
            // 
            // m_btnB
            // 
            this.m_btnB.AccessibleDescription = resources.GetString("m_btnB.AccessibleDescription");
            this.m_btnB.AccessibleName = resources.GetString("m_btnB.AccessibleName");
            this.m_btnB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnB.Anchor")));
            this.m_btnB.BackColor = System.Drawing.Color.Transparent;
            this.m_btnB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnB.BackgroundImage")));
            this.m_btnB.BorderColor = System.Drawing.Color.Red;
            this.m_btnB.DisplayValueAsInteger = false;
            this.m_btnB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnB.Dock")));
            this.m_btnB.Editable = true;
            this.m_btnB.Enabled = ((bool)(resources.GetObject("m_btnB.Enabled")));
            this.m_btnB.Font = ((System.Drawing.Font)(resources.GetObject("m_btnB.Font")));
            this.m_btnB.ForeColor = System.Drawing.Color.Black;
            this.m_btnB.Icon = null;
            this.m_btnB.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnB.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnB.ImeMode")));
            this.m_btnB.InActive = false;
            this.m_btnB.Location = ((System.Drawing.Point)(resources.GetObject("m_btnB.Location")));
            this.m_btnB.Name = "m_btnB";
            this.m_btnB.NegativeMode = true;
            this.m_btnB.PaintBorder = false;
            this.m_btnB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnB.RightToLeft")));
            this.m_btnB.Size = ((System.Drawing.Size)(resources.GetObject("m_btnB.Size")));
            this.m_btnB.TabIndex = ((int)(resources.GetObject("m_btnB.TabIndex")));
            this.m_btnB.Text = resources.GetString("m_btnB.Text");
            this.m_btnB.TextCentered = ((bool)(resources.GetObject("m_btnB.TextCentered")));
            this.m_btnB.TextXOffset = ((int)(resources.GetObject("m_btnB.TextXOffset")));
            this.m_btnB.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnB.Visible = ((bool)(resources.GetObject("m_btnB.Visible")));
            this.m_btnB.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingSmall;
            this.m_btnB.AlraLioFontStyle = AlraLio.UI.EFontStyle.eBold;
            this.m_btnB.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            this.m_btnB.eValueChanged += new AlraLio.UI.Scalable.Control.BtnNumericEditable.ValueChangedDelegate(this.BValueChanged);
            // 
            // m_lblL
            // 
            this.m_lblL.AccessibleDescription = resources.GetString("m_lblL.AccessibleDescription");
            this.m_lblL.AccessibleName = resources.GetString("m_lblL.AccessibleName");
            this.m_lblL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblL.Anchor")));
            this.m_lblL.AutoSize = ((bool)(resources.GetObject("m_lblL.AutoSize")));
            this.m_lblL.BackColor = System.Drawing.Color.Transparent;
            this.m_lblL.BorderColor = System.Drawing.Color.Red;
            this.m_lblL.CausesValidation = false;
            this.m_lblL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblL.Dock")));
            this.m_lblL.Enabled = ((bool)(resources.GetObject("m_lblL.Enabled")));
            this.m_lblL.Font = ((System.Drawing.Font)(resources.GetObject("m_lblL.Font")));
            this.m_lblL.ForeColor = System.Drawing.Color.Black;
            this.m_lblL.Image = ((System.Drawing.Image)(resources.GetObject("m_lblL.Image")));
            this.m_lblL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblL.ImageAlign")));
            this.m_lblL.ImageIndex = ((int)(resources.GetObject("m_lblL.ImageIndex")));
            this.m_lblL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblL.ImeMode")));
            this.m_lblL.Location = ((System.Drawing.Point)(resources.GetObject("m_lblL.Location")));
            this.m_lblL.Name = "m_lblL";
            this.m_lblL.PaintBorder = false;
            this.m_lblL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblL.RightToLeft")));
            this.m_lblL.Size = ((System.Drawing.Size)(resources.GetObject("m_lblL.Size")));
            this.m_lblL.TabIndex = ((int)(resources.GetObject("m_lblL.TabIndex")));
            this.m_lblL.Text = resources.GetString("m_lblL.Text");
            this.m_lblL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblL.TextAlign")));
            this.m_lblL.Visible = ((bool)(resources.GetObject("m_lblL.Visible")));
            this.m_lblL.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingNormal;
            this.m_lblL.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            // 
            // m_lblA
            // 
            this.m_lblA.AccessibleDescription = resources.GetString("m_lblA.AccessibleDescription");
            this.m_lblA.AccessibleName = resources.GetString("m_lblA.AccessibleName");
            this.m_lblA.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblA.Anchor")));
            this.m_lblA.AutoSize = ((bool)(resources.GetObject("m_lblA.AutoSize")));
            this.m_lblA.BackColor = System.Drawing.Color.Transparent;
            this.m_lblA.BorderColor = System.Drawing.Color.Red;
            this.m_lblA.CausesValidation = false;
            this.m_lblA.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblA.Dock")));
            this.m_lblA.Enabled = ((bool)(resources.GetObject("m_lblA.Enabled")));
            this.m_lblA.Font = ((System.Drawing.Font)(resources.GetObject("m_lblA.Font")));
            this.m_lblA.ForeColor = System.Drawing.Color.Black;
            this.m_lblA.Image = ((System.Drawing.Image)(resources.GetObject("m_lblA.Image")));
            this.m_lblA.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblA.ImageAlign")));
            this.m_lblA.ImageIndex = ((int)(resources.GetObject("m_lblA.ImageIndex")));
            this.m_lblA.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblA.ImeMode")));
            this.m_lblA.Location = ((System.Drawing.Point)(resources.GetObject("m_lblA.Location")));
            this.m_lblA.Name = "m_lblA";
            this.m_lblA.PaintBorder = false;
            this.m_lblA.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblA.RightToLeft")));
            this.m_lblA.Size = ((System.Drawing.Size)(resources.GetObject("m_lblA.Size")));
            this.m_lblA.TabIndex = ((int)(resources.GetObject("m_lblA.TabIndex")));
            this.m_lblA.Text = resources.GetString("m_lblA.Text");
            this.m_lblA.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblA.TextAlign")));
            this.m_lblA.Visible = ((bool)(resources.GetObject("m_lblA.Visible")));
            this.m_lblA.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingNormal;
            this.m_lblA.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            // 
            // m_lblB
            // 
            this.m_lblB.AccessibleDescription = resources.GetString("m_lblB.AccessibleDescription");
            this.m_lblB.AccessibleName = resources.GetString("m_lblB.AccessibleName");
            this.m_lblB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblB.Anchor")));
            this.m_lblB.AutoSize = ((bool)(resources.GetObject("m_lblB.AutoSize")));
            this.m_lblB.BackColor = System.Drawing.Color.Transparent;
            this.m_lblB.BorderColor = System.Drawing.Color.Red;
            this.m_lblB.CausesValidation = false;
            this.m_lblB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblB.Dock")));
            this.m_lblB.Enabled = ((bool)(resources.GetObject("m_lblB.Enabled")));
            this.m_lblB.Font = ((System.Drawing.Font)(resources.GetObject("m_lblB.Font")));
            this.m_lblB.ForeColor = System.Drawing.Color.Black;
            this.m_lblB.Image = ((System.Drawing.Image)(resources.GetObject("m_lblB.Image")));
            this.m_lblB.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblB.ImageAlign")));
            this.m_lblB.ImageIndex = ((int)(resources.GetObject("m_lblB.ImageIndex")));
            this.m_lblB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblB.ImeMode")));
            this.m_lblB.Location = ((System.Drawing.Point)(resources.GetObject("m_lblB.Location")));
            this.m_lblB.Name = "m_lblB";
            this.m_lblB.PaintBorder = false;
            this.m_lblB.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblB.RightToLeft")));
            this.m_lblB.Size = ((System.Drawing.Size)(resources.GetObject("m_lblB.Size")));
            this.m_lblB.TabIndex = ((int)(resources.GetObject("m_lblB.TabIndex")));
            this.m_lblB.Text = resources.GetString("m_lblB.Text");
            this.m_lblB.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblB.TextAlign")));
            this.m_lblB.Visible = ((bool)(resources.GetObject("m_lblB.Visible")));
            this.m_lblB.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingNormal;
            this.m_lblB.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            // 
            // scalableLabel1
            // 
            this.scalableLabel1.AccessibleDescription = resources.GetString("scalableLabel1.AccessibleDescription");
            this.scalableLabel1.AccessibleName = resources.GetString("scalableLabel1.AccessibleName");
            this.scalableLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("scalableLabel1.Anchor")));
            this.scalableLabel1.AutoSize = ((bool)(resources.GetObject("scalableLabel1.AutoSize")));
            this.scalableLabel1.BackColor = System.Drawing.Color.Transparent;
            this.scalableLabel1.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel1.CausesValidation = false;
            this.scalableLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("scalableLabel1.Dock")));
            this.scalableLabel1.Enabled = ((bool)(resources.GetObject("scalableLabel1.Enabled")));
            this.scalableLabel1.Font = ((System.Drawing.Font)(resources.GetObject("scalableLabel1.Font")));
            this.scalableLabel1.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel1.Image = ((System.Drawing.Image)(resources.GetObject("scalableLabel1.Image")));
            this.scalableLabel1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("scalableLabel1.ImageAlign")));
            this.scalableLabel1.ImageIndex = ((int)(resources.GetObject("scalableLabel1.ImageIndex")));
            this.scalableLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("scalableLabel1.ImeMode")));
            this.scalableLabel1.Location = ((System.Drawing.Point)(resources.GetObject("scalableLabel1.Location")));
            this.scalableLabel1.Name = "scalableLabel1";
            this.scalableLabel1.PaintBorder = false;
            this.scalableLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("scalableLabel1.RightToLeft")));
            this.scalableLabel1.Size = ((System.Drawing.Size)(resources.GetObject("scalableLabel1.Size")));
            this.scalableLabel1.TabIndex = ((int)(resources.GetObject("scalableLabel1.TabIndex")));
            this.scalableLabel1.Text = resources.GetString("scalableLabel1.Text");
            this.scalableLabel1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("scalableLabel1.TextAlign")));
            this.scalableLabel1.Visible = ((bool)(resources.GetObject("scalableLabel1.Visible")));
            this.scalableLabel1.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingSmall;
            this.scalableLabel1.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            // 
            // scalableLabel2
            // 
            this.scalableLabel2.AccessibleDescription = resources.GetString("scalableLabel2.AccessibleDescription");
            this.scalableLabel2.AccessibleName = resources.GetString("scalableLabel2.AccessibleName");
            this.scalableLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("scalableLabel2.Anchor")));
            this.scalableLabel2.AutoSize = ((bool)(resources.GetObject("scalableLabel2.AutoSize")));
            this.scalableLabel2.BackColor = System.Drawing.Color.Transparent;
            this.scalableLabel2.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel2.CausesValidation = false;
            this.scalableLabel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("scalableLabel2.Dock")));
            this.scalableLabel2.Enabled = ((bool)(resources.GetObject("scalableLabel2.Enabled")));
            this.scalableLabel2.Font = ((System.Drawing.Font)(resources.GetObject("scalableLabel2.Font")));
            this.scalableLabel2.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel2.Image = ((System.Drawing.Image)(resources.GetObject("scalableLabel2.Image")));
            this.scalableLabel2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("scalableLabel2.ImageAlign")));
            this.scalableLabel2.ImageIndex = ((int)(resources.GetObject("scalableLabel2.ImageIndex")));
            this.scalableLabel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("scalableLabel2.ImeMode")));
            this.scalableLabel2.Location = ((System.Drawing.Point)(resources.GetObject("scalableLabel2.Location")));
            this.scalableLabel2.Name = "scalableLabel2";
            this.scalableLabel2.PaintBorder = false;
            this.scalableLabel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("scalableLabel2.RightToLeft")));
            this.scalableLabel2.Size = ((System.Drawing.Size)(resources.GetObject("scalableLabel2.Size")));
            this.scalableLabel2.TabIndex = ((int)(resources.GetObject("scalableLabel2.TabIndex")));
            this.scalableLabel2.Text = resources.GetString("scalableLabel2.Text");
            this.scalableLabel2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("scalableLabel2.TextAlign")));
            this.scalableLabel2.Visible = ((bool)(resources.GetObject("scalableLabel2.Visible")));
            this.scalableLabel2.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingSmall;
            this.scalableLabel2.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            // 
            // scalableLabel3
            // 
            this.scalableLabel3.AccessibleDescription = resources.GetString("scalableLabel3.AccessibleDescription");
            this.scalableLabel3.AccessibleName = resources.GetString("scalableLabel3.AccessibleName");
            this.scalableLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("scalableLabel3.Anchor")));
            this.scalableLabel3.AutoSize = ((bool)(resources.GetObject("scalableLabel3.AutoSize")));
            this.scalableLabel3.BackColor = System.Drawing.Color.Transparent;
            this.scalableLabel3.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel3.CausesValidation = false;
            this.scalableLabel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("scalableLabel3.Dock")));
            this.scalableLabel3.Enabled = ((bool)(resources.GetObject("scalableLabel3.Enabled")));
            this.scalableLabel3.Font = ((System.Drawing.Font)(resources.GetObject("scalableLabel3.Font")));
            this.scalableLabel3.ForeColor = System.Drawing.Color.Black;
            this.scalableLabel3.Image = ((System.Drawing.Image)(resources.GetObject("scalableLabel3.Image")));
            this.scalableLabel3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("scalableLabel3.ImageAlign")));
            this.scalableLabel3.ImageIndex = ((int)(resources.GetObject("scalableLabel3.ImageIndex")));
            this.scalableLabel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("scalableLabel3.ImeMode")));
            this.scalableLabel3.Location = ((System.Drawing.Point)(resources.GetObject("scalableLabel3.Location")));
            this.scalableLabel3.Name = "scalableLabel3";
            this.scalableLabel3.PaintBorder = false;
            this.scalableLabel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("scalableLabel3.RightToLeft")));
            this.scalableLabel3.Size = ((System.Drawing.Size)(resources.GetObject("scalableLabel3.Size")));
            this.scalableLabel3.TabIndex = ((int)(resources.GetObject("scalableLabel3.TabIndex")));
            this.scalableLabel3.Text = resources.GetString("scalableLabel3.Text");
            this.scalableLabel3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("scalableLabel3.TextAlign")));
            this.scalableLabel3.Visible = ((bool)(resources.GetObject("scalableLabel3.Visible")));
            this.scalableLabel3.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingSmall;
            this.scalableLabel3.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            // 
            // btnNumericEditable1
            // 
            this.btnNumericEditable1.AccessibleDescription = resources.GetString("btnNumericEditable1.AccessibleDescription");
            this.btnNumericEditable1.AccessibleName = resources.GetString("btnNumericEditable1.AccessibleName");
            this.btnNumericEditable1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnNumericEditable1.Anchor")));
            this.btnNumericEditable1.BackColor = System.Drawing.Color.Transparent;
            this.btnNumericEditable1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNumericEditable1.BackgroundImage")));
            this.btnNumericEditable1.BorderColor = System.Drawing.Color.Red;
            this.btnNumericEditable1.DisplayValueAsInteger = false;
            this.btnNumericEditable1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnNumericEditable1.Dock")));
            this.btnNumericEditable1.Editable = true;
            this.btnNumericEditable1.Enabled = ((bool)(resources.GetObject("btnNumericEditable1.Enabled")));
            this.btnNumericEditable1.Font = ((System.Drawing.Font)(resources.GetObject("btnNumericEditable1.Font")));
            this.btnNumericEditable1.ForeColor = System.Drawing.Color.Black;
            this.btnNumericEditable1.Icon = null;
            this.btnNumericEditable1.IconLocation = new System.Drawing.Point(0, 0);
            this.btnNumericEditable1.IconSize = new System.Drawing.Size(0, 0);
            this.btnNumericEditable1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnNumericEditable1.ImeMode")));
            this.btnNumericEditable1.InActive = false;
            this.btnNumericEditable1.Location = ((System.Drawing.Point)(resources.GetObject("btnNumericEditable1.Location")));
            this.btnNumericEditable1.Name = "btnNumericEditable1";
            this.btnNumericEditable1.NegativeMode = false;
            this.btnNumericEditable1.PaintBorder = false;
            this.btnNumericEditable1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnNumericEditable1.RightToLeft")));
            this.btnNumericEditable1.Size = ((System.Drawing.Size)(resources.GetObject("btnNumericEditable1.Size")));
            this.btnNumericEditable1.TabIndex = ((int)(resources.GetObject("btnNumericEditable1.TabIndex")));
            this.btnNumericEditable1.Text = resources.GetString("btnNumericEditable1.Text");
            this.btnNumericEditable1.TextCentered = ((bool)(resources.GetObject("btnNumericEditable1.TextCentered")));
            this.btnNumericEditable1.TextXOffset = ((int)(resources.GetObject("btnNumericEditable1.TextXOffset")));
            this.btnNumericEditable1.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnNumericEditable1.Visible = ((bool)(resources.GetObject("btnNumericEditable1.Visible")));
            this.btnNumericEditable1.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingSmall;
            this.btnNumericEditable1.AlraLioFontStyle = AlraLio.UI.EFontStyle.eRegular;
            this.btnNumericEditable1.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            // 
            // btnNumericEditable2
            // 
            this.btnNumericEditable2.AccessibleDescription = resources.GetString("btnNumericEditable2.AccessibleDescription");
            this.btnNumericEditable2.AccessibleName = resources.GetString("btnNumericEditable2.AccessibleName");
            this.btnNumericEditable2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnNumericEditable2.Anchor")));
            this.btnNumericEditable2.BackColor = System.Drawing.Color.Transparent;
            this.btnNumericEditable2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNumericEditable2.BackgroundImage")));
            this.btnNumericEditable2.BorderColor = System.Drawing.Color.Red;
            this.btnNumericEditable2.DisplayValueAsInteger = false;
            this.btnNumericEditable2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnNumericEditable2.Dock")));
            this.btnNumericEditable2.Editable = true;
            this.btnNumericEditable2.Enabled = ((bool)(resources.GetObject("btnNumericEditable2.Enabled")));
            this.btnNumericEditable2.Font = ((System.Drawing.Font)(resources.GetObject("btnNumericEditable2.Font")));
            this.btnNumericEditable2.ForeColor = System.Drawing.Color.Black;
            this.btnNumericEditable2.Icon = null;
            this.btnNumericEditable2.IconLocation = new System.Drawing.Point(0, 0);
            this.btnNumericEditable2.IconSize = new System.Drawing.Size(0, 0);
            this.btnNumericEditable2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnNumericEditable2.ImeMode")));
            this.btnNumericEditable2.InActive = false;
            this.btnNumericEditable2.Location = ((System.Drawing.Point)(resources.GetObject("btnNumericEditable2.Location")));
            this.btnNumericEditable2.Name = "btnNumericEditable2";
            this.btnNumericEditable2.NegativeMode = false;
            this.btnNumericEditable2.PaintBorder = false;
            this.btnNumericEditable2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnNumericEditable2.RightToLeft")));
            this.btnNumericEditable2.Size = ((System.Drawing.Size)(resources.GetObject("btnNumericEditable2.Size")));
            this.btnNumericEditable2.TabIndex = ((int)(resources.GetObject("btnNumericEditable2.TabIndex")));
            this.btnNumericEditable2.Text = resources.GetString("btnNumericEditable2.Text");
            this.btnNumericEditable2.TextCentered = ((bool)(resources.GetObject("btnNumericEditable2.TextCentered")));
            this.btnNumericEditable2.TextXOffset = ((int)(resources.GetObject("btnNumericEditable2.TextXOffset")));
            this.btnNumericEditable2.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnNumericEditable2.Visible = ((bool)(resources.GetObject("btnNumericEditable2.Visible")));
            this.btnNumericEditable2.AlraLioFontSize = AlraLio.UI.EFontSize.eScalingSmall;
            this.btnNumericEditable2.AlraLioFontStyle = AlraLio.UI.EFontStyle.eRegular;
            this.btnNumericEditable2.AlraLioFontType = AlraLio.UI.EFontType.eStandard;
            // 
            // PnlEditableLABWidget
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_lblL);
            this.Controls.Add(this.m_btnL);
            this.Controls.Add(this.m_btnA);
            this.Controls.Add(this.m_btnB);
            this.Controls.Add(this.m_lblA);
            this.Controls.Add(this.m_lblB);
            this.Controls.Add(this.scalableLabel1);
            this.Controls.Add(this.scalableLabel2);
            this.Controls.Add(this.scalableLabel3);
            this.Controls.Add(this.btnNumericEditable1);
            this.Controls.Add(this.btnNumericEditable2);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PnlEditableLABWidget";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }

		private void FireLABChanged(float l, float a, float b)
		{
			// Each float widens to double exactly, so a float such as 0.1f arrives as
			// 0.100000001490116, not 0.1.
			OnLABChangedEvent(new CIELABCOORD(Convert.ToDouble(l), Convert.ToDouble(a), Convert.ToDouble(b)));
		}

		private void LValueChanged(float fValue)
		{
			// The changed value comes from the event argument while the other two are read back
			// from their buttons, so subscribers always receive all three components. For example,
			// L* set to 60 with a* 12.5 and b* -3 yields (60, 12.5, -3).
			FireLABChanged(fValue, m_btnA.GetValue(), m_btnB.GetValue());
		}

		private void AValueChanged(float fValue)
		{
			FireLABChanged(m_btnL.GetValue(), fValue, m_btnB.GetValue());
		}

		private void BValueChanged(float fValue)
		{
			FireLABChanged(m_btnL.GetValue(), m_btnA.GetValue(), fValue);
		}
		#endregion
	}
}
