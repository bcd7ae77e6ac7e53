/*
 * Runs one modal change-password session. ChangePassword clears the three fields, subscribes
 * OnPasswordChanged to the view's submit event and blocks in ShowDialog, and each submit made
 * while the dialog is open goes to the change password logic. A SUCCESS result also submits the
 * new password to the model, records the change and closes the dialog, which returns control to
 * ChangePassword. INVALID and MISMATCH show a localized message and leave the dialog open for
 * another try. The _bChanged flag is the only state carried from the handler back to the caller.
 */
using System;
using System.Windows.Forms;
using GenericGUI;

namespace ATSIICore.Password
{
    /// <summary>
    /// Shows the change password view and applies what the user submits through the change
    /// password logic, telling the user when the current password is wrong or the new ones differ.
    /// </summary>
    public class ChangePasswordLauncher : IChangePasswordLauncher
    {
        private readonly IChangePasswordView _view;
        private readonly IChangePasswordLogic _logic;
        private readonly IChangePasswordModel _model;
        /// <summary>
        /// May be null: messages are then not shown, and exceptions from the update are not caught
        /// here.
        /// </summary>
        private readonly IErrorShower _errorShower;
        /// <summary>
        /// Set by OnPasswordChanged while ShowDialog is running and returned by ChangePassword once
        /// the dialog has closed.
        /// </summary>
        private bool _bChanged;

        public ChangePasswordLauncher(IChangePasswordView view, IChangePasswordLogic logic, IChangePasswordModel model, IErrorShower errorShower)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            if (logic == null)
            {
                throw new ArgumentNullException("logic");
            }
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            _view = view;
            _logic = logic;
            _model = model;
            _errorShower = errorShower;
        }

        /// <summary>
        /// Show the view modal to the parent until the password was changed or the user closed it.
        /// </summary>
        /// <returns>true if the password was changed.</returns>
        public bool ChangePassword(IWin32Window parent)
        {
            // Reset on each call so that a success from an earlier session is not reported again.
            _bChanged = false;
            _view.CurrentPassword = string.Empty;
            _view.ChangedPassword = string.Empty;
            _view.ChangedPasswordValidate = string.Empty;
            // Subscribed only while the dialog is shown; the finally block removes it, so repeated
            // calls don't attach the handler twice and run each submit twice.
            _view.PasswordChangedEvent += OnPasswordChanged;
            try
            {
                _view.ShowDialog(parent);
            }
            finally
            {
                _view.PasswordChangedEvent -= OnPasswordChanged;
            }
            return _bChanged;
        }

        private void OnPasswordChanged()
        {
            _view.SubmitSelected = true;
            try
            {
                string strChangedPassword = _view.ChangedPassword;
                EChangePasswordState eState = _logic.UpdatePassword(_view.CurrentPassword, strChangedPassword, _view.ChangedPasswordValidate);
                // Any other state leaves the dialog open without a message.
                switch (eState)
                {
                    case EChangePasswordState.SUCCESS:
                        // the user now holds the new password
                        _model.SubmitPassword(new Password(strChangedPassword));
                        _bChanged = true;
                        _view.Close();
                        break;
                    case EChangePasswordState.INVALID:
                        ShowError(ResourceBundleATSIICore.GetResourceBundle().GetString("The entered password is not correct"));
                        break;
                    case EChangePasswordState.MISMATCH:
                        ShowError(ResourceBundleATSIICore.GetResourceBundle().GetString("Passwords do not match."));
                        break;
                }
            }
            catch (Exception e) when (_errorShower != null)
            {
                // Reached only when an error shower exists; without one, the when filter lets the
                // exception leave the handler unchanged.
                _errorShower.PopupErrorMessageBox(e);
            }
            finally
            {
                // Clears the submit highlight set at the start, whatever the outcome, including an
                // exception.
                _view.SubmitSelected = false;
            }
        }

        private void ShowError(string strMessage)
        {
            if (_errorShower != null)
            {
                _errorShower.PopupErrorMessageBox(new ApplicationException(strMessage));
            }
        }
    }
}
