/*
 * Shows sheet report options for a job, optionally for a given side.
 */
using System.Windows.Forms;
using ATSIICore.Jobs;

namespace ATSIICore.SheetReport
{
    public interface ISheetReportOptionsShower
    {
        void Show(IWin32Window parent, IJobInfo job);

        void Show(IWin32Window parent, IJobInfo job, bool isFront);
    }
}
