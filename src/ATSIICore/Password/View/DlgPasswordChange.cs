/*
 * Builds the change-password form in code and exposes its three masked fields and the submit
 * highlight through IChangePasswordView. Property getters read the edit boxes directly, while
 * setters pass the change to SynchronizedInvokeHelper.ExecuteOnCreateThread with the form as
 * target. Clicking the submit button only raises PasswordChangedEvent; checking, storing and
 * closing are left to whoever subscribed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.Utility;

namespace ATSIICore.Password.View
{
    /// <summary>
    /// Dialog to change the password: the current password, the new password and the new password
    /// again; the submit button raises PasswordChangedEvent (the launcher checks and stores them).
    /// </summary>
    public class DlgPasswordChange : FrmTemplate, IChangePasswordView
    {
        #region Event
        /// <summary>
        /// Raised on each submit click; with no subscriber, a click does nothing.
        /// </summary>
        public event Action PasswordChangedEvent;
        #endregion

        private ScalableLabel _lblCurrentPassword;
        private BtnEditBox _btnCurrentPassword;
        private ScalableLabel _lblChangedPassword;
        private BtnEditBox _btnChangedPassword;
        private ScalableLabel _lblChangedPasswordValidate;
        private BtnEditBox _btnChangedPasswordValidate;
        private BtnActionHighlighted _btnSubmitPassword;

        #region Constructors
        public DlgPasswordChange()
        {
            InitializeComponent();

            // Called after InitializeComponent, so the whole fixed-pixel layout is already in
            // place when it runs.
            AdjustFormToUsersResolution();
        }
        #endregion Constructors

        #region Properties
        public string CurrentPassword
        {
            get
            {
                return _btnCurrentPassword.GetValue();
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    _btnCurrentPassword.Text = value;
                });
            }
        }

        public string ChangedPassword
        {
            get
            {
                return _btnChangedPassword.GetValue();
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    _btnChangedPassword.Text = value;
                });
            }
        }

        public string ChangedPasswordValidate
        {
            get
            {
                return _btnChangedPasswordValidate.GetValue();
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    _btnChangedPasswordValidate.Text = value;
                });
            }
        }

        public bool SubmitSelected
        {
            get
            {
                return _btnSubmitPassword.Selected;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    _btnSubmitPassword.Selected = value;
                });
            }
        }
        #endregion Properties

        #region Private Methods
        /// <summary>
        /// Lays out a single 300-pixel column at x 24 on a 348 by 342 client area, leaving 24
        /// pixels at each side (24 + 300 + 24 = 348). Each row takes 72 pixels: a 22-pixel label,
        /// then its 36-pixel box 26 below it (52 to 78), ending at 114 and leaving 10 pixels before
        /// the next label at 124. The button at 278 is 40 high, so it ends at 318, 24 pixels above
        /// the bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            _lblCurrentPassword = CreateLabel("_lblCurrentPassword", "CURRENT PASSWORD", 52);
            _btnCurrentPassword = CreateEditBox("_btnCurrentPassword", 78);
            _lblChangedPassword = CreateLabel("_lblChangedPassword", "NEW PASSWORD", 124);
            _btnChangedPassword = CreateEditBox("_btnChangedPassword", 150);
            _lblChangedPasswordValidate = CreateLabel("_lblChangedPasswordValidate", "CONFIRM NEW PASSWORD", 196);
            _btnChangedPasswordValidate = CreateEditBox("_btnChangedPasswordValidate", 222);

            _btnSubmitPassword = new BtnActionHighlighted();
            _btnSubmitPassword.SuspendLayout();
            _btnSubmitPassword.Name = "_btnSubmitPassword";
            _btnSubmitPassword.Text = GetString("CHANGE PASSWORD");
            _btnSubmitPassword.BackColor = Color.Transparent;
            _btnSubmitPassword.ForeColor = Color.White;
            _btnSubmitPassword.Location = new Point(24, 278);
            _btnSubmitPassword.Size = new Size(300, 40);
            _btnSubmitPassword.AlraLioFontSize = EFontSize.ENormal;
            _btnSubmitPassword.AlraLioFontStyle = EFontStyle.EBold;
            _btnSubmitPassword.AlraLioFontType = EFontType.ETigerStudio;
            _btnSubmitPassword.Click += new EventHandler(OnSubmitPasswordClicked);
            _btnSubmitPassword.ResumeLayout(false);

            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            CenterPanelVisible = true;
            CloseVisible = true;
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(348, 342);
            Text = GetString("CHANGE PASSWORD");
            Name = "DlgPasswordChange";
            Controls.Add(_btnSubmitPassword);
            Controls.Add(_btnChangedPasswordValidate);
            Controls.Add(_lblChangedPasswordValidate);
            Controls.Add(_btnChangedPassword);
            Controls.Add(_lblChangedPassword);
            Controls.Add(_btnCurrentPassword);
            Controls.Add(_lblCurrentPassword);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Keys are English phrases looked up in the ATSIICore resource bundle.
        /// </summary>
        private static string GetString(string strKey)
        {
            return ResourceBundleATSIICore.GetResourceBundle().GetString(strKey);
        }

        private static ScalableLabel CreateLabel(string strName, string strKey, int iTop)
        {
            ScalableLabel lbl = new ScalableLabel();
            lbl.Name = strName;
            lbl.Text = GetString(strKey);
            lbl.BackColor = Color.FromArgb(196, 204, 210);
            lbl.BorderColor = Color.FromArgb(196, 204, 210);
            lbl.CausesValidation = false;
            lbl.ForeColor = Color.FromArgb(91, 91, 91);
            lbl.PaintBorder = false;
            lbl.AlraLioFontSize = EFontSize.ENormal;
            lbl.AlraLioFontStyle = EFontStyle.EBold;
            lbl.AlraLioFontType = EFontType.ETigerStudio;
            // Only the vertical position differs between labels; size, colours and font are
            // shared.
            lbl.Location = new Point(24, iTop);
            lbl.Size = new Size(300, 22);
            return lbl;
        }

        private static BtnEditBox CreateEditBox(string strName, int iTop)
        {
            BtnEditBox btn = new BtnEditBox();
            btn.Name = strName;
            btn.BackColor = Color.Transparent;
            btn.ForeColor = Color.FromArgb(91, 91, 91);
            // All three boxes get the same '*' password character, so the current, new and
            // confirmation entries are typed alike.
            btn.PasswordChar = '*';
            btn.PreventKeyboard = false;
            btn.RoundCorners = 10;
            btn.Location = new Point(24, iTop);
            btn.Size = new Size(300, 36);
            return btn;
        }

        private void OnSubmitPasswordClicked(object sender, EventArgs e)
        {
            FirePasswordChanged();
        }

        private void FirePasswordChanged()
        {
            if (PasswordChangedEvent != null)
            {
                PasswordChangedEvent();
            }
        }
        #endregion Private Methods
    }
}
