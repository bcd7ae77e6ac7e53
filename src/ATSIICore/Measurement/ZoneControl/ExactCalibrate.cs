/*
 * Handles calibration for an eXact Scan device over IInstrumentConnectionAries. No setup step is
 * needed. Calibrate asks the driver to calibrate and fires CalibrationSucceeded. The reported last
 * calibration time is always the current time.
 */
using ATSIICore.Connection.Exact;
using AlraLio.Utility.Logging;


namespace ATSIICore.Measurement.ZoneControl
{
    public class ExactCalibrate : ICalibrate
    {
        private readonly IInstrumentConnectionAries _connection;


        public ExactCalibrate(IInstrumentConnectionAries connection)
        {
            _connection = connection;
        }

        public bool SetupCalibration()
        {
            // no setup instructions required, user simply hits the "Calibrate" button
            // when ^exactScan is sitting on an ExactScan Base Plate.
            return true;
        }

        /// <summary>
        /// Success rests only on being connected and on CalibrateDevice returning. An exception
        /// from it propagates without logging the end or firing the event.
        /// </summary>
        public bool Calibrate()
        {
            if (!_connection.IsDeviceConnected())
            {
                ATSIIScanLogger.LogWarning("Instrument was not connected.  Aborting Calibration.");
                return false;
            }

            ATSIIScanLogger.LogEvent("Starting eXact Scan Calibration");

            // cause the driver to trigger an auto-calibration on the device
            _connection.CalibrateDevice();

            ATSIIScanLogger.LogEvent("Ending Calibration");
            AlraLio.Utility.GenericEventHandlerHelper.FireEvent(this.CalibrationSucceeded);
            return true;
        }

        /// <summary>
        /// Both branches return DateTime.Now; the only difference is the warning logged when
        /// disconnected.
        /// </summary>
        public System.DateTime GetLastCalibratedTime()
        {
            if (!_connection.IsDeviceConnected())
            {
                ATSIIScanLogger.LogWarning("Instrument was not connected.  Failed to get Last Calibration time.");
                return System.DateTime.Now;
            }

            return System.DateTime.Now;
        }

        public event AlraLio.Utility.GenericEventHandler CalibrationSucceeded;
    }
}
