using System.Windows.Forms;

namespace ATSIICore.Password
{
    /// <summary>
    /// View interface describing the controls on a enter password GUI.
    /// </summary>
    public interface IEnterPasswordView: IWin32Window
    {
        /// <summary>
        /// Hands out the raw text only. The model methods expect a Password instead.
        /// </summary>
        string GetEnteredPassword();

        /// <summary>
        /// Both events use parameterless delegates, so handlers receive no data and must query the
        /// view, for example through GetEnteredPassword.
        /// </summary>
        event PasswordEntered ePasswordEntered;

        event PasswordChangeRequest ePasswordChangeRequest;

        void CloseView();
        /// <summary>
        /// Get or set if the submit button has been selected.
        /// </summary>
        bool SubmitSelected { get; set; }
        /// <summary>
        /// Get or set if the change password button has been selected.
        /// </summary>
        bool ChangePasswordSelected { get; set; }
    }
}
