using AlraLio.ColorEnumerations;

namespace ATSIICore.Jobs
{
    /// <summary>
    /// measurable interface
    /// </summary>
    public interface IJobMeasurable
    {
        /// <summary>
        /// check if measurable
        /// </summary>
        /// <returns>true|false</returns>
        bool IsJobMeasurable();

        /// <summary>
        /// check if polarized and colorimetry turned on
        /// </summary>
        /// <returns>true|false</returns>
        bool IsProfileMeasurable();

        /// <summary>
        /// Gets the DeviceMeasurementCondition to use to read polarized densitometric measurements.
        /// It should be MC_M0_POL.
        /// </summary>
        DeviceMeasurementCondition DensitometricMeasurementCondition { get; }

        /// <summary>
        /// Gets the DeviceMeasurementCondition to use to read polarized colorimetric measurements.
        /// It can be either MC_M0_POL, MC_M1_POL, or MC_M2_POL depending on the Target tolerance. It can change even if
        /// the M1 and M2 have the same value. If the lab value is different we still need to read +/- 5% so M0
        /// is needed.
        /// </summary>
        DeviceMeasurementCondition ColorimetricMeasurementCondition { get; }

    }
}
