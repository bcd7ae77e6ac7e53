using System;
using System.Windows.Forms;

namespace ATSIICore.Password
{
    /// <summary>
    /// View interface describing the GUI for changing a user's password.
    /// </summary>
    public interface IChangePasswordView
    {
        /// <summary>
        /// Event occurring whenever the password was changed.
        /// </summary>
        event System.Action PasswordChangedEvent;

        /// <summary>
        /// Ends the dialog from code. The user's choice is carried by ShowDialog's result and by
        /// SubmitSelected.
        /// </summary>
        void Close();

        /// <summary>
        /// Get or set the currently entered password in plain text.
        /// </summary>
        string CurrentPassword { get; set; }
        /// <summary>
        /// Get or set the changed password entered.
        /// </summary>
        string ChangedPassword { get; set; }
        /// <summary>
        /// Get or set the changed password entered to validate
        /// the first password entered.
        /// </summary>
        string ChangedPasswordValidate { get; set; }

        /// <summary>
        /// Get or set if the submit button has been selected.
        /// </summary>
        bool SubmitSelected { get; set; }

        /// <summary>
        /// Open up the dialog.
        /// </summary>
        /// <param name="owner">The parent window to be modal for.</param>
        /// <returns>The result.</returns>
        DialogResult ShowDialog(IWin32Window owner);
    }
}
