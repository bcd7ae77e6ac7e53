/*
 * Turns alignment checks on or off separately for production and make-ready modes.
 */
namespace ATSIICore.Jobs {
    public interface IMeasurementAlignmentDetectionSettings {
        bool VerifyAlignmentInProductionMode { get; set; }


        bool VerifyAlignmentInMakeReadyMode { get; set; }
    }
}
