using System;

namespace ATSIICore.Password
{
    // Delegates
    /// <summary>
    /// Delegate describing a new password was entered by the user.
    /// </summary>
    public delegate void PasswordEntered();
    /// <summary>
    /// Delegate describing a change password request has been made by the user.
    /// </summary>
    public delegate void PasswordChangeRequest();
}
