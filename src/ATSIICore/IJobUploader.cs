/*
 * A single Upload call that takes a whole Job.
 */
using ATSIICore.Jobs;

namespace ATSIICore
{
    public interface IJobUploader
    {
        void Upload(Job job);
    }
}
