namespace ATSIICore.Password
{
    /// <summary>
    /// Domain model describing the password retrievel and submission logic and 
    /// to allow the changing of the password regardless of the current password 
    /// if the user has administrative rights.
    /// </summary>
    public interface IChangePasswordModel : IEnterPasswordModel
    {
        /// <summary>
        /// Change the currently set password to the new password.
        /// </summary>
        /// <param name="changedPassword">The password to switch the password to.</param>
        void ChangePassword(Password changedPassword);
    }
}
