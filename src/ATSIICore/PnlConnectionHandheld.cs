/*
 * Builds the handheld connection panel from localized resources: four inherited picture boxes, two
 * wired to OnConnectedClicked and two to OnDisconnectedClicked, with layout suspended until all
 * are added.
 */
using AlraLio.UI.Scalable.Control;

namespace ATSIICore
{
    /// <summary>
    ///     This is the handheld instrument connection panel.
    /// </summary>
    public class PnlConnectionHandheld : PnlConnectionBase
    {

        #region Constructors

        /// <summary>
        ///     Contructor for this PnlConnectionHandheld.
        ///     Calls the InitializeComponent.
        /// </summary>
        public PnlConnectionHandheld()
        {
            // Creates the four picture boxes held in base fields, so it must run before anything
            // uses them.
            InitializeComponent();
        }

        /// <summary>
        ///     This method is required to create components when rendering this panel.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.Resources.ResourceManager(typeof(PnlConnectionHandheld));
            base.m_pctrbxConnected = new ScalablePictureBox();
            base.m_pctrbxDisconnected = new ScalablePictureBox();
            base.m_pctrbxDisconnectedDisabled = new ScalablePictureBox();
            base.m_pctrbxConnectedDisabled = new ScalablePictureBox();
            SuspendLayout();
            // 
            // m_pctrbxConnected
            // 
            m_pctrbxConnected.AccessibleDescription = resources.GetString("m_pctrbxConnected.AccessibleDescription");
            m_pctrbxConnected.AccessibleName = resources.GetString("m_pctrbxConnected.AccessibleName");
            m_pctrbxConnected.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pctrbxConnected.Anchor"));
            m_pctrbxConnected.BackColor = System.Drawing.Color.Transparent;
            m_pctrbxConnected.BackgroundImage = resources.GetObject("m_pctrbxConnected.BackgroundImage") as System.Drawing.Image;
            m_pctrbxConnected.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_pctrbxConnected.Dock"));
            m_pctrbxConnected.Enabled = (bool)(resources.GetObject("m_pctrbxConnected.Enabled"));
            m_pctrbxConnected.Font = resources.GetObject("m_pctrbxConnected.Font") as System.Drawing.Font;
            m_pctrbxConnected.Image = resources.GetObject("m_pctrbxConnected.Image") as System.Drawing.Image;
            m_pctrbxConnected.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("m_pctrbxConnected.ImeMode"));
            m_pctrbxConnected.Location = (System.Drawing.Point)(resources.GetObject("m_pctrbxConnected.Location"));
            m_pctrbxConnected.Name = "m_pctrbxConnected";
            m_pctrbxConnected.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("m_pctrbxConnected.RightToLeft"));
            m_pctrbxConnected.Size = (System.Drawing.Size)(resources.GetObject("m_pctrbxConnected.Size"));
            m_pctrbxConnected.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_pctrbxConnected.SizeMode"));
            m_pctrbxConnected.TabIndex = (int)(resources.GetObject("m_pctrbxConnected.TabIndex"));
            m_pctrbxConnected.TabStop = false;
            m_pctrbxConnected.Text = resources.GetString("m_pctrbxConnected.Text");
            m_pctrbxConnected.TransparentColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(0)), ((byte)(0)));
            m_pctrbxConnected.Visible = (bool)(resources.GetObject("m_pctrbxConnected.Visible"));
            m_pctrbxConnected.Click += new System.EventHandler(OnConnectedClicked);
            // 
            // m_pctrbxDisconnected
            // 
            m_pctrbxDisconnected.AccessibleDescription = resources.GetString("m_pctrbxDisconnected.AccessibleDescription");
            m_pctrbxDisconnected.AccessibleName = resources.GetString("m_pctrbxDisconnected.AccessibleName");
            m_pctrbxDisconnected.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pctrbxDisconnected.Anchor"));
            m_pctrbxDisconnected.BackColor = System.Drawing.Color.Transparent;
            m_pctrbxDisconnected.BackgroundImage = resources.GetObject("m_pctrbxDisconnected.BackgroundImage") as System.Drawing.Image;
            m_pctrbxDisconnected.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_pctrbxDisconnected.Dock"));
            m_pctrbxDisconnected.Enabled = (bool)(resources.GetObject("m_pctrbxDisconnected.Enabled"));
            m_pctrbxDisconnected.Font = resources.GetObject("m_pctrbxDisconnected.Font") as System.Drawing.Font;
            m_pctrbxDisconnected.Image = resources.GetObject("m_pctrbxDisconnected.Image") as System.Drawing.Image;
            m_pctrbxDisconnected.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("m_pctrbxDisconnected.ImeMode"));
            m_pctrbxDisconnected.Location = (System.Drawing.Point)(resources.GetObject("m_pctrbxDisconnected.Location"));
            m_pctrbxDisconnected.Name = "m_pctrbxDisconnected";
            m_pctrbxDisconnected.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("m_pctrbxDisconnected.RightToLeft"));
            m_pctrbxDisconnected.Size = (System.Drawing.Size)(resources.GetObject("m_pctrbxDisconnected.Size"));
            m_pctrbxDisconnected.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_pctrbxDisconnected.SizeMode"));
            m_pctrbxDisconnected.TabIndex = (int)(resources.GetObject("m_pctrbxDisconnected.TabIndex"));
            m_pctrbxDisconnected.TabStop = false;
            m_pctrbxDisconnected.Text = resources.GetString("m_pctrbxDisconnected.Text");
            m_pctrbxDisconnected.TransparentColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(0)), ((byte)(0)));
            m_pctrbxDisconnected.Visible = (bool)(resources.GetObject("m_pctrbxDisconnected.Visible"));
            m_pctrbxDisconnected.Click += new System.EventHandler(OnDisconnectedClicked);
            // 
            // m_pctrbxDisconnectedDisabled
            // 
            m_pctrbxDisconnectedDisabled.AccessibleDescription = resources.GetString("m_pctrbxDisconnectedDisabled.AccessibleDescription");
            m_pctrbxDisconnectedDisabled.AccessibleName = resources.GetString("m_pctrbxDisconnectedDisabled.AccessibleName");
            m_pctrbxDisconnectedDisabled.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pctrbxDisconnectedDisabled.Anchor"));
            m_pctrbxDisconnectedDisabled.BackColor = System.Drawing.Color.Transparent;
            m_pctrbxDisconnectedDisabled.BackgroundImage = resources.GetObject("m_pctrbxDisconnectedDisabled.BackgroundImage") as System.Drawing.Image;
            m_pctrbxDisconnectedDisabled.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_pctrbxDisconnectedDisabled.Dock"));
            m_pctrbxDisconnectedDisabled.Enabled = (bool)(resources.GetObject("m_pctrbxDisconnectedDisabled.Enabled"));
            m_pctrbxDisconnectedDisabled.Font = resources.GetObject("m_pctrbxDisconnectedDisabled.Font") as System.Drawing.Font;
            m_pctrbxDisconnectedDisabled.Image = resources.GetObject("m_pctrbxDisconnectedDisabled.Image") as System.Drawing.Image;
            m_pctrbxDisconnectedDisabled.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("m_pctrbxDisconnectedDisabled.ImeMode"));
            m_pctrbxDisconnectedDisabled.Location = (System.Drawing.Point)(resources.GetObject("m_pctrbxDisconnectedDisabled.Location"));
            m_pctrbxDisconnectedDisabled.Name = "m_pctrbxDisconnectedDisabled";
            m_pctrbxDisconnectedDisabled.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("m_pctrbxDisconnectedDisabled.RightToLeft"));
            m_pctrbxDisconnectedDisabled.Size = (System.Drawing.Size)(resources.GetObject("m_pctrbxDisconnectedDisabled.Size"));
            m_pctrbxDisconnectedDisabled.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_pctrbxDisconnectedDisabled.SizeMode"));
            m_pctrbxDisconnectedDisabled.TabIndex = (int)(resources.GetObject("m_pctrbxDisconnectedDisabled.TabIndex"));
            m_pctrbxDisconnectedDisabled.TabStop = false;
            m_pctrbxDisconnectedDisabled.Text = resources.GetString("m_pctrbxDisconnectedDisabled.Text");
            m_pctrbxDisconnectedDisabled.TransparentColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(0)), ((byte)(0)));
            m_pctrbxDisconnectedDisabled.Visible = (bool)(resources.GetObject("m_pctrbxDisconnectedDisabled.Visible"));
            m_pctrbxDisconnectedDisabled.Click += new System.EventHandler(OnDisconnectedClicked);
            // 
            // m_pctrbxConnectedDisabled
            // 
            m_pctrbxConnectedDisabled.AccessibleDescription = resources.GetString("m_pctrbxConnectedDisabled.AccessibleDescription");
            m_pctrbxConnectedDisabled.AccessibleName = resources.GetString("m_pctrbxConnectedDisabled.AccessibleName");
            m_pctrbxConnectedDisabled.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pctrbxConnectedDisabled.Anchor"));
            m_pctrbxConnectedDisabled.BackColor = System.Drawing.Color.Transparent;
            m_pctrbxConnectedDisabled.BackgroundImage = resources.GetObject("m_pctrbxConnectedDisabled.BackgroundImage") as System.Drawing.Image;
            m_pctrbxConnectedDisabled.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("m_pctrbxConnectedDisabled.Dock"));
            m_pctrbxConnectedDisabled.Enabled = (bool)(resources.GetObject("m_pctrbxConnectedDisabled.Enabled"));
            m_pctrbxConnectedDisabled.Font = resources.GetObject("m_pctrbxConnectedDisabled.Font") as System.Drawing.Font;
            m_pctrbxConnectedDisabled.Image = resources.GetObject("m_pctrbxConnectedDisabled.Image") as System.Drawing.Image;
            m_pctrbxConnectedDisabled.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("m_pctrbxConnectedDisabled.ImeMode"));
            m_pctrbxConnectedDisabled.Location = (System.Drawing.Point)(resources.GetObject("m_pctrbxConnectedDisabled.Location"));
            m_pctrbxConnectedDisabled.Name = "m_pctrbxConnectedDisabled";
            m_pctrbxConnectedDisabled.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("m_pctrbxConnectedDisabled.RightToLeft"));
            m_pctrbxConnectedDisabled.Size = (System.Drawing.Size)(resources.GetObject("m_pctrbxConnectedDisabled.Size"));
            m_pctrbxConnectedDisabled.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_pctrbxConnectedDisabled.SizeMode"));
            m_pctrbxConnectedDisabled.TabIndex = (int)(resources.GetObject("m_pctrbxConnectedDisabled.TabIndex"));
            m_pctrbxConnectedDisabled.TabStop = false;
            m_pctrbxConnectedDisabled.Text = resources.GetString("m_pctrbxConnectedDisabled.Text");
            m_pctrbxConnectedDisabled.TransparentColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(0)), ((byte)(0)));
            m_pctrbxConnectedDisabled.Visible = (bool)(resources.GetObject("m_pctrbxConnectedDisabled.Visible"));
            m_pctrbxConnectedDisabled.Click += new System.EventHandler(OnConnectedClicked);
            // 
            // PnlConnectionHandheld
            // 
            AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            AccessibleName = resources.GetString("$this.AccessibleName");
            AutoScroll = (bool)(resources.GetObject("$this.AutoScroll"));
            AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin"));
            AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize"));
            BackColor = System.Drawing.Color.Transparent;
            BackgroundImage = resources.GetObject("$this.BackgroundImage") as System.Drawing.Image;
            Controls.Add(m_pctrbxConnectedDisabled);
            Controls.Add(m_pctrbxDisconnectedDisabled);
            Controls.Add(m_pctrbxDisconnected);
            Controls.Add(m_pctrbxConnected);
            Enabled = (bool)(resources.GetObject("$this.Enabled"));
            Font = resources.GetObject("$this.Font") as System.Drawing.Font;
            ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
            Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
            Name = "PnlConnectionHandheld";
            RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
            Size = (System.Drawing.Size)(resources.GetObject("$this.Size"));
            Click += new System.EventHandler(OnPnlClicked);
            ResumeLayout(false);

        }

        #endregion

    }
}
