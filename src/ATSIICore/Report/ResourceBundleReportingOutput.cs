using AlraLio.Localization;

namespace ATSIICore.Report
{
    public class ResourceBundleReportingOutput : ResourceBundle
    {
        private static ResourceBundleReportingOutput m_resourceBundle;
        /// <summary>
        /// The private constructor means GetResourceBundle is the only way to get an instance.
        /// </summary>
        private ResourceBundleReportingOutput ()
        {
        }
        const string RESX_LOCATION = "ATSIICore.ReportingOutput";

        internal static ResourceBundle GetResourceBundle()
        {
            // Created lazily with no lock, so two threads starting together may each build an
            // instance.
            if (m_resourceBundle == null)
            {
                m_resourceBundle = new ResourceBundleReportingOutput();
            }

            return m_resourceBundle;
        }

        //Gets the names of the resource files (ie. the file extension at the end of ResourceStringLocation)
        protected override string GetResXStringLocation ()
        {
            return RESX_LOCATION;
        }
    }
}
