/*
 * Asks for a database selection with a parent window and returns the result as a string.
 */
namespace ATSIICore
{
    public interface IDatabaseSelectionLauncher
    {
        string ChangeDatabaseSelection(System.Windows.Forms.IWin32Window parent);
    }
}
