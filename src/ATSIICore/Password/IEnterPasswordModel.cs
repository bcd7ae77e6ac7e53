namespace ATSIICore.Password
{
    /// <summary>
    /// Domain model interface describing the entering of a password.
    /// </summary>
    public interface IEnterPasswordModel
    {
        /// <summary>
        /// Takes the Password type, while the views expose the entered text as a plain string.
        /// </summary>
        bool SubmitPassword(Password enteredPassword);
    }
}
