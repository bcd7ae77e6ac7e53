/*
 * Runs the library creation sequence over an owner window and returns a string.
 */
using System.Windows.Forms;

namespace ATSIICore.Library
{
    public interface ILibraryCreatorLauncher
    {
	 string LaunchCreateSequence(IWin32Window owner);
    }
}
