/*
 * Password entry dialog acting as an IEnterPasswordView: clicking submit or change raises
 * ePasswordEntered or ePasswordChangeRequest, and a listener can read the typed text through
 * GetEnteredPassword and close the dialog with CloseView. The Selected flags of both buttons can
 * be set from any thread because the setters marshal onto the thread that created the form.
 */
using System;
using System.ComponentModel;
using AlraLio.UI;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.Utility;

namespace ATSIICore.Password.View
{
    /// <summary>
    /// Summary description for DlgPasswordEntry.
    /// </summary>
    public partial class DlgPasswordEntry : FrmTemplate, IEnterPasswordView
    {
        #region Event
        public event PasswordEntered ePasswordEntered;
        public event PasswordChangeRequest ePasswordChangeRequest;
        #endregion

        #region Constructors
        public DlgPasswordEntry()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            AdjustFormToUsersResolution();

            LaunchWindow = true;
        }

        /// <summary>
        /// Returns whatever the edit box holds at call time; the events carry no arguments, so
        /// handlers fetch the text here.
        /// </summary>
        public string GetEnteredPassword()
        {
            return _btnPassword.GetValue();
        }

        public void CloseView()
        {
            Close();
        }
        #endregion Constructors

        #region Properties
        public bool SubmitSelected
        {
            // Read directly without marshalling, unlike the setter.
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

        public bool ChangePasswordSelected
        {
            get
            {
                return _btnChangePassword.Selected;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    _btnChangePassword.Selected = value;
                });
            }
        }
        #endregion Properties

        #region Private Methods
        private void OnSubmitPasswordClicked(object sender, EventArgs e)
        {
            FirePasswordEntered();
        }

        private void OnChangePasswordClicked(object sender, EventArgs e)
        {
            FireChangePassword();
        }
        /// <summary>
        /// With no subscribers the click does nothing; the null check avoids invoking a null
        /// delegate.
        /// </summary>
        private void FirePasswordEntered()
        {
            if (ePasswordEntered != null)
            {
                ePasswordEntered();
            }
        }

        private void FireChangePassword()
        {
            if (ePasswordChangeRequest != null)
            {
                ePasswordChangeRequest();
            }
        }
        #endregion Private Methods
    }
}
