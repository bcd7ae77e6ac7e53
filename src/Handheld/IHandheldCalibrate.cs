namespace Handheld
{
    /// <summary>
    /// Define an interface to handle calibration for a device.
    /// </summary>
    public interface IHandheldCalibrate
    {
        /// <summary>
        /// Check this before calling CalibrateDevice; it is the only capability test here.
        /// </summary>
        bool CalibrationSupported { get; }
        /// <summary>
        /// Calibrate the Handheld instrument when possible.
        /// </summary>
        void CalibrateDevice();
    }
}
