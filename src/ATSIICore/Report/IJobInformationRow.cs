/*
 * Carries the job details a report shows: names, creation time, press, color bars, paper, side,
 * delta E parameters, measurement conditions, sheet count and job kind.
 */
using System;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Report
{
    /// <summary>
    /// Interface describing the job information shown in a report.
    /// </summary>
    public interface IJobInformationRow
    {
        string JobName { get; set; }
        string ProjectName { get; set; }
        DateTime CreationTime { get; set; }
        string PressName { get; set; }
        EDensityStatus DensityStatus { get; set; }
        string ColorBarNameTop { get; set; }
        string ColorBarNameBottom { get; set; }
        string PaperGroupName { get; set; }
        string PaperName { get; set; }
        bool IsSheetFront { get; set; }
        IDeltaEParameters IDEParams { get; set; }
        /// <summary>
        /// Colorimetric and densitometric values each have their own measurement condition.
        /// </summary>
        DeviceMeasurementCondition ColorimetricMeasurementCondition { get; set; }
        DeviceMeasurementCondition DensitometricMeasurementCondition { get; set; }
        /// <summary>
        /// Read-only here, like CalSpaceType, so callers cannot assign it through this interface.
        /// </summary>
        bool IsWithinStandards { get; }
        ECalSpaceType CalSpaceType { get; }
        int SheetCount { get; set; }
        bool IsNetProfilerJob { get; set; }
    }
}
