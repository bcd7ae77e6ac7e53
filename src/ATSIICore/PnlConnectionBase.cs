/*
 * Keeps a connected flag and makes exactly one of four pictures visible, picked by that flag
 * together with Enabled. Setting Connected, a change of Enabled and each added child control all
 * redo the pick, so the shown picture follows the latest state. The protected click handlers have
 * the EventHandler signature, so derived panels can hook them to their pictures, and OnPnlClicked
 * raises the event that matches the current state.
 */
using System;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace ATSIICore
{
    /// <summary>
    ///     Base of the instrument connection panels: four pictures (connected / disconnected, each also in a
    ///     disabled look) of which only the current state shows; a click raises ConnectedClicked or DisconnectedClicked.
    /// </summary>
    public class PnlConnectionBase : ScalablePanel
    {
        protected ScalablePictureBox m_pctrbxConnected;
        protected ScalablePictureBox m_pctrbxDisconnected;
        protected ScalablePictureBox m_pctrbxDisconnectedDisabled;
        protected ScalablePictureBox m_pctrbxConnectedDisabled;
        /// <summary>
        /// Starts false, so a new panel shows a disconnected picture until Connected is set.
        /// </summary>
        private bool _bConnected;

        public event EventHandler ConnectedClicked;
        public event EventHandler DisconnectedClicked;

        public bool Connected
        {
            get { return _bConnected; }
            set { _bConnected = value; ShowState(); }
        }

        protected void OnConnectedClicked(object sender, EventArgs e)
        {
            // Raised with the panel as sender, not the clicked picture, so subscribers always see
            // the panel itself.
            ConnectedClicked?.Invoke(this, e);
        }

        protected void OnDisconnectedClicked(object sender, EventArgs e)
        {
            DisconnectedClicked?.Invoke(this, e);
        }

        protected void OnPnlClicked(object sender, EventArgs e)
        {
            if (_bConnected)
            {
                OnConnectedClicked(sender, e);
            }
            else
            {
                OnDisconnectedClicked(sender, e);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ShowState();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Pictures added after Connected or Enabled changed get the matching visibility at
            // once instead of keeping their own Visible value.
            ShowState();
        }

        // Shows only the picture of the current state.
        private void ShowState()
        {
            // Example: connected while disabled makes only m_pctrbxConnectedDisabled visible.
            // Pictures still null, as while a derived constructor is adding controls, are skipped
            // by SetVisible.
            SetVisible(m_pctrbxConnected, _bConnected && Enabled);
            SetVisible(m_pctrbxConnectedDisabled, _bConnected && !Enabled);
            SetVisible(m_pctrbxDisconnected, !_bConnected && Enabled);
            SetVisible(m_pctrbxDisconnectedDisabled, !_bConnected && !Enabled);
        }

        private static void SetVisible(System.Windows.Forms.Control control, bool bVisible)
        {
            if (control != null)
            {
                control.Visible = bVisible;
            }
        }
    }
}
