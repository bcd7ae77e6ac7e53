/*
 * Loads the current mode settings into the given job.
 */
using ATSIICore.Jobs;

namespace ATSIICore.JobLoading
{
    public interface IJobCurrentModeLoader
    {
        void LoadCurrentModeForAJob(Job job);
    }
}
