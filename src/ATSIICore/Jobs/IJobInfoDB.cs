using AlraLio.ColorEnumerations;
using ATSIICore.Targets;

namespace ATSIICore.Jobs
{
    public interface IJobInfoDB
    {
        /// <summary>
        /// Name getters. IJobDataSource.RenameJob and RenameProject change the stored names.
        /// </summary>
        string GetJobName();
        string GetProjectName();
        int GetJobID();

        int[] GetSheetSideIDs();
        EStandardType[] GetSheetSideStandardTypes();

        /// <summary>
        /// Read-only here. IJobDataSource.SetPolarizedModeForAJob writes the stored value by job
        /// id.
        /// </summary>
        bool IsPolarized { get; }

        /// <summary>
        /// Hides/Shows G7 tabs
        /// </summary>
        bool IsG7SubstrateCompJob { get; set; }

        /// <summary>
        /// Unlocks Net Profileing Techniques tab
        /// </summary>
        bool IsNetProfilerJob { get; set; }

        /// <summary>
        /// Indicates whether the job is a pantone live job.
        /// </summary>
        bool IsRealPantoneLiveJob { get; }

        /// <summary>
        /// Gets or sets the colorimetric measurement condition for the job.
        /// </summary>
        DeviceMeasurementCondition ColorimetricMeasurementCondition { get; set; }

        /// <summary>
        /// Gets or sets the densitometric measurement condition for the job.
        /// </summary>
        DeviceMeasurementCondition DensitometricMeasurementCondition { get; set; }

        /// <summary>
        /// Read-only. A value never set reads as StandardJob (0).
        /// </summary>
        EJobOriginType JobOriginType { get; }
    }
}
