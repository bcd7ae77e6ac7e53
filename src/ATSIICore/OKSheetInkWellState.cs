/*
 * Answers whether a given ink well is selected to run to the OK sheet.
 */
using ATSIICore.Jobs;

namespace ATSIICore
{
    public class OKSheetInkWellState
    {
        private IJobInkWellsTracker m_jobInkWellsTracker;
        public OKSheetInkWellState(IJobInkWellsTracker jobInkWellsTracker)
        {
            m_jobInkWellsTracker = jobInkWellsTracker;
        }
        protected OKSheetInkWellState()
        {
            
        }
        public virtual bool RunningToOKSheet(int iInkWellNumber)
        {
            bool[] selected = m_jobInkWellsTracker.GetInkWellsInterface().GetSelectedMakeOKInkStatuses();
            // Wells are 1-based, so well 3 reads index 2. Numbers past the array length give
            // false, and 0 throws.
            return iInkWellNumber <= selected.Length && selected[iInkWellNumber - 1];
        }
    }
}
