using AlraLio.ColorEnumerations;
using AlraLio.Localization;

namespace ATSIICore
{
    /// <summary>
    /// Encapsulates localization of the EDensityStatus names (ATSIICore.EDensityStatusStrings.resx).
    /// The table is keyed STATUS_A, STATUS_T, ..., SPECTRAL_X; STATUS_MAX names an invalid status.
    /// </summary>
    public class ResourceBundleEDensityStatus : ResourceBundle
    {
        private static ResourceBundleEDensityStatus m_resourceBundle;
        private const string RESX_LOCATION = "ATSIICore.EDensityStatusStrings";

        public static ResourceBundleEDensityStatus GetResourceBundle()
        {
            if (m_resourceBundle == null)
            {
                m_resourceBundle = new ResourceBundleEDensityStatus();
            }
            return m_resourceBundle;
        }

        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }

        /// <summary>
        /// Gets the translated name of a density status.
        /// </summary>
        public string GetString(EDensityStatus eDensityStatus)
        {
            return GetString(GetKey(eDensityStatus));
        }

        private static string GetKey(EDensityStatus eDensityStatus)
        {
            switch (eDensityStatus)
            {
                case EDensityStatus.eds_Status_A:
                    return "STATUS_A";
                case EDensityStatus.eStatusM:
                    // the table has no status M entry: the key is shown as it is
                    return "STATUS_M";
                case EDensityStatus.eds_Status_T:
                    return "STATUS_T";
                case EDensityStatus.eds_Status_E:
                    return "STATUS_E";
                case EDensityStatus.eds_Status_I:
                    return "STATUS_I";
                case EDensityStatus.eds_Status_Ex:
                    return "STATUS_Ex";
                case EDensityStatus.eds_Status_Tx:
                    return "STATUS_Txp";
                case EDensityStatus.eds_Status_HiFi:
                    return "STATUS_HIFI";
                case EDensityStatus.eds_Status_Hexadecachrome:
                    return "STATUS_HEXACHROME";
                case EDensityStatus.eds_Spectral:
                    return "SPECTRAL";
                case EDensityStatus.eds_Spectral_X:
                    return "SPECTRAL_X";
                default:
                    return "STATUS_MAX";
            }
        }
    }
}
