/*
 * Sets the LED to the measurement error, calibration error or default state, each call returning a
 * bool.
 */
namespace ATSIICore
{
    public interface ILEDController
    {
        bool SetMeasurementErrorState();
        bool SetCalibrationErrorState();
        bool SetDefaultState();
    }
}
