/*
 * An inbox over one directory that hands GenericInbox the two accepted extensions, .xml and .jdf;
 * the protected parameterless constructor passes neither a directory nor extensions.
 */
using AlraLio.Utility;

namespace ATSIICore.JDF
{
    public class JDFInbox : GenericInbox
    {
        private const string ValidFileExtensionXML = ".xml";
        private const string ValidFileExtensionJDF = ".jdf";
	
        //for unit tests only
        protected JDFInbox()
        {
        }

        #region Private Methods

        public JDFInbox(string directory)
            : base(directory, new string[]{ValidFileExtensionXML, ValidFileExtensionJDF})
		{ }	
      	
        #endregion
    }
}
