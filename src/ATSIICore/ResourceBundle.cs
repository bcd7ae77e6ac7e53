using AlraLio.Localization;

namespace ATSIICore
{
	/// <summary>
	/// Class to gain access to ATSIICore.ATSIICoreStrings.resx values
	/// </summary>
	public class ResourceBundleATSIICore : ResourceBundle, IResourceBundle
	{
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <returns></returns>
        public static ResourceBundle GetResourceBundle()
        {
            // The same instance is returned on every later call. The constructor is public, so
            // other instances can still be created with new.
            if (null == m_resourceBundle)
            {
                m_resourceBundle = new ResourceBundleATSIICore();
            }
            return m_resourceBundle;
        }

		/// <summary>
		/// Returns the location of the resource file as a resx string.
		/// </summary>
		/// <returns></returns>
		protected override string GetResXStringLocation()
		{
            // This is the namespace-qualified base name of the embedded .resx, without the
            // extension.
            return RESX_LOCATION;
		}

	    public string GetTranslatedString(string key)
	    {
	        // This always goes through the shared instance, so the result does not depend on which
	        // instance it is called on.
	        return GetResourceBundle().GetString(key);
	    }

		/// <summary>
		/// This explicit interface member is reachable only through an IResourceBundle reference.
		/// It forwards to the base lookup.
		/// </summary>
		bool IResourceBundle.KeyExists(string key)
		{
			return base.KeyExists(key);
		}

		#region Private static members

        private static ResourceBundleATSIICore m_resourceBundle = null;
		private const string RESX_LOCATION = "ATSIICore.ATSIICoreStrings";

		#endregion

	}

    /// <summary>
    /// Summary description for ResourceBundle.
    /// </summary>
    internal class ResourceBundleCapAddinErrors : ResourceBundle
    {
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <returns></returns>
        internal static ResourceBundle GetResourceBundleCapAddinErrors()
        {
            if (null == m_resourceBundle)
            {
                m_resourceBundle = new ResourceBundleCapAddinErrors();
            }
            return m_resourceBundle;
        }

        /// <summary>
        /// Returns the location of the resource file as a resx string.
        /// </summary>
        /// <returns></returns>
        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }

        #region Private static members

        private static ResourceBundleCapAddinErrors m_resourceBundle = null;
        private const string RESX_LOCATION = "ATSIICore.CapAddinStrings";

        #endregion
        /// <summary>
        /// Tells the base bundle to throw on a missing key instead of returning a fallback.
        /// </summary>
        protected override bool ShouldThrowIfKeyNotFound()
        {
            return true;
        }

        /// <summary>
        /// Private, so GetResourceBundleCapAddinErrors is the only way to obtain an instance.
        /// </summary>
        private ResourceBundleCapAddinErrors() {}

    }

    /// <summary>
    /// Summary description for ResourceBundle.
    /// </summary>
    internal class ResourceBundleCapErrors : ResourceBundle
    {
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <returns></returns>
        internal static ResourceBundle GetResourceBundleCapErrors()
        {
            if (null == m_resourceBundle)
            {
                m_resourceBundle = new ResourceBundleCapErrors();
            }
            return m_resourceBundle;
        }

        /// <summary>
        /// Returns the location of the resource file as a resx string.
        /// </summary>
        /// <returns></returns>
        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }

        #region Private static members

        private static ResourceBundleCapErrors m_resourceBundle = null;
        private const string RESX_LOCATION = "ATSIICore.Cap_ErrorIDStrings";

        #endregion
        /// <summary>
        /// As with the CapAddin bundle, a missing error ID throws instead of falling back.
        /// </summary>
        protected override bool ShouldThrowIfKeyNotFound()
        {
            return true;
        }

        /// <summary>
        /// Private, so GetResourceBundleCapErrors is the only way to obtain an instance.
        /// </summary>
        private ResourceBundleCapErrors() {}

    }

    /// <summary>
    /// This class implements a resource bundle for the ColorLibIII library.
    /// </summary>
    public class ResourceBundleColorLibIIIEx : ResourceBundle
    {
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <returns></returns>
        internal static ResourceBundle GetResourceBundleColorLibIIIEx()
        {
            // The class is public, but its accessor is internal and its constructor private. Code
            // outside this assembly therefore cannot get an instance.
            if (null == m_resourceBundle)
            {
                m_resourceBundle = new ResourceBundleColorLibIIIEx();
            }
            return m_resourceBundle;
        }

        /// <summary>
        /// Returns the location of the resource file as a resx string.
        /// </summary>
        /// <returns></returns>
        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }

        /// <summary>
        /// Hide constructor to prevent direct instantiation
        /// </summary>
        private ResourceBundleColorLibIIIEx() { }


        #region Private static members

        private static ResourceBundleColorLibIIIEx m_resourceBundle = null;
        private const string RESX_LOCATION = "ATSIICore.ColorLibStrings";

        #endregion
    }
}
