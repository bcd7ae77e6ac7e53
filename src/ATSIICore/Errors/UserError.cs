/*
 * Holds an error's description and detail text, and both are required: the constructor throws
 * ArgumentNullException if either is null. The values are set only there, so neither property ever
 * returns null.
 */
namespace ATSIICore.Errors
{
    using System;

    public class UserError : IError
    {
        private string m_strDescription;
        private string m_strDetail;

        public UserError(string strDescription, string strDetail)
        {
            if (strDescription == null)
            {
                throw new ArgumentNullException(nameof(strDescription));
            }

            if (strDetail == null)
            {
                throw new ArgumentNullException(nameof(strDetail));
            }

            m_strDescription = strDescription;
            m_strDetail = strDetail;
        }

        public string Description => m_strDescription;

        public string Detail => m_strDetail;
    }
}
