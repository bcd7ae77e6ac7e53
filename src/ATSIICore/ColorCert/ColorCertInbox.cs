using AlraLio.Utility;

namespace ATSIICore.ColorCert
{
    /// <summary>
    /// An inbox that accepts only files with the .ccj extension.
    /// </summary>
    public class ColorCertInbox : GenericInbox
    {
        public const string ValidFileExtensionCCJ = ".ccj";

        protected ColorCertInbox()
        {
        }
        
        /// <summary>
        /// Create a new inbox with name and directory
        /// </summary>
        /// <param name="directory"></param>
        public ColorCertInbox(string directory)
            : base(directory, new string[] { ValidFileExtensionCCJ })
        {
        }
    }
}
