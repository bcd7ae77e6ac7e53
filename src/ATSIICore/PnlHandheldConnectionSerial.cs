/*
 * A panel for choosing how a handheld instrument connects: through the instrument or through a
 * serial port. It offers a port list and an editable instrument name. Its properties read and
 * write the designer's controls directly. Button clicks and list selections are passed on as
 * argument-less events for the owner to act on.
 */
using System;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace ATSIICore
{
    public partial class PnlHandheldConnectionSerial : ScalablePanel
    {
        public PnlHandheldConnectionSerial()
        {
            InitializeComponent();
            // Replaces the designer's fixed list title with the localized string.
            m_lstbxPorts.ListBoxTitle = ResourceBundleATSIICore.GetResourceBundle().GetString("Available Serial Ports");
        }

        #region Events
        public event AlraLio.Utility.GenericEventHandler ConnectThroughInstrument;
        public event AlraLio.Utility.GenericEventHandler ConnectThroughSerialPort;
        public event AlraLio.Utility.GenericEventHandler ComPortChanged;
        #endregion

        public bool ConnectedThroughInstrumentSelected
        {
            get { return m_btnConnectionInstrument.Selected; }
            set
            {
                // Selected is written only when the value actually differs.
                if (value != m_btnConnectionInstrument.Selected)
                {
                    m_btnConnectionInstrument.Selected = value;
                }
            }
        }

        /// <summary>
        /// Write-only; the button and its label are enabled or disabled together.
        /// </summary>
        public bool ConnectedThroughInstrumentEnabled
        {
            set
            {
                m_btnConnectionInstrument.Enabled = value;
                m_lblConnectThroughInstrument.Enabled = value;
            }
        }

        public bool EnabledInstrumentNameLabel
        {
            get { return m_lblInstrumentName.Enabled; }
            set { m_lblInstrumentName.Enabled = value; }
        }

        public bool EnabledInstrumentNameEdit
        {
            get { return m_btnInstrumentName.Enabled; }
            set { m_btnInstrumentName.Enabled = value; }
        }

        public string InstrumentName
        {
            get { return m_btnInstrumentName.Text; }
            set { m_btnInstrumentName.Text = value; }
        }

        public bool ConnectedThroughSerialPortSelected
        {
            get { return m_btnConnectionSerial.Selected; }
            set
            {
                if (value != m_btnConnectionSerial.Selected)
                {
                    m_btnConnectionSerial.Selected = value;
                }
            }
        }

        /// <summary>
        /// Write-only; the serial button and its label are switched together.
        /// </summary>
        public bool ConnectedThroughSerialEnabled
        {
            set
            {
                m_btnConnectionSerial.Enabled = value;
                m_lblConnectThroughSerial.Enabled = value;
            }
        }

        public bool EnabledSerialPortListBox
        {
            get { return m_lstbxPorts.Enabled; }
            set { m_lstbxPorts.Enabled = value; }
        }

        /// <summary>
        /// The list is cleared first, so each call replaces the shown ports instead of appending to
        /// them.
        /// </summary>
        public void SetAvailableComPorts(string[] strComPorts)
        {
            m_lstbxPorts.RemoveAllItems();
            m_lstbxPorts.AddItems(strComPorts, AlraLio.UI.Enums.EListBoxItemType.TEXT_ONLY);
        }

        public void SetSelectedComPortIndex(int iIndex)
        {
            m_lstbxPorts.SelectListBoxIndex(iIndex);
        }

        public int GetSelectedComPortIndex()
        {
            return m_lstbxPorts.GetSelectedIndex();
        }

        #region On Event Methods
        private void OnConnectInstrument(object sender, EventArgs e)
        {
            // Carries no sender or arguments, so handlers read the panel's properties to learn its
            // state.
            AlraLio.Utility.GenericEventHandlerHelper.FireEvent(ConnectThroughInstrument);
        }

        private void OnConnectSerialPort(object sender, EventArgs e)
        {
            AlraLio.Utility.GenericEventHandlerHelper.FireEvent(ConnectThroughSerialPort);
        }

        private void FireComPortChanged(object sender, EventArgs e)
        {
            AlraLio.Utility.GenericEventHandlerHelper.FireEvent(ComPortChanged);
        }

        #endregion

        #region IDispose

        /// <summary>
        /// Disposes the designer's component container only when disposing and when it exists, then
        /// the base panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
