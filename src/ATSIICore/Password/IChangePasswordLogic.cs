namespace ATSIICore.Password
{
    /// <summary>
    /// Interface for a change password logic taking three password
    /// strings and returning the result of updating the password.
    /// </summary>
    public interface IChangePasswordLogic
    {
        /// <summary>
        /// Takes the current password and the new one entered twice. INVALID means the current
        /// password was wrong, and MISMATCH means the two new entries differ.
        /// </summary>
        EChangePasswordState UpdatePassword(string strCurrentPassword, string strChangedPassword, string strValidatedPassword);
    }
}
