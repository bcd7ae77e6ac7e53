// Stand-in for the vendor library AlraLio.Utility.Application: application type, application information and the About view contract.
using System;
using System.Reflection;

namespace AlraLio.Utility.Application
{
    // The product an application belongs to. The files spell the same product in several ways; the
    // aliases share one value. Database instances (ATSIIConstants, tests of ArchiveCommandBuilder) show
    // ATS/ATSII = IntelliTrax, CTX = Capricorn and ZONE_CONTROL = ZoneControl (ApplicationLoader's editor
    // message names the three as ColorBar, Capricorn and ZoneControl); EasyTrax is CTX (InstallInfo's
    // "Belrero CTX", ColorBarDefinition's FD9_EASYTRAX family); the instrument panels show
    // Spectro (SpectroEye, IntelliTrax), Cap (Capricorn) and Exact (eXact, ZoneControl). IntelliTrax is the
    // default value: the project's tests set default(EApplicationType) where one of the three apps is needed.
    public enum EApplicationType
    {
        None = -1,

        IntelliTrax = 0,
        INTELLITRAX = 0,
        IT = 0,
        ITX = 0,
        ATS = 0,
        ATSII = 0,
        X3Application = 0,
        Spectro = 0,
        ColorBar = 0,

        ZoneControl = 3,
        ZONE_CONTROL = 3,
        TPM = 3,
        ZC_ATSIII = 3,
        Exact = 3,

        Capricorn = 4,
        CAPRICORN = 4,
        CTX = 4,
        Cap = 4,
        EasyTrax = 4,
        ET = 4,
        FD9_EASYTRAX = 4,

        ColorFlow = 5,
        COLORFLOW = 5,

        Freedom = 7,
        LightSpeed = 8,
        XVActUl = 9,
        Production = 10,
        QI_PRO = 11,
        QI_PRO6 = 12,
        kApplicationTypeBatch = 13,
        PressToolMultiBench = 14,
        RELEASED = 15,
        AT_INLINE = 16
    }

    // Marks an application's assembly with the product it is.
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = false)]
    public class ApplicationTypeAttribute : Attribute
    {
        private readonly EApplicationType _applicationType;

        public ApplicationTypeAttribute(EApplicationType applicationType)
        {
            _applicationType = applicationType;
        }

        public EApplicationType ApplicationType
        {
            get { return _applicationType; }
        }
    }

    public interface IApplicationInformation
    {
        string ApplicationName { get; }
        string ApplicationVersion { get; }
    }

    // Name and version of an application, read from the assembly that holds the given type.
    public class ApplicationInformation : IApplicationInformation
    {
        private readonly string _strName;
        private readonly string _strVersion;

        public ApplicationInformation(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            Assembly assembly = type.Assembly;
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            _strName = (product != null && !string.IsNullOrEmpty(product.Product)) ? product.Product : assembly.GetName().Name;
            AssemblyFileVersionAttribute fileVersion = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute));
            _strVersion = (fileVersion != null && !string.IsNullOrEmpty(fileVersion.Version)) ? fileVersion.Version : assembly.GetName().Version.ToString();
        }

        public string ApplicationName
        {
            get { return _strName; }
        }

        public string ApplicationVersion
        {
            get { return _strVersion; }
        }
    }

    // The About box as its controller (AlraLio.Utility.AboutController) drives it.
    public interface IAbout
    {
        event Action VisibleChangedEvent;
        event Action RegisterRequestEvent;
        event Action<string> AUIChangedEvent;

        string ApplicationName { set; }
        string ApplicationVersion { set; }
        bool RegisterInformationVisible { set; }
        bool AllowAUIEdit { set; }
        bool RegisterVisible { set; }
        string AUI { set; }
        string LicenseStatus { set; }
        string RemainingDays { set; }

        void ShowCopyright(bool show);
        void BroadcastError(Exception ex);
        void ShowMessage(string strMessage, string strTitle);
    }
}
