/*
 * Choices returned by the calibration prompt: calibrate, scan or cancel, numbered 0 to 2.
 */
namespace ATSIICore.Calibration
{
    public enum ECalibrationAction
    {
        CALIBRATE = 0,
        SCAN = 1, 
        CANCEL = 2
    }

}
