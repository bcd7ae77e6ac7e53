/*
 * Supplies an INI file reader, accepts a write-only file name and shows results using a wait
 * dialog.
 */
using AlraLio.Utility.IniFile;

namespace ATSIICore.Report
{
    public interface IReportControllerHelper
    {
        IFormattedINIFile IniFileReader { get; }

        string Filename { set; }

        void ShowResults(GenericGUI.ShowerWaitDialog shower);
    }
}
