/*
 * Gets and replaces a job's ink wells, and exposes its ink key status tracker.
 */
using ATSIICore.Inks;

namespace ATSIICore.Jobs
{
    public interface IJobInkWellsTracker
    {
        InkWellsInterface GetInkWellsInterface();

        void SetInkWellsInterface(InkWellsInterface newInkWells);

        InkWellKeyStatusTracker GetInkWellKeyStatusTracker();
    }
}
