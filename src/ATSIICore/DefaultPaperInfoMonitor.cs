/*
 * Reports paper information as available: CheckIfPaperInfoAvailable returns true unconditionally.
 */
namespace ATSIICore
{
    public class DefaultPaperInfoMonitor : IPaperInfoMonitor
    {
        public bool CheckIfPaperInfoAvailable()
        {
            return true;
        }
    }
}
