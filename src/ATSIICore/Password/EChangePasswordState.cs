namespace ATSIICore.Password
{
    /// <summary>
    /// Describes the result after updating the password.
    /// </summary>
    public enum EChangePasswordState
    {
        /// <summary>The password was successfully updated.</summary>
        SUCCESS,
        /// <summary>The current password entered by the user was invalid.</summary>
        INVALID,
        /// <summary>The changed and validated passwords entered don't match.</summary>
        MISMATCH
    }
}
