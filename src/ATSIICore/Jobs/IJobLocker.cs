/*
 * Locks a job, with an overload that takes a reallyLock flag.
 */
namespace ATSIICore.Jobs
{
   public interface IJobLocker
   {
      IJobLock Lock(IJobInfoDB jobInfo);
      IJobLock Lock(IJobInfoDB jobInfo, bool reallyLock);
   }
}
