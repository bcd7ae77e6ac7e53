/*
 * Gives one shared report string bundle backed by the ATSIICore.ReportStrings resources. The
 * bundle is created on the first GetResourceBundle call and reused afterwards. Attribute types are
 * looked up by their enum name.
 */
using AlraLio.Localization;

namespace ATSIICore.Report
{
    public class ResourceBundleReport : ResourceBundle, IResourceBundle
    {
        private static ResourceBundleReport m_resourceBundle;
        const string RESX_LOCATION = "ATSIICore.ReportStrings";

        public static ResourceBundleReport GetResourceBundle()
        {
            return m_resourceBundle ?? (m_resourceBundle = new ResourceBundleReport());
        }

        //Gets the names of the resource files ie the file extension at the end of ResourceStringLocation
        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }

        public virtual string GetString(EAttributeType eAttr)
        {
            // The key is the enum member's name, so each EAttributeType value needs a resource
            // entry under exactly that name.
            return GetString(eAttr.ToString());
        }

        public string GetTranslatedString(string key)
        {
            return GetString(key);
        }

        /// <summary>
        /// Explicit implementation, so KeyExists is reachable through IResourceBundle and forwards
        /// to the base class.
        /// </summary>
        bool IResourceBundle.KeyExists(string key)
        {
            return base.KeyExists(key);
        }
    }
}
