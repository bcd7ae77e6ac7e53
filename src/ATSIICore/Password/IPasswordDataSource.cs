namespace ATSIICore.Password
{
    /// <summary>
    /// Data source handling the management of user password.
    /// </summary>
    public interface IPasswordDataSource
    {
        /// <summary>
        /// Returns nothing. ValidatePassword is the only query this contract offers.
        /// </summary>
        void ChangePassword(string strPassword);

        bool ValidatePassword(string strPassword);
    }
}
