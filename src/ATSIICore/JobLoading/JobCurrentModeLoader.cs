/*
 * Applies the one sheet state given at construction as a job's current mode, setting it twice with
 * true and false when the job is a perfecting job.
 */
using ATSIICore.Jobs;
using ATSIICore.Sheets;

namespace ATSIICore.JobLoading
{
    public class JobCurrentModeLoader : IJobCurrentModeLoader
    {
        private readonly ESheetState m_defaultSheetState;

        public JobCurrentModeLoader(ESheetState defaultSheetState)
        {
            m_defaultSheetState = defaultSheetState;
        }

        public void LoadCurrentModeForAJob(Job job)
        {
            var perfectingJob = job as JobPerfecting;
            // Both checks must pass: a job that reports perfecting but is not a JobPerfecting
            // makes the cast null, so it takes the single-call branch instead.
            if (job.IsPerfecting() && perfectingJob != null)
            {
                perfectingJob.SetCurrentMode(m_defaultSheetState, true);
                perfectingJob.SetCurrentMode(m_defaultSheetState, false);
            }
            else
            {
                job.SetCurrentMode(m_defaultSheetState);
            }
        }
    }
}
