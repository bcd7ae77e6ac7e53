/*
 * Tells whether the job with the given ID is perfecting.
 */
namespace ATSIICore.Jobs
{
    public interface IPerfecting
    {
        bool IsJobPerfecting(int iJobID);
    }
}
