/*
 * Shows the target and tolerance data for one tint of a loaded ink in three child editor widgets:
 * density, dot gain and print contrast. A caller first hands over the ink with SetTargetInk, then
 * calls SetTintIndex to push that tint's data into the widgets. Calling SetTintIndex before an ink
 * is set throws. The three Set...EditableForAttributeType methods route one flag to the widget
 * that matches an attribute type, and the three Visible properties pass straight through to the
 * widgets. Print contrast data is optional: if it cannot be fetched or shown, its widget is
 * hidden.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ATSIICore.Targets;

namespace ATSIICore.UI
{
    public class PnlTarTolTintAttributes : AlraLio.UI.Scalable.Control.ScalablePanel
    {
        /// <summary>
        /// InitializeComponent builds these three widgets and adds them to Controls, so they are
        /// non-null once the constructor returns.
        /// </summary>
        private PnlTarTolDataWidget m_pnlTarTolDensity;
        private PnlTarTolDataWidget m_pnlTarTolDotGain;
        private PnlTarTolDataWidget m_pnlTarTolPrintContrast;
        /// <summary>
        /// Stays null until SetTargetInk is called, and SetTintIndex refuses to run while it is
        /// null.
        /// </summary>
        private TargetInk m_targetInk;
    
        public PnlTarTolTintAttributes()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Only stores the reference. The widgets keep showing their old data until the next
        /// SetTintIndex call.
        /// </summary>
        public void SetTargetInk(TargetInk targetInk)
        {
            if (targetInk == null)
            {
                throw new ArgumentNullException("targetInk");
            }

            m_targetInk = targetInk;
        }

        /// <summary>
        /// Density and dot gain are set outside the try block, so an exception from either reaches
        /// the caller and leaves the later widgets unchanged.
        /// </summary>
        public void SetTintIndex(int iTintPercent)
        {
            if (m_targetInk == null)
            {
                throw new ApplicationException("Target Ink has not been loaded.");
            }

            m_pnlTarTolDensity.SetTarTolData(m_targetInk.GetTintDensityTarTol(iTintPercent));
            m_pnlTarTolDotGain.SetTarTolData(m_targetInk.GetTintDotGainTarTol(iTintPercent));

            // Any exception from fetching or applying this tint's print contrast data is swallowed
            // and hides the widget. A later call that succeeds makes it visible again.
            try
            {
                m_pnlTarTolPrintContrast.SetTarTolData(m_targetInk.GetTintPrintContrastTarTol(iTintPercent));

                m_pnlTarTolPrintContrast.Visible = true;
            }
            catch
            {
                m_pnlTarTolPrintContrast.Visible = false;
            }
        }

        /// <summary>
        /// Only density, dot gain and print contrast are accepted, and any other attribute type
        /// throws. The two methods below use the same mapping for the action and control tolerance
        /// flags.
        /// </summary>
        public void SetTargetEditableForAttributeType(EAttributeType attributeType, bool editable)
        {
            switch (attributeType)
            {
                case EAttributeType.ATTRIBUTE_DENSITY:
                    m_pnlTarTolDensity.TargetEditable = editable;
                    break;
                case EAttributeType.ATTRIBUTE_DOT_GAIN:
                    m_pnlTarTolDotGain.TargetEditable = editable;
                    break;
                case EAttributeType.ATTRIBUTE_PRINT_CONTRAST:
                    m_pnlTarTolPrintContrast.TargetEditable = editable;
                    break;
                default:
                    throw new ApplicationException(string.Format("The AttributeType [{0}] is not valid for this method",
                                                                 attributeType));
            }
        }

        public void SetActionToleranceEditableForAttributeType(EAttributeType attributeType, bool editable)
        {
            switch (attributeType)
            {
                case EAttributeType.ATTRIBUTE_DENSITY:
                    m_pnlTarTolDensity.ActionToleranceEditable = editable;
                    break;
                case EAttributeType.ATTRIBUTE_DOT_GAIN:
                    m_pnlTarTolDotGain.ActionToleranceEditable = editable;
                    break;
                case EAttributeType.ATTRIBUTE_PRINT_CONTRAST:
                    m_pnlTarTolPrintContrast.ActionToleranceEditable = editable;
                    break;
                default:
                    throw new ApplicationException(string.Format("The AttributeType [{0}] is not valid for this method",
                                                                 attributeType));
            }
        }

        public void SetControlToleranceEditableForAttributeType(EAttributeType attributeType, bool editable)
        {
            switch (attributeType)
            {
                case EAttributeType.ATTRIBUTE_DENSITY:
                    m_pnlTarTolDensity.ControlToleranceEditable = editable;
                    break;
                case EAttributeType.ATTRIBUTE_DOT_GAIN:
                    m_pnlTarTolDotGain.ControlToleranceEditable = editable;
                    break;
                case EAttributeType.ATTRIBUTE_PRINT_CONTRAST:
                    m_pnlTarTolPrintContrast.ControlToleranceEditable = editable;
                    break;
                default:
                    throw new ApplicationException(string.Format("The AttributeType [{0}] is not valid for this method",
                                                                 attributeType));
            }
        }

        /// <summary>
        /// The getter returns the widget's Control.Visible, which reads false while this panel
        /// itself is not shown, even after true was set.
        /// </summary>
        [Description("Whether or not the Density TarTol Edit Panel is visible.")]
        [Category("Custom")]
        [DefaultValue(true)]
        [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
        public bool DensityVisible
        {
            get { return m_pnlTarTolDensity.Visible; }
            set { m_pnlTarTolDensity.Visible = value; }
        }

        [Description("Whether or not the Dot Gain TarTol Edit Panel is visible.")]
        [Category("Custom")]
        [DefaultValue(true)]
        [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
        public bool DotGainVisible
        {
            get { return m_pnlTarTolDotGain.Visible; }
            set { m_pnlTarTolDotGain.Visible = value; }
        }

        /// <summary>
        /// Every SetTintIndex call overwrites this value, depending on whether the print contrast
        /// data could be applied.
        /// </summary>
        [Description("Whether or not the Print Contrast TarTol Edit Panel is visible.")]
        [Category("Custom")]
        [DefaultValue(true)]
        [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
        public bool PrintContrastVisible
        {
            get { return m_pnlTarTolPrintContrast.Visible; }
            set { m_pnlTarTolPrintContrast.Visible = value; }
        }

        #region Component Designer generated code
        /// <summary>
        /// Each widget's layout and appearance values are read from this class's resource file,
        /// except Name and the transparent BackColor. Controls are added in reverse display order.
        /// That order sets the z-order, which WinForms also uses when laying out docked children.
        /// ResumeLayout(false) skips an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PnlTarTolTintAttributes));
            this.m_pnlTarTolDensity = new PnlTarTolDataWidget();
            this.m_pnlTarTolDotGain = new PnlTarTolDataWidget();
            this.m_pnlTarTolPrintContrast = new PnlTarTolDataWidget();
            this.SuspendLayout();
            // 
            // m_pnlTarTolDensity
            // 
            this.m_pnlTarTolDensity.AccessibleDescription = resources.GetString("m_pnlTarTolDensity.AccessibleDescription");
            this.m_pnlTarTolDensity.AccessibleName = resources.GetString("m_pnlTarTolDensity.AccessibleName");
            this.m_pnlTarTolDensity.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlTarTolDensity.Anchor"));
            this.m_pnlTarTolDensity.AutoScroll = ((bool)(resources.GetObject("m_pnlTarTolDensity.AutoScroll")));
            this.m_pnlTarTolDensity.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolDensity.AutoScrollMargin")));
            this.m_pnlTarTolDensity.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolDensity.AutoScrollMinSize")));
            this.m_pnlTarTolDensity.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolDensity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlTarTolDensity.BackgroundImage")));
            this.m_pnlTarTolDensity.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlTarTolDensity.Dock"));
            this.m_pnlTarTolDensity.Enabled = ((bool)(resources.GetObject("m_pnlTarTolDensity.Enabled")));
            this.m_pnlTarTolDensity.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlTarTolDensity.Font")));
            this.m_pnlTarTolDensity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlTarTolDensity.ImeMode")));
            this.m_pnlTarTolDensity.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlTarTolDensity.Location")));
            this.m_pnlTarTolDensity.Name = "m_pnlTarTolDensity";
            this.m_pnlTarTolDensity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlTarTolDensity.RightToLeft")));
            this.m_pnlTarTolDensity.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolDensity.Size")));
            this.m_pnlTarTolDensity.TabIndex = ((int)(resources.GetObject("m_pnlTarTolDensity.TabIndex")));
            this.m_pnlTarTolDensity.Visible = ((bool)(resources.GetObject("m_pnlTarTolDensity.Visible")));
            // 
            // m_pnlTarTolDotGain
            // 
            this.m_pnlTarTolDotGain.AccessibleDescription = resources.GetString("m_pnlTarTolDotGain.AccessibleDescription");
            this.m_pnlTarTolDotGain.AccessibleName = resources.GetString("m_pnlTarTolDotGain.AccessibleName");
            this.m_pnlTarTolDotGain.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlTarTolDotGain.Anchor"));
            this.m_pnlTarTolDotGain.AutoScroll = ((bool)(resources.GetObject("m_pnlTarTolDotGain.AutoScroll")));
            this.m_pnlTarTolDotGain.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolDotGain.AutoScrollMargin")));
            this.m_pnlTarTolDotGain.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolDotGain.AutoScrollMinSize")));
            this.m_pnlTarTolDotGain.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolDotGain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlTarTolDotGain.BackgroundImage")));
            this.m_pnlTarTolDotGain.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlTarTolDotGain.Dock"));
            this.m_pnlTarTolDotGain.Enabled = ((bool)(resources.GetObject("m_pnlTarTolDotGain.Enabled")));
            this.m_pnlTarTolDotGain.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlTarTolDotGain.Font")));
            this.m_pnlTarTolDotGain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlTarTolDotGain.ImeMode")));
            this.m_pnlTarTolDotGain.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlTarTolDotGain.Location")));
            this.m_pnlTarTolDotGain.Name = "m_pnlTarTolDotGain";
            this.m_pnlTarTolDotGain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlTarTolDotGain.RightToLeft")));
            this.m_pnlTarTolDotGain.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolDotGain.Size")));
            this.m_pnlTarTolDotGain.TabIndex = ((int)(resources.GetObject("m_pnlTarTolDotGain.TabIndex")));
            this.m_pnlTarTolDotGain.Visible = ((bool)(resources.GetObject("m_pnlTarTolDotGain.Visible")));
            // 
            // m_pnlTarTolPrintContrast
            // 
            this.m_pnlTarTolPrintContrast.AccessibleDescription = resources.GetString("m_pnlTarTolPrintContrast.AccessibleDescription");
            this.m_pnlTarTolPrintContrast.AccessibleName = resources.GetString("m_pnlTarTolPrintContrast.AccessibleName");
            this.m_pnlTarTolPrintContrast.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlTarTolPrintContrast.Anchor"));
            this.m_pnlTarTolPrintContrast.AutoScroll = ((bool)(resources.GetObject("m_pnlTarTolPrintContrast.AutoScroll")));
            this.m_pnlTarTolPrintContrast.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolPrintContrast.AutoScrollMargin")));
            this.m_pnlTarTolPrintContrast.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolPrintContrast.AutoScrollMinSize")));
            this.m_pnlTarTolPrintContrast.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlTarTolPrintContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlTarTolPrintContrast.BackgroundImage")));
            this.m_pnlTarTolPrintContrast.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlTarTolPrintContrast.Dock"));
            this.m_pnlTarTolPrintContrast.Enabled = ((bool)(resources.GetObject("m_pnlTarTolPrintContrast.Enabled")));
            this.m_pnlTarTolPrintContrast.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlTarTolPrintContrast.Font")));
            this.m_pnlTarTolPrintContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlTarTolPrintContrast.ImeMode")));
            this.m_pnlTarTolPrintContrast.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlTarTolPrintContrast.Location")));
            this.m_pnlTarTolPrintContrast.Name = "m_pnlTarTolPrintContrast";
            this.m_pnlTarTolPrintContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlTarTolPrintContrast.RightToLeft")));
            this.m_pnlTarTolPrintContrast.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlTarTolPrintContrast.Size")));
            this.m_pnlTarTolPrintContrast.TabIndex = ((int)(resources.GetObject("m_pnlTarTolPrintContrast.TabIndex")));
            this.m_pnlTarTolPrintContrast.Visible = ((bool)(resources.GetObject("m_pnlTarTolPrintContrast.Visible")));
            // 
            // PnlTarTolTintAttributes
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_pnlTarTolPrintContrast);
            this.Controls.Add(this.m_pnlTarTolDotGain);
            this.Controls.Add(this.m_pnlTarTolDensity);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PnlTarTolTintAttributes";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion
    }
}
