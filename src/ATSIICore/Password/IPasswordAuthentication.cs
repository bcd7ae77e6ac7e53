namespace ATSIICore.Password
{
    /// <summary>
    /// Interface for a password authentication encapsulating the password
    /// validation logic.
    /// </summary>
    public interface IPasswordAuthentication
    {
        /// <summary>
        /// Takes no input, so the implementation decides how the password is obtained and checked.
        /// </summary>
        bool IsAuthenticated();
    }
}
