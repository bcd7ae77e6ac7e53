/*
 * Shows the connection state of an instrument as one image on a WinForms panel that holds fourteen
 * stacked picture boxes. Each refresh hides every box and then shows one, chosen by the stored
 * connected flag, the panel's Enabled state, the application type read from ApplicationOptions
 * and, for a connected Exact setup, the handheld connection type. Setting Connected or toggling
 * Enabled triggers a refresh. Clicks on the panel or on any image are forwarded through
 * ePanelClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Connection.Handheld;
using ATSIICore.UI;
using AlraLio.Colors.Data;
using AlraLio.Colors.Lab;
using AlraLio.Colors.Spectrum;
using AlraLio.ColorWarehouse;
using AlraLio.Localization;
using AlraLio.UI.Scalable.Control;
using AlraLio.Utility.Application;
using Timer = System.Windows.Forms.Timer;

namespace ATSIICore
{
    public class PnlConnectionInstrument : ScalablePanel
    {
        #region Fields

        private ScalablePictureBox m_pctrbxConnected;
        private ScalablePictureBox m_pctrbxDisconnectedDisabled;
        private ScalablePictureBox m_pctrbxConnectedDisabled;
        private ScalablePictureBox m_pctrbxDisconnected;
        private ScalablePictureBox m_pctrbxCapConnected;
        private ScalablePictureBox m_pctrbxCapConnectedDisabled;
        private ScalablePictureBox m_pctrbxCapDisconnected;
        private ScalablePictureBox m_pctrbxCapDisconnectedDisabled;
        private ScalablePictureBox m_pctrbxExactConnected;
        private ScalablePictureBox m_pctrbxExactConnectedDisabled;
        private ScalablePictureBox m_pctrbxExactDisconnected;
        private ScalablePictureBox m_pctrbxExactDisconnectedDisabled;
        private ScalablePictureBox m_pctrbxExactConnectedBt;
        private ScalablePictureBox m_pctrbxExactConnectedBtDisabled;
        /// <summary>
        /// Last value given to Connected, false until first set; kept so an Enabled change can
        /// redraw without a new value.
        /// </summary>
        private bool m_bConnected;

        #endregion Fields

        #region Constructors

        public PnlConnectionInstrument()
        {
            InitializeComponent();
            // The chosen image depends on Enabled, so toggling it reselects the image using the
            // stored connected flag.
            EnabledChanged += OnEnabledStateChanged;
        }

        #endregion Constructors
        #region Public Properties

        /// <summary>
        /// Write-only; every set redraws, even when the value is unchanged.
        /// </summary>
        public virtual bool Connected
        {
            set
            {
                m_bConnected = value;
                UpdateVisibleImage(m_bConnected, Enabled);
            }
        }

        #endregion Public Properties
        #region Private Methods

        /// <summary>
        /// Clears all fourteen boxes so the caller can make exactly one visible afterwards.
        /// </summary>
        private void MakeAllButtonsInvisible()
        {
            m_pctrbxConnected.Visible = false;
            m_pctrbxDisconnected.Visible = false;
            m_pctrbxConnectedDisabled.Visible = false;
            m_pctrbxDisconnectedDisabled.Visible = false;

            m_pctrbxCapConnected.Visible = false;
            m_pctrbxCapDisconnected.Visible = false;
            m_pctrbxCapConnectedDisabled.Visible = false;
            m_pctrbxCapDisconnectedDisabled.Visible = false;

            m_pctrbxExactConnected.Visible = false;
            m_pctrbxExactConnectedDisabled.Visible = false;
            m_pctrbxExactDisconnected.Visible = false;
            m_pctrbxExactDisconnectedDisabled.Visible = false;

            m_pctrbxExactConnectedBt.Visible = false;
            m_pctrbxExactConnectedBtDisabled.Visible = false;
        }

        /// <summary>
        /// Hides all images, then shows the one for the given state. For example, connected true,
        /// enabled false, Exact and Bluetooth shows m_pctrbxExactConnectedBtDisabled.
        /// </summary>
        private void UpdateVisibleImage(bool bConnected, bool bEnabled)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the same method; the return stops this
                // thread from also touching the controls.
                Invoke(new UpdateVisibleImageDelegate(UpdateVisibleImage), bConnected, bEnabled);
                return;
            }

            // Read on every call rather than cached, so a changed application type shows on the
            // next refresh.
            EApplicationType eApplicationType = ApplicationOptions.ApplicationType;
            // Hiding and showing happen between SuspendLayout and ResumeLayout(false), so layout
            // is not redone for each visibility change.
            SuspendLayout();
            MakeAllButtonsInvisible();
            if (bConnected)
            {
                if (bEnabled)
                {
                    switch (eApplicationType)
                    {
                        case EApplicationType.Spectro:
                            m_pctrbxConnected.Visible = true;
                            break;

                        case EApplicationType.Cap:
                            m_pctrbxCapConnected.Visible = true;
                            break;

                        case EApplicationType.Exact:
                            // Only Exact has a Bluetooth variant, and only for connected states.
                            if (HandheldConnectionType == EConnectionType.Bluetooth)
                            {
                                m_pctrbxExactConnectedBt.Visible = true;
                            }
                            else
                            {
                                m_pctrbxExactConnected.Visible = true;
                            }
                            break;
                        default:
                            // Reached only for a type not listed here; every image has already
                            // been hidden, so the panel shows nothing and the exception goes to
                            // the caller.
                            throw new ArgumentOutOfRangeException(string.Format("Application Type {0} not recognized", eApplicationType));
                    }
                }
                else
                {
                    switch (eApplicationType)
                    {
                        case EApplicationType.Spectro:
                            m_pctrbxConnectedDisabled.Visible = true;
                            break;

                        case EApplicationType.Cap:
                            m_pctrbxCapConnectedDisabled.Visible = true;
                            break;

                        case EApplicationType.Exact:
                            if (HandheldConnectionType == EConnectionType.Bluetooth)
                            {
                                m_pctrbxExactConnectedBtDisabled.Visible = true;
                            }
                            else
                            {
                                m_pctrbxExactConnectedDisabled.Visible = true;
                            }
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(string.Format("Application Type {0} not recognized", eApplicationType));
                    }
                }
            }
            else
            {
                if (bEnabled)
                {
                    switch (eApplicationType)
                    {
                        case EApplicationType.Spectro:
                            m_pctrbxDisconnected.Visible = true;
                            break;

                        case EApplicationType.Cap:
                            m_pctrbxCapDisconnected.Visible = true;
                            break;

                        case EApplicationType.Exact:
                            // Disconnected Exact uses one image whatever the connection type.
                            m_pctrbxExactDisconnected.Visible = true;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(string.Format("Application Type {0} not recognized", eApplicationType));
                    }
                }
                else
                {
                    switch (eApplicationType)
                    {
                        case EApplicationType.Spectro:
                            m_pctrbxDisconnectedDisabled.Visible = true;
                            break;

                        case EApplicationType.Cap:
                            m_pctrbxCapDisconnectedDisabled.Visible = true;
                            break;

                        case EApplicationType.Exact:
                            m_pctrbxExactDisconnectedDisabled.Visible = true;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(string.Format("Application Type {0} not recognized", eApplicationType));
                    }
                }
            }
            ResumeLayout(false);
        }

        #endregion Private Methods

        #region Properties

        /// <summary>
        /// Read only when Exact and connected. Setting it does not redraw; the new value shows on
        /// the next Connected set or Enabled change.
        /// </summary>
        public EConnectionType HandheldConnectionType { get; set; }

        #endregion Properties

        #region Events

        /// <summary>
        /// Raised for clicks on the panel and on every image. The sender is the clicked control,
        /// not necessarily this panel.
        /// </summary>
        public event EventHandler ePanelClicked;

        #endregion Events

        #region Protected Methods

        protected void OnPnlClicked(object sender, EventArgs e)
        {
            FirePanelClicked(sender, e);
        }

        /// <summary>
        /// Behaves like OnPnlClicked; which handler an image is wired to does not change the event
        /// raised.
        /// </summary>
        protected void OnConnectedClicked(object sender, EventArgs e)
        {
            FirePanelClicked(sender, e);
        }

        protected void OnDisconnectedClicked(object sender, EventArgs e)
        {
            FirePanelClicked(sender, e);
        }

        /// <summary>
        /// The handler is copied to a local before the null check, so the same delegate instance is
        /// both tested and called. Virtual so a subclass can change how clicks are raised.
        /// </summary>
        protected virtual void FirePanelClicked(object sender, EventArgs e)
        {
            EventHandler handler = ePanelClicked;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        #endregion Protected Methods

        #region  Event Handlers

        /// <summary>
        /// Uses the current Enabled value at the time of the event.
        /// </summary>
        private void OnEnabledStateChanged(object sender, EventArgs e)
        {
            UpdateVisibleImage(m_bConnected, Enabled);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the fourteen picture boxes and loads their layout and images from the resources.
        /// Each box gets red as its transparent color and is wired to the connected or disconnected
        /// click handler by its group, and all boxes are added to this panel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlConnectionInstrument));
            m_pctrbxConnected = new ScalablePictureBox();
            m_pctrbxDisconnected = new ScalablePictureBox();
            m_pctrbxDisconnectedDisabled = new ScalablePictureBox();
            m_pctrbxConnectedDisabled = new ScalablePictureBox();
            m_pctrbxCapConnected = new ScalablePictureBox();
            m_pctrbxCapConnectedDisabled = new ScalablePictureBox();
            m_pctrbxCapDisconnected = new ScalablePictureBox();
            m_pctrbxCapDisconnectedDisabled = new ScalablePictureBox();
            m_pctrbxExactConnected = new ScalablePictureBox();
            m_pctrbxExactConnectedDisabled = new ScalablePictureBox();
            m_pctrbxExactDisconnected = new ScalablePictureBox();
            m_pctrbxExactDisconnectedDisabled = new ScalablePictureBox();
            m_pctrbxExactConnectedBt = new ScalablePictureBox();
            m_pctrbxExactConnectedBtDisabled = new ScalablePictureBox();
            ((ISupportInitialize)m_pctrbxConnected).BeginInit();
            ((ISupportInitialize)m_pctrbxDisconnected).BeginInit();
            ((ISupportInitialize)m_pctrbxDisconnectedDisabled).BeginInit();
            ((ISupportInitialize)m_pctrbxConnectedDisabled).BeginInit();
            ((ISupportInitialize)m_pctrbxCapConnected).BeginInit();
            ((ISupportInitialize)m_pctrbxCapConnectedDisabled).BeginInit();
            ((ISupportInitialize)m_pctrbxCapDisconnected).BeginInit();
            ((ISupportInitialize)m_pctrbxCapDisconnectedDisabled).BeginInit();
            ((ISupportInitialize)m_pctrbxExactConnected).BeginInit();
            ((ISupportInitialize)m_pctrbxExactConnectedDisabled).BeginInit();
            ((ISupportInitialize)m_pctrbxExactDisconnected).BeginInit();
            ((ISupportInitialize)m_pctrbxExactDisconnectedDisabled).BeginInit();
            ((ISupportInitialize)m_pctrbxExactConnectedBt).BeginInit();
            ((ISupportInitialize)m_pctrbxExactConnectedBtDisabled).BeginInit();
            SuspendLayout();
            // 
            // m_pctrbxConnected
            // 
            resources.ApplyResources(m_pctrbxConnected, "m_pctrbxConnected");
            m_pctrbxConnected.BackColor = Color.Transparent;
            m_pctrbxConnected.Name = "m_pctrbxConnected";
            m_pctrbxConnected.TabStop = false;
            m_pctrbxConnected.TransparentColor = Color.Red;
            m_pctrbxConnected.Click += OnConnectedClicked;
            // 
            // m_pctrbxDisconnected
            // 
            resources.ApplyResources(m_pctrbxDisconnected, "m_pctrbxDisconnected");
            m_pctrbxDisconnected.BackColor = Color.Transparent;
            m_pctrbxDisconnected.Name = "m_pctrbxDisconnected";
            m_pctrbxDisconnected.TabStop = false;
            m_pctrbxDisconnected.TransparentColor = Color.Red;
            m_pctrbxDisconnected.Click += OnDisconnectedClicked;
            // 
            // m_pctrbxDisconnectedDisabled
            // 
            resources.ApplyResources(m_pctrbxDisconnectedDisabled, "m_pctrbxDisconnectedDisabled");
            m_pctrbxDisconnectedDisabled.BackColor = Color.Transparent;
            m_pctrbxDisconnectedDisabled.Name = "m_pctrbxDisconnectedDisabled";
            m_pctrbxDisconnectedDisabled.TabStop = false;
            m_pctrbxDisconnectedDisabled.TransparentColor = Color.Red;
            m_pctrbxDisconnectedDisabled.Click += OnDisconnectedClicked;
            // 
            // m_pctrbxConnectedDisabled
            // 
            resources.ApplyResources(m_pctrbxConnectedDisabled, "m_pctrbxConnectedDisabled");
            m_pctrbxConnectedDisabled.BackColor = Color.Transparent;
            m_pctrbxConnectedDisabled.Name = "m_pctrbxConnectedDisabled";
            m_pctrbxConnectedDisabled.TabStop = false;
            m_pctrbxConnectedDisabled.TransparentColor = Color.Red;
            m_pctrbxConnectedDisabled.Click += OnConnectedClicked;
            // 
            // m_pctrbxCapConnected
            // 
            resources.ApplyResources(m_pctrbxCapConnected, "m_pctrbxCapConnected");
            m_pctrbxCapConnected.BackColor = Color.Transparent;
            m_pctrbxCapConnected.Name = "m_pctrbxCapConnected";
            m_pctrbxCapConnected.TabStop = false;
            m_pctrbxCapConnected.TransparentColor = Color.Red;
            m_pctrbxCapConnected.Click += OnConnectedClicked;
            // 
            // m_pctrbxCapConnectedDisabled
            // 
            resources.ApplyResources(m_pctrbxCapConnectedDisabled, "m_pctrbxCapConnectedDisabled");
            m_pctrbxCapConnectedDisabled.BackColor = Color.Transparent;
            m_pctrbxCapConnectedDisabled.Name = "m_pctrbxCapConnectedDisabled";
            m_pctrbxCapConnectedDisabled.TabStop = false;
            m_pctrbxCapConnectedDisabled.TransparentColor = Color.Red;
            m_pctrbxCapConnectedDisabled.Click += OnConnectedClicked;
            // 
            // m_pctrbxCapDisconnected
            // 
            resources.ApplyResources(m_pctrbxCapDisconnected, "m_pctrbxCapDisconnected");
            m_pctrbxCapDisconnected.BackColor = Color.Transparent;
            m_pctrbxCapDisconnected.Name = "m_pctrbxCapDisconnected";
            m_pctrbxCapDisconnected.TabStop = false;
            m_pctrbxCapDisconnected.TransparentColor = Color.Red;
            m_pctrbxCapDisconnected.Click += OnDisconnectedClicked;
            // 
            // m_pctrbxCapDisconnectedDisabled
            // 
            resources.ApplyResources(m_pctrbxCapDisconnectedDisabled, "m_pctrbxCapDisconnectedDisabled");
            m_pctrbxCapDisconnectedDisabled.BackColor = Color.Transparent;
            m_pctrbxCapDisconnectedDisabled.Name = "m_pctrbxCapDisconnectedDisabled";
            m_pctrbxCapDisconnectedDisabled.TabStop = false;
            m_pctrbxCapDisconnectedDisabled.TransparentColor = Color.Red;
            m_pctrbxCapDisconnectedDisabled.Click += OnDisconnectedClicked;
            // 
            // m_pctrbxExactConnected
            // 
            resources.ApplyResources(m_pctrbxExactConnected, "m_pctrbxExactConnected");
            m_pctrbxExactConnected.Name = "m_pctrbxExactConnected";
            m_pctrbxExactConnected.TabStop = false;
            m_pctrbxExactConnected.TransparentColor = Color.FromArgb(255, 0, 0);
            m_pctrbxExactConnected.Click += OnConnectedClicked;
            // 
            // m_pctrbxExactConnectedDisabled
            // 
            resources.ApplyResources(m_pctrbxExactConnectedDisabled, "m_pctrbxExactConnectedDisabled");
            m_pctrbxExactConnectedDisabled.Name = "m_pctrbxExactConnectedDisabled";
            m_pctrbxExactConnectedDisabled.TabStop = false;
            m_pctrbxExactConnectedDisabled.TransparentColor = Color.FromArgb(255, 0, 0);
            m_pctrbxExactConnectedDisabled.Click += OnConnectedClicked;
            // 
            // m_pctrbxExactDisconnected
            // 
            resources.ApplyResources(m_pctrbxExactDisconnected, "m_pctrbxExactDisconnected");
            m_pctrbxExactDisconnected.Name = "m_pctrbxExactDisconnected";
            m_pctrbxExactDisconnected.TabStop = false;
            m_pctrbxExactDisconnected.TransparentColor = Color.FromArgb(255, 0, 0);
            m_pctrbxExactDisconnected.Click += OnDisconnectedClicked;
            // 
            // m_pctrbxExactDisconnectedDisabled
            // 
            resources.ApplyResources(m_pctrbxExactDisconnectedDisabled, "m_pctrbxExactDisconnectedDisabled");
            m_pctrbxExactDisconnectedDisabled.Name = "m_pctrbxExactDisconnectedDisabled";
            m_pctrbxExactDisconnectedDisabled.TabStop = false;
            m_pctrbxExactDisconnectedDisabled.TransparentColor = Color.FromArgb(255, 0, 0);
            m_pctrbxExactDisconnectedDisabled.Click += OnDisconnectedClicked;
            // 
            // m_pctrbxExactConnectedBt
            // 
            resources.ApplyResources(m_pctrbxExactConnectedBt, "m_pctrbxExactConnectedBt");
            m_pctrbxExactConnectedBt.Name = "m_pctrbxExactConnectedBt";
            m_pctrbxExactConnectedBt.TabStop = false;
            m_pctrbxExactConnectedBt.TransparentColor = Color.FromArgb(255, 0, 0);
            m_pctrbxExactConnectedBt.Click += OnConnectedClicked;
            // 
            // m_pctrbxExactConnectedBtDisabled
            // 
            resources.ApplyResources(m_pctrbxExactConnectedBtDisabled, "m_pctrbxExactConnectedBtDisabled");
            m_pctrbxExactConnectedBtDisabled.Name = "m_pctrbxExactConnectedBtDisabled";
            m_pctrbxExactConnectedBtDisabled.TabStop = false;
            m_pctrbxExactConnectedBtDisabled.TransparentColor = Color.FromArgb(255, 0, 0);
            m_pctrbxExactConnectedBtDisabled.Click += OnConnectedClicked;
            // 
            // PnlConnectionInstrument
            // 
            BackColor = Color.Transparent;
            Controls.Add(m_pctrbxExactConnectedBtDisabled);
            Controls.Add(m_pctrbxExactConnectedBt);
            Controls.Add(m_pctrbxExactDisconnectedDisabled);
            Controls.Add(m_pctrbxExactDisconnected);
            Controls.Add(m_pctrbxExactConnectedDisabled);
            Controls.Add(m_pctrbxExactConnected);
            Controls.Add(m_pctrbxCapDisconnectedDisabled);
            Controls.Add(m_pctrbxCapDisconnected);
            Controls.Add(m_pctrbxCapConnectedDisabled);
            Controls.Add(m_pctrbxCapConnected);
            Controls.Add(m_pctrbxConnectedDisabled);
            Controls.Add(m_pctrbxDisconnectedDisabled);
            Controls.Add(m_pctrbxDisconnected);
            Controls.Add(m_pctrbxConnected);
            Name = "PnlConnectionInstrument";
            resources.ApplyResources(this, "$this");
            Click += OnPnlClicked;
            ((ISupportInitialize)m_pctrbxConnected).EndInit();
            ((ISupportInitialize)m_pctrbxDisconnected).EndInit();
            ((ISupportInitialize)m_pctrbxDisconnectedDisabled).EndInit();
            ((ISupportInitialize)m_pctrbxConnectedDisabled).EndInit();
            ((ISupportInitialize)m_pctrbxCapConnected).EndInit();
            ((ISupportInitialize)m_pctrbxCapConnectedDisabled).EndInit();
            ((ISupportInitialize)m_pctrbxCapDisconnected).EndInit();
            ((ISupportInitialize)m_pctrbxCapDisconnectedDisabled).EndInit();
            ((ISupportInitialize)m_pctrbxExactConnected).EndInit();
            ((ISupportInitialize)m_pctrbxExactConnectedDisabled).EndInit();
            ((ISupportInitialize)m_pctrbxExactDisconnected).EndInit();
            ((ISupportInitialize)m_pctrbxExactDisconnectedDisabled).EndInit();
            ((ISupportInitialize)m_pctrbxExactConnectedBt).EndInit();
            ((ISupportInitialize)m_pctrbxExactConnectedBtDisabled).EndInit();
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Matches UpdateVisibleImage so Invoke can pass both flags to the UI thread.
        /// </summary>
        private delegate void UpdateVisibleImageDelegate(bool bConnected, bool bEnabled);
    }
}
