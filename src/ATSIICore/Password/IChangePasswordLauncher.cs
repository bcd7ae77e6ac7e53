using System.Windows.Forms;

namespace ATSIICore.Password
{
    /// <summary>
    /// Interface for a password launcher display the necessary valid
    /// GUI for handling the change password process.
    /// </summary>
    public interface IChangePasswordLauncher
    {
        /// <summary>
        /// Shows the change-password UI owned by parent and returns the outcome as a bool.
        /// </summary>
        bool ChangePassword(IWin32Window parent);
    }
}
