/*
 * A single bool check of whether paper info is available.
 */
using ATSIICore.Inks;
using ATSIICore.Jobs;

namespace ATSIICore
{
	public interface IPaperInfoMonitor
	{
        /// <summary>
        /// Deprecated
        /// </summary>
        /// <returns></returns>
        bool CheckIfPaperInfoAvailable();

    }
}
