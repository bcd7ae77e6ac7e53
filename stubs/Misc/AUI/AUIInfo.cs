// Stand-in for the vendor licence check AlraLio.AUI.AUIInfo. The vendor's licence store and key check
// can't be had here, so this stand-in always answers unlicensed: it never reports Valid (LICENSED) nor
// Expired, and Register accepts no key. Nothing (setting, key, registry value or date) changes that.
using AlraLio.Utility.AUI;

namespace AlraLio.AUI
{
    public class AUIInfo : IAUIInfo
    {
        public AUIInfo(string strProductCode)
        {
            // the product code would select the vendor's licence record; there is none here
        }

        public ELicenseStatus LicenseStatus
        {
            get { return ELicenseStatus.NotLicensed; }
            set { }
        }

        public string RemainingDays
        {
            get { return "0"; }
            set { }
        }

        public int AppLevel
        {
            get { return 0; }
            set { }
        }

        public void Register(string strLicenseKey)
        {
            // no key is accepted
        }
    }
}
