/*
 * Exception carrying a short connection error description and a separate details string, both
 * exposed read-only.
 */
using System.Diagnostics.CodeAnalysis;
using System;

namespace ATSIICore.Exceptions
{
    /// <summary>
    /// Thrown when a connection with the instrument can't be established
    /// </summary>
    public class ExceptionIntelliTraxConnection : Exception
    {
        public string ErrorDescription
        {
            get {return m_strErrorDescription;}
        }
        public string ErrorDetails
        {
            get {return m_strErrorDetails;}
        }
        
        /// <summary>
        /// The base Exception message is left at its default. The text lives only in these two
        /// fields, so handlers must read ErrorDescription and ErrorDetails rather than Message.
        /// </summary>
        public ExceptionIntelliTraxConnection(string strConnectionErrorDescription,
                                              string strErrorDetails)
        {
            m_strErrorDescription = strConnectionErrorDescription;
            m_strErrorDetails = strErrorDetails;
        }
        
        private string m_strErrorDescription;
        private string m_strErrorDetails;
    }
}
