using System;

namespace ATSIICore.Password
{
    /// <summary>
    /// Domain model of the application password: checks the passwords the user submits against
    /// the data source, remembers whether one was correct and changes the stored password.
    /// </summary>
    public class PasswordModel : IChangePasswordModel, IPasswordAuthentication
    {
        private readonly IPasswordDataSource _dataSource;
        /// <summary>
        /// Only ever set to true: once a correct password was submitted, later wrong ones do not
        /// clear it for the life of this model.
        /// </summary>
        private bool _bAuthenticated;

        public PasswordModel(IPasswordDataSource dataSource)
        {
            if (dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }
            _dataSource = dataSource;
        }

        /// <summary>
        /// Check the entered password; the user is authenticated once a correct one was submitted.
        /// </summary>
        public bool SubmitPassword(Password enteredPassword)
        {
            if (enteredPassword == null)
            {
                throw new ArgumentNullException("enteredPassword");
            }
            bool bValid = _dataSource.ValidatePassword(enteredPassword.GetPlainText());
            if (bValid)
            {
                _bAuthenticated = true;
            }
            return bValid;
        }

        /// <summary>
        /// Store the new password, whatever the current one is.
        /// </summary>
        public void ChangePassword(Password changedPassword)
        {
            if (changedPassword == null)
            {
                throw new ArgumentNullException("changedPassword");
            }
            // Neither the current password nor IsAuthenticated is checked here; a caller that
            // needs that check must do it before calling.
            _dataSource.ChangePassword(changedPassword.GetPlainText());
        }

        public bool IsAuthenticated()
        {
            return _bAuthenticated;
        }
    }
}
