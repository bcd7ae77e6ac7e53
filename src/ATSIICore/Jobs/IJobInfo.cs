/*
 * Extends the stored job info with the current side's standard and the calibration space.
 */
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Jobs
{
    public interface IJobInfo : IJobInfoDB
    {
        EStandardType CurrentSideStandardType { get; }

        ECalSpaceType GetCalibrationSpaceType();
    }
}
