namespace ATSIICore.Calibration
{
    /// <summary>
    /// Class to manage checking of calibration and communicating UI to ask for calibration
    /// </summary>
    public interface ICalibrationChecker
    {
        /// <summary>
        /// Check If Instrument requires calibration or not. if required instruement calibrated with UI prompt before Scan Start
        /// </summary>
        /// <returns>false if user cancels to calibrate instrument</returns>
        bool CheckForCalibration();
    }
}
