/*
 * Connects an enter-password view to the password model. The constructor subscribes to both view
 * events, and each handler highlights its button while it works and clears it in a finally block.
 * A correct entry closes the view. A change request runs the launcher modally with the view as
 * owner and closes the view when the launcher reports a change. Exceptions are shown through the
 * error shower when one was given and otherwise propagate out of the handler.
 */
using System;
using GenericGUI;

namespace ATSIICore.Password
{
    /// <summary>
    /// Presenter of the enter password view: submits the entered password to the model and closes
    /// the view once it is correct; a change password request opens the change password view, and a
    /// successful change authenticates the user as well.
    /// </summary>
    public class EnterPasswordPresenter
    {
        private readonly IEnterPasswordView _view;
        private readonly IChangePasswordModel _model;
        private readonly IChangePasswordLauncher _changePasswordLauncher;
        private readonly IErrorShower _errorShower;

        public EnterPasswordPresenter(IEnterPasswordView view, IChangePasswordModel model, IChangePasswordLauncher changePasswordLauncher, IErrorShower errorShower)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            _view = view;
            _model = model;
            // Optional: without a launcher, change requests are ignored.
            _changePasswordLauncher = changePasswordLauncher;
            _errorShower = errorShower;
            _view.ePasswordEntered += OnPasswordEntered;
            _view.ePasswordChangeRequest += OnPasswordChangeRequest;
        }

        private void OnPasswordEntered()
        {
            _view.SubmitSelected = true;
            try
            {
                // A wrong entry keeps the view open; the message appears only if an error shower
                // exists.
                if (_model.SubmitPassword(new Password(_view.GetEnteredPassword())))
                {
                    _view.CloseView();
                }
                else if (_errorShower != null)
                {
                    _errorShower.PopupErrorMessageBox(new ApplicationException(
                        ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid password entered.")));
                }
            }
            catch (Exception e) when (_errorShower != null)
            {
                _errorShower.PopupErrorMessageBox(e);
            }
            finally
            {
                _view.SubmitSelected = false;
            }
        }

        private void OnPasswordChangeRequest()
        {
            if (_changePasswordLauncher == null)
            {
                return;
            }
            _view.ChangePasswordSelected = true;
            try
            {
                // Blocks until the change dialog closes; true only when the launcher reports that
                // the password was changed.
                if (_changePasswordLauncher.ChangePassword(_view))
                {
                    _view.CloseView();
                }
            }
            catch (Exception e) when (_errorShower != null)
            {
                _errorShower.PopupErrorMessageBox(e);
            }
            finally
            {
                _view.ChangePasswordSelected = false;
            }
        }
    }
}
