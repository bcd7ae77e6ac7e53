/*
 * Turns task scan checks on or off separately for production and make-ready modes.
 */
namespace ATSIICore.Jobs {
    public interface ITaskScanErrorDetectionSettings {
        bool VerifyTaskScanInProductionMode { get; set; }
        bool VerifyTaskScanInMakeReadyMode { get; set; }
    }
}
