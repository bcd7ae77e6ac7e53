/*
 * JobLocker.Lock asks the data source to lock a job and returns an IJobLock whose Unlock or
 * Dispose releases that lock. When locking is skipped or LockJob throws, it returns a JobNotLocked
 * instead, which does nothing. Callers therefore always get an object they can dispose in a using
 * block.
 */
using System;

namespace ATSIICore.Jobs
{
    public class JobLock : IJobLock
    {
        IJobDataSource jobDataSource;
        IJobInfoDB lockedJob;

        public JobLock(IJobDataSource jobDataSource, IJobInfoDB lockedJob)
        {
            this.jobDataSource = jobDataSource;
            this.lockedJob = lockedJob;
        }

        public void Dispose()
        {
            Unlock();
        }

        public void Unlock()
        {
            // The check, together with clearing lockedJob afterwards, means UnlockJob runs at most
            // once: a Dispose after an explicit Unlock does nothing. If UnlockJob throws,
            // lockedJob stays set and IsLocked stays true.
            if(IsLocked)
            {
                jobDataSource.UnlockJob(lockedJob);
                lockedJob = null;
            }
        }

        public bool IsLocked
        {
            get { return lockedJob != null; }
        }
    }

    public class JobNotLocked : IJobLock
    {
        public void Dispose()
        {
        }

        public void Unlock()
        {
        }

        public bool IsLocked
        {
            get { return false; }
        }
    }

    public class JobLocker : IJobLocker
    {
        IJobDataSource jobDataSource;
        GenericGUI.ShowerWaitDialog shower;

        public JobLocker(IJobDataSource jobDataSource, GenericGUI.ShowerWaitDialog shower)
        {
            this.jobDataSource = jobDataSource;
            this.shower = shower;
        }

        public IJobLock Lock(IJobInfoDB jobInfo, bool reallyLock)
        {
            if (!reallyLock)
            {
                return new JobNotLocked();
            }
            return Lock(jobInfo);
        }

        public IJobLock Lock(IJobInfoDB jobInfo)
        {
            try
            {
                jobDataSource.LockJob(jobInfo);
                return new JobLock(jobDataSource, jobInfo);
            }
            catch (Exception ex)
            {
                // The exception is shown to the user and not rethrown, so the caller only learns
                // of the failure through IsLocked being false.
                shower.PopupErrorMessageBox(ex);
            }
            return new JobNotLocked();
        }
    }
}
