/*
 * Registration screen contract: the presenter writes AUINumber and RegistrationCode and reads the
 * entered LicenseKey. PrintableControl is exposed for printing, and user actions arrive as three
 * events.
 */
using System.Windows.Forms;
using AlraLio.Utility;

namespace AlraLio.ATSIICore.Installer.UI
{
    public interface IRegisterView
    {
        string AUINumber { set; }
        string RegistrationCode { set; }
        Control PrintableControl { get; }
        string LicenseKey { get; }

        void Close();

        event GenericEventHandler LicenseKeyEnteredEvent;
        event GenericEventHandler PrintEvent;
        event GenericEventHandler RegisterOnlineEvent;
    }
}
