/*
 * A dialog view with a settable open-in-browser flag.
 */
using AlraLio.UI;

namespace ATSIICore.SheetReport
{
    public interface ISheetReportOptionsView : IShowDialog
    {
        bool OpenFileInBrowser { get; set; }
    }
}
