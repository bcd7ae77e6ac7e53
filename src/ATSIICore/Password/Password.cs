namespace ATSIICore.Password
{
    /// <summary>
    /// A password entered by the user, kept in plain text so that it can be checked
    /// against (or stored through) the password data source.
    /// </summary>
    public class Password
    {
        private readonly string _strPlainText;

        /// <summary>
        /// Create a password from the text entered; null is taken as an empty password.
        /// </summary>
        public Password(string strPlainText)
        {
            // Null becomes empty, so GetPlainText never returns null.
            _strPlainText = strPlainText ?? string.Empty;
        }

        /// <summary>
        /// Get the password in plain text.
        /// </summary>
        public string GetPlainText()
        {
            return _strPlainText;
        }
    }
}
