/*
 * Supplies calibration-check report strings in the current language by pointing the ResourceBundle
 * base class at its resource location, and exposes them through IResourceBundle.
 */
using System;
using System.Resources;
using AlraLio.Localization;

namespace ATSIICore.CalibrationCheck
{
	/// <summary>
	/// Provides CalibrationCheckReport Strings in the correct language.
	/// A shared instance is available through GetResourceBundle().
	/// You use it by calling GetString(EAttributeType)
	/// </summary>
	public class ResourceBundleCalibrationCheckReport : ResourceBundle, IResourceBundle

	{
        #region Construction
        /// <summary>
        /// Created on the first GetResourceBundle call and reused after that; the converter's
        /// default constructor makes its own instance instead.
        /// </summary>
        private static ResourceBundleCalibrationCheckReport m_resourceBundle;
        #endregion
        #region "General"
        const String RESX_LOCATION = "ATSIICore.CalibrationCheckReportStrings";
        #endregion

        #region Methods
        public static ResourceBundleCalibrationCheckReport GetResourceBundle()
        {
            if (m_resourceBundle == null)
            {
                m_resourceBundle = new ResourceBundleCalibrationCheckReport();
            }

            return m_resourceBundle;
        }

        /// <summary>
        /// Uses the enum member's name as the lookup key.
        /// </summary>
        public virtual String GetString(EAttributeType eAttr)
        {
            return GetString(eAttr.ToString());
        }

        public String GetTranslatedString(String key)
        {
            return GetString(key);
        }

        #endregion

        #region Helper Methods

        protected override String GetResXStringLocation()
        {
            return RESX_LOCATION;
        }

        /// <summary>
        /// This explicit interface implementation forwards to the base class check, so it is
        /// reachable only through an IResourceBundle reference.
        /// </summary>
        bool IResourceBundle.KeyExists(String key)
        {
            return base.KeyExists(key);
        }
        #endregion
    }
}
