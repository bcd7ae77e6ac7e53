using AlraLio.ColorEnumerations;

namespace ATSIICore.Jobs
{
    /// <summary>
    /// Interface that represents the settings of a job
    /// </summary>
    public interface IJobColorSettings
    {
        /// <summary>
        /// get the density status for the job
        /// </summary>
        EDensityStatus GetDensityStatus();
        /// <summary>
        /// get the illum obs for the job
        /// </summary>
        EIllumObs GetIllumOBS();
        /// <summary>
        /// get the calibration space for the job
        /// </summary>
        ECalSpaceType GetCalibrationSpaceType();
    }
}
