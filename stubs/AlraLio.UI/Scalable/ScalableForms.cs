// Stand-in for the vendor library AlraLio.UI.Scalable.Form: the scalable form, the dialog template and
// IKeyCallThrough (a window whose key presses can be listened to); plus markers keeping the namespaces
// AlraLio.UI.Scalable and AlraLio.UI.Scalable.MDIWindow that callers import.
using System;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace AlraLio.UI.Scalable.Form
{
    // A window that lets listeners see its key presses before its controls (KeyPreview on + KeyDown).
    public interface IKeyCallThrough
    {
        bool KeyPreview { get; set; }
        event KeyEventHandler KeyDown;
    }

    // Base form of the scalable UI.
    public class ScalableForm : System.Windows.Forms.Form, IKeyCallThrough
    {
        public ScalableForm()
        {
            AutoScaleMode = AutoScaleMode.Dpi;
        }

        // Shrinks the form with its controls (keeping the proportions) when it is larger than the working
        // area of the screen it is on.
        protected void AdjustFormToUsersResolution()
        {
            Rectangle rectWork = Screen.FromControl(this).WorkingArea;
            float fScale = Math.Min(1f, Math.Min(rectWork.Width / (float)Math.Max(1, Width), rectWork.Height / (float)Math.Max(1, Height)));
            if (fScale < 1f)
            {
                Scale(new SizeF(fScale, fScale));
            }
        }
    }

    // Base of the modal dialogs: a title at the top and a bottom bar with the Close and Cancel buttons (each
    // with a label under it), a help label, an info label and an admin label. Close raises eOnCloseEvent and
    // ends the dialog with OK, Cancel raises eOnCancelEvent and ends it with Cancel, a click on the help label
    // raises eOnHelpEvent.
    public class DlgTemplate : ScalableForm
    {
        private const int BottomBarHeight = 76;

        protected BtnKeyGray m_btnClose;
        protected BtnKeyGray m_btnCancel;
        protected ScalableLabel m_lblClose;
        protected ScalableLabel m_lblCancel;
        protected ScalableLabel m_lblHelp;
        protected ScalableLabel m_lblInfo;
        protected ScalableLabel m_lblAdmin;
        private readonly ScalableLabel _lblTitle;
        private bool _bShowHelpButton;
        private bool _bCloseMode = true;
        private bool _bCancelMode;
        private bool _bEnding;

        public event Action eOnCloseEvent;
        public event Action eOnCancelEvent;
        public event Action eOnHelpEvent;

        public DlgTemplate()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            _lblTitle = new ScalableLabel { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleCenter, AlraLioFontSize = EFontSize.Large, AlraLioFontStyle = EFontStyle.Bold };
            m_btnClose = new BtnKeyGray { Text = "OK" };
            m_btnCancel = new BtnKeyGray { Text = "X", Visible = false };
            m_lblClose = new ScalableLabel { Text = "Close", AutoSize = false, TextAlign = ContentAlignment.TopCenter };
            m_lblCancel = new ScalableLabel { Text = "Cancel", AutoSize = false, TextAlign = ContentAlignment.TopCenter, Visible = false };
            m_lblHelp = new ScalableLabel { Text = "Help", AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Visible = false, Cursor = Cursors.Hand };
            m_lblInfo = new ScalableLabel { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
            m_lblAdmin = new ScalableLabel { AutoSize = false, TextAlign = ContentAlignment.MiddleRight };
            m_btnClose.Click += m_btnClose_Click;
            m_btnCancel.Click += m_btnCancel_Click;
            m_lblHelp.Click += m_lblHelp_Click;
            Controls.AddRange(new System.Windows.Forms.Control[] { _lblTitle, m_btnClose, m_lblClose, m_btnCancel, m_lblCancel, m_lblHelp, m_lblInfo, m_lblAdmin });
            SizeOfDialog = new Size(600, 400);
        }

        // Title shown at the top of the dialog (and in its caption).
        public string TitleText
        {
            get { return _lblTitle.Text; }
            set { _lblTitle.Text = value; Text = value; }
        }

        public bool ShowHelpButton
        {
            get { return _bShowHelpButton; }
            set { _bShowHelpButton = value; m_lblHelp.Visible = value; }
        }

        // Whether the Close button is shown.
        public bool CloseMode
        {
            get { return _bCloseMode; }
            set { _bCloseMode = value; m_btnClose.Visible = value; m_lblClose.Visible = value; }
        }

        // Whether the Cancel button is shown.
        public bool CancelMode
        {
            get { return _bCancelMode; }
            set { _bCancelMode = value; m_btnCancel.Visible = value; m_lblCancel.Visible = value; }
        }

        // Client size of the dialog; the bottom bar is laid out along its bottom edge.
        public Size SizeOfDialog
        {
            get { return ClientSize; }
            set { ClientSize = value; LayoutBottomBar(); }
        }

        protected void m_btnClose_Click(object sender, EventArgs e)
        {
            EndDialog(eOnCloseEvent, DialogResult.OK);
        }

        protected void m_btnCancel_Click(object sender, EventArgs e)
        {
            EndDialog(eOnCancelEvent, DialogResult.Cancel);
        }

        private void m_lblHelp_Click(object sender, EventArgs e)
        {
            if (_bShowHelpButton)
            {
                eOnHelpEvent?.Invoke();
            }
        }

        // The close handler may be attached twice (here and by a derived designer): one click ends once.
        private void EndDialog(Action handler, DialogResult result)
        {
            if (_bEnding)
            {
                return;
            }
            _bEnding = true;
            handler?.Invoke();
            if (IsDisposed)
            {
                return;
            }
            if (Modal)
            {
                DialogResult = result;
            }
            else
            {
                Close();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                _bEnding = false;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutBottomBar();
        }

        private void LayoutBottomBar()
        {
            if (m_lblAdmin == null)
            {
                return;
            }
            int iTop = ClientSize.Height - BottomBarHeight;
            int iRight = ClientSize.Width - 8;
            m_btnClose.Location = new Point(iRight - m_btnClose.Width, iTop + 4);
            m_lblClose.SetBounds(m_btnClose.Left - 10, m_btnClose.Bottom + 2, m_btnClose.Width + 20, 22);
            m_btnCancel.Location = new Point(m_btnClose.Left - 16 - m_btnCancel.Width, iTop + 4);
            m_lblCancel.SetBounds(m_btnCancel.Left - 10, m_btnCancel.Bottom + 2, m_btnCancel.Width + 20, 22);
            m_lblHelp.SetBounds(8, iTop + 4, 60, m_btnClose.Height);
            m_lblInfo.SetBounds(76, iTop + 4, Math.Max(10, m_btnCancel.Left - 84 - 100), m_btnClose.Height);
            m_lblAdmin.SetBounds(Math.Max(76, m_btnCancel.Left - 108), iTop + 4, 100, m_btnClose.Height);
        }
    }
}

namespace AlraLio.UI.Scalable
{
    // Keeps the namespace AlraLio.UI.Scalable that callers import (its types live in .Control and .Form).
    internal static class ScalableNamespace
    {
    }
}

namespace AlraLio.UI.Scalable.MDIWindow
{
    // Keeps the namespace that callers import; none of its types are used by them.
    internal static class MDIWindowNamespace
    {
    }
}
