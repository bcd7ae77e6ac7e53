// Stand-in for the vendor licence library AlraLio.Utility.AUI: the licence status and the licence
// information contract that ATSIICore's AUIInfoFactory, BelreroAUIInfo and ATSIIAppsHelper use.
namespace AlraLio.Utility.AUI
{
    public enum ELicenseStatus
    {
        NotLicensed = 0,
        Valid = 1,
        LICENSED = 1,
        Expired = 2,
        LICENSE_STATUS_TIMEOUT_EXPIRED = 2
    }

    public interface IAUIInfo
    {
        ELicenseStatus LicenseStatus { get; set; }
        string RemainingDays { get; set; }
        int AppLevel { get; set; }
        void Register(string strLicenseKey);
    }
}
