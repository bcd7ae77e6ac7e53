/*
 * Runs the colorbar import sequence over an owner window and returns a string.
 */
using System.Windows.Forms;

namespace ATSIICore.Library
{
    public interface ILibraryImporterLauncher
    {
	 string LaunchImportColorbarSequence(IWin32Window owner);
    }
}
