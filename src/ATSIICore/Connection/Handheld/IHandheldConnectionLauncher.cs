/*
 * Opens the handheld connection window over a WinForms owner window.
 */
using System.Windows.Forms;

namespace ATSIICore.Connection.Handheld
{
    public interface IHandheldConnectionLauncher
    {
        void Launch(IWin32Window owner);
        bool IsCapricorn();
    }
}
