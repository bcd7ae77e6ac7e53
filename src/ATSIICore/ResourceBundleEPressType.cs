#pragma warning disable 1591

using AlraLio.Localization;

namespace ATSIICore
{
    /// <summary>
    /// Encapsulates localization of all EPressType strings.
    /// </summary>
    public class ResourceBundleEPressType : ResourceBundle, IResourceBundle
    {
        private static ResourceBundleEPressType m_resourceBundle;
        /// <summary>
        /// The base class reads its strings through GetResXStringLocation, so this name selects the
        /// resource set.
        /// </summary>
        private const string RESX_LOCATION = "ATSIICore.EPressTypeStrings";

        /// <summary>
        /// Created on the first call, and later calls return that same instance.
        /// </summary>
        public static ResourceBundleEPressType GetResourceBundle()
        {
            if (m_resourceBundle == null)
            {
                m_resourceBundle = new ResourceBundleEPressType();
            }
            return m_resourceBundle;
        }

        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }

        /// <summary>
        /// Gets the translated string from ResX.
        /// </summary>
        /// <param name="key">Key to the string to be translated.</param>
        /// <returns>Translated string.</returns>
        public string GetTranslatedString(string key)
        {
            return GetString(key);
        }

        /// <summary>
        /// Returns true if the key exists in the resource bundle, otherwise
        /// returns false.
        /// </summary>
        /// <param name="key">Name of key.</param>
        bool IResourceBundle.KeyExists(string key)
        {
            return base.KeyExists(key);
        }
    }
}

#pragma warning restore 1591
