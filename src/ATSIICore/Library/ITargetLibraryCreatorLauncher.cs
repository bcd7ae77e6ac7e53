/*
 * Runs the paper or solid ink creation sequence for the library at the given selection index.
 */
using System.Windows.Forms;

namespace ATSIICore.Library
{
    public interface ITargetLibraryCreatorLauncher
    {
        string LaunchPaperCreateSequence(IWin32Window owner, int selectedLibraryIndex);
        string LaunchSolidInkCreateSequence(IWin32Window owner, int selectedLibraryIndex);
    }
}
