/*
 * Builds HelpEvent objects that open a PDF help file for the running tool. Each factory method
 * reads application information from the given type and makes a locator backed by the
 * translated-file finder. It picks a file name from the current process name and the application
 * type, asks the locator for a path, and pairs that path with a PDF shower. The two public methods
 * differ only in which locator method turns the name into a path.
 */
namespace ATSIICore.Help
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    using ATSIICore.Globalization;

    using AlraLio.Help;
    using AlraLio.Help.UI;
    using AlraLio.Utility.Application;

    public class HelpHelper
    {
        public static HelpEvent CreateHelpEvent(Type type, IWin32Window parent, string strFileName)
        {
            IApplicationInformation appInfo = new ApplicationInformation(type);
            var helpLocator = new HelpLocator(appInfo, TranslatedFileFinderBuilder.GetTranslatedFileFinder());
            var appType = new ApplicationTypeModel();
            IHelpShower helpShower = CreateShower();
            // The name is chosen from the process name and application type, then turned into a
            // full path by the locator's PDF lookup.
            string filenameToUse = PickFilenameToUse(appType);
            string filePathLocator = PickFilePathLocator(helpLocator, filenameToUse);
            return new HelpEvent(helpShower, filePathLocator);
        }

        public static HelpEvent CreateHelpEventWithOutApplicationName(Type type, IWin32Window parent, string strFileName)
        {
            IApplicationInformation appInfo = new ApplicationInformation(type);
            var helpLocator = new HelpLocator(appInfo, TranslatedFileFinderBuilder.GetTranslatedFileFinder());
            var appType = new ApplicationTypeModel();
             IHelpShower helpShower = CreateShower();
            string filenameToUse = PickFilenameToUse(appType);
             // Takes the same inputs as CreateHelpEvent, but the path comes from
             // GetHelpPathWithOutApplicationName instead of GetPDFHelpPath.
             return new HelpEvent(helpShower, helpLocator.GetHelpPathWithOutApplicationName(filenameToUse));
        }

        private static string PickFilePathLocator(HelpLocator locator, string filenameToUse)
        {
            return locator.GetPDFHelpPath(filenameToUse);
        }

        /// <summary>
        /// Maps the current process name to a help file by prefix, and the first match wins. The
        /// RELEASED application type gets short names, and any other type gets the longer
        /// descriptive names. For example, a process named PressTool gives PressTool.pdf when
        /// released and Press_Tool_Help.pdf otherwise. A name matching no prefix returns an empty
        /// string, which is still passed to the locator.
        /// </summary>
        private static string PickFilenameToUse(ApplicationTypeModel appType)
        {
            string processName = Process.GetCurrentProcess().ProcessName;
            if (appType.ApplicationType == EApplicationType.RELEASED)
            {
                if (processName.StartsWith("Launcher"))
                {
                    return "Launcher.pdf";
                }
                if (processName.StartsWith("ConfigurationEditor"))
                {
                    return "ConfigurationEditor.pdf";
                }
                if (processName.StartsWith("PressTool"))
                {
                    return "PressTool.pdf";
                }
                if (processName.StartsWith("DBat"))
                {
                    return "DBat.pdf";
                }
                if (processName.StartsWith("Editors"))
                {
                    return "Editors.pdf";
                }
                // Any process name starting with Local maps here, to LMCT.pdf under the RELEASED
                // type.
                if (processName.StartsWith("Local"))
                {
                    return "LMCT.pdf";
                }
                if (processName.StartsWith("ReportingTool"))
                {
                    return "ReportingTool.pdf";
                }
            }
            else
            {
                if (processName.StartsWith("Launcher"))
                {
                    return "Launcher_Help.pdf";
                }
                if (processName.StartsWith("ConfigurationEditor"))
                {
                    return "System_Config_Tool_Help.pdf";
                }
                if (processName.StartsWith("PressTool"))
                {
                    return "Press_Tool_Help.pdf";
                }
                if (processName.StartsWith("DBat"))
                {
                    return "Database_Admin_Tool_Help.pdf";
                }
                if (processName.StartsWith("Editors"))
                {
                    return "Editors_Help.pdf";
                }
                if (processName.StartsWith("Local"))
                {
                    return "Local_Machine_Config_Tool_Help.pdf";
                }
                if (processName.StartsWith("ReportingTool"))
                {
                    return "Reporting_Tool_Help.pdf";
                }
            }
            return "";
        }

        private static IHelpShower CreateShower()
        {
            return new PDFShower();
        }
    }
}
