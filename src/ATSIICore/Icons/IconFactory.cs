/*
 * Loads named icons from embedded resources and caches them in one static table shared by every
 * instance. Each resource is read from the assembly once per process, and later requests return
 * the same Icon object. The public getters only fix the resource name.
 */
namespace ATSIICore.Icons
{
    using System.Collections;
    using System.Drawing;

    public class IconFactory
    {
        private static Hashtable sHashNameToIcon;

        static IconFactory()
        {
            sHashNameToIcon = new Hashtable();
        }

        /// <summary>
        /// The resource is looked up in the assembly of the runtime type and scoped to that type's
        /// namespace. The names are therefore relative to the namespace of the class the instance
        /// actually is.
        /// </summary>
        private Icon GetIcon(string strName)
        {
            if (sHashNameToIcon.ContainsKey(strName))
            {
                return (Icon)sHashNameToIcon[strName];
            }
            else
            {
                Icon icon = new Icon(GetType().Assembly.GetManifestResourceStream(GetType(), strName));
                // Callers share the cached Icon, so a caller that disposes it affects every later
                // caller asking for the same name.
                sHashNameToIcon.Add(strName, icon);
                return icon;
            }
        }

        public Icon GetTargetProfileIcon()
        {
            return GetIcon("Profile.ico");
        }

        public Icon GetColorBarIcon()
        {
            return GetIcon("ColorBar.ico");
        }

        public Icon GetConfigurationIcon()
        {
            return GetIcon("Configuration.ico");
        }

        public Icon GetDatabaseIcon()
        {
            return GetIcon("Database.ico");
        }

        public Icon GetEditorsIcon()
        {
            return GetIcon("Editors.ico");
        }

        public Icon GetProjectIcon()
        {
            return GetIcon("Job.ico");
        }

        public Icon GetPressIcon()
        {
            return GetIcon("Press.ico");
        }

        public Icon GetPressToolIcon()
        {
            return GetIcon("PressTool.ico");
        }

        public Icon GetPressToolOptionsIcon()
        {
            return GetIcon("PressToolOptions.ico");
        }

        public Icon GetReportingToolIcon()
        {
            return GetIcon("ReportingTool.ico");
        }

        public Icon GetTargetIcon()
        {
            return GetIcon("TargetEditor.ico");
        }

        public Icon GetTargetLibraryIcon()
        {
            return GetIcon("TargetLib.ico");
        }

        public Icon GetToolCribIcon()
        {
            return GetIcon("ToolCrib.ico");
        }

        public Icon GetOlivierIcon()
        {
            return GetIcon("Olivier.ico");
        }

        public Icon GetIntelliTraxIcon()
        {
            return GetIcon("IntelliTrax.ico");
        }

        /// <summary>
        /// Uses the same resource as GetPressToolIcon, so both methods return the same cached
        /// instance.
        /// </summary>
        public Icon GetAppLauncherIcon()
        {
            return GetIcon("PressTool.ico");
        }

        public Icon GetAppZoneControlLauncherIcon()
        {
            return GetIcon("Launcher.ico");
        }
    }
}
