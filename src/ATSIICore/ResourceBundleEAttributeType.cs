using AlraLio.Localization;

namespace ATSIICore
{
    /// <summary>
    /// Encapsulates localization of the EAttributeType names (ATSIICore.EAttributeTypeStrings.resx,
    /// keyed by the enum member names).
    /// </summary>
    public class ResourceBundleEAttributeType : ResourceBundle
    {
        private static ResourceBundleEAttributeType m_resourceBundle;
        private const string RESX_LOCATION = "ATSIICore.EAttributeTypeStrings";

        public static ResourceBundleEAttributeType GetResourceBundle()
        {
            if (m_resourceBundle == null)
            {
                m_resourceBundle = new ResourceBundleEAttributeType();
            }
            return m_resourceBundle;
        }

        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }

        /// <summary>
        /// Gets the translated name of an attribute type.
        /// </summary>
        public string GetString(EAttributeType eAttributeType)
        {
            return GetString(eAttributeType.ToString());
        }
    }
}
