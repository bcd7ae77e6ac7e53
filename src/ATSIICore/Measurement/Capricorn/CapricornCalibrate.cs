/*
 * Drives calibration of a Capricorn instrument and reads back the time of its last calibration.
 * SetupCalibration only shows the localized directions, with an embedded image, in a cancelable
 * popup. Calibrate sends a calibrate command stamped with the current time and fires
 * CalibrationSucceeded when the device reports no error. GetLastCalibratedTime sends a query and
 * decodes the reply as a tick count. Both device calls check the connection first and call
 * BroadcastErrors(false) before the exchange and again in a finally block. They log exceptions and
 * hand them to the user error adder instead of letting them escape.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using ATSIICore.Driver.Commands;
using ATSIICore.Errors;
using GenericGUI;
using AlraLio.Utility;
using AlraLio.Utility.Logging;

namespace ATSIICore.Measurement.Capricorn
{

    public class CapricornCalibrate : ICalibrate
    {
        private readonly ICapricornConnectionState m_connection;
        private readonly ICapricornIO m_capricornIO;
        private readonly IErrorBroadcaster m_errorBroadcaster;
        private readonly IErrorChecker m_errorChecker;
        private readonly IUserErrorAdder m_errorAdder;
        private readonly ICommandEncoderFactory m_commandFactory;
        private readonly IDateTime m_dateTime;
        private readonly IShowerHolder _showerHolder;

        public CapricornCalibrate(ICapricornConnectionState connection,
            ICapricornIO capricornIO,
            IErrorBroadcaster errorBroadcaster,
            IErrorChecker errorChecker,
            IUserErrorAdder errorAdder,
            ICommandEncoderFactory commandFactory,
            IDateTime dateTime,
            IShowerHolder showerHolder)
        {
            m_connection = connection;
            m_capricornIO = capricornIO;
            m_errorBroadcaster = errorBroadcaster;
            m_errorChecker = errorChecker;
            m_errorAdder = errorAdder;
            m_commandFactory = commandFactory;
            m_dateTime = dateTime;
            _showerHolder = showerHolder;
        }

        /// <summary>
        /// Returns whatever the popup returns, so the caller decides from that value whether to go
        /// on to Calibrate.
        /// </summary>
        public bool SetupCalibration()
        {
            const string setupInstructions = "capricorn.calibrate.directions1";
            const string performCalibrationMessage = "capricorn.calibrate.directions.title";
            Shower shower = _showerHolder.Shower;

            // The image can be null when the resource stream is missing, and it is passed to the
            // popup as null.
            Image image = GetPerformCalibrationImage();

            // The message is directions1, a blank line (two newlines), and then directions2.
            string msg = ResourceBundleATSIICore.GetResourceBundle().GetString(@setupInstructions) + System.Environment.NewLine +
                         System.Environment.NewLine +
                         ResourceBundleATSIICore.GetResourceBundle().GetString("capricorn.calibrate.directions2");
            return shower.PopupCancelMessageBoxWithImage(msg, ResourceBundleATSIICore.GetResourceBundle().GetString(@performCalibrationMessage), image);
        }

        /// <summary>
        /// Returns false without sending anything when disconnected. It also returns false when the
        /// device reply carries an error or the exchange throws.
        /// </summary>
        public bool Calibrate()
        {
            if (!m_connection.IsConnected())
            {
                ATSIIScanLogger.LogWarning("Instrument was not connected.  Aborting Calibration.");
                return false;
            }

            m_errorBroadcaster.BroadcastErrors(false);

            ATSIIScanLogger.LogEvent("Starting Calibration");

            try
            {
                ICommandEncoder requestCommand = m_commandFactory.CalibrateCommand(m_dateTime.Now);

                // This call passes an explicit 1024 and a 20000 timeout argument, unlike the
                // single-argument overload used in GetLastCalibratedTime.
                var requestResult = m_capricornIO.SendAndReceive(
                    requestCommand.GetCommandStream(), 1024,
                    20000u);

                // A device-reported error only logs here and adds no user error; only thrown
                // exceptions reach the error adder.
                if (m_errorChecker.HasError(requestResult))
                {
                    ATSIIScanLogger.LogEvent("Calibration failed starting the calibration");
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ATSIIScanLogger.LogException(e);
                m_errorAdder.AddUserError(e.Message, e.StackTrace);
                return false;
            }
            finally
            {
                // The finally block also runs on both early returns inside the try, so the
                // broadcaster is reset on every path that gets past the connection check.
                m_errorBroadcaster.BroadcastErrors(false);
            }

            ATSIIScanLogger.LogEvent("Ending Calibration");
            // The event fires only after the try block finished without an error return or an
            // exception.
            AlraLio.Utility.GenericEventHandlerHelper.FireEvent(this.CalibrationSucceeded);
            return true;
        }

        /// <summary>
        /// Returns the current time when disconnected and DateTime.MinValue when the exchange or
        /// the decoding fails.
        /// </summary>
        public System.DateTime GetLastCalibratedTime()
        {
            if (!m_connection.IsConnected())
            {
                ATSIIScanLogger.LogWarning("Instrument was not connected.  Reporting current time as last calibration time.");
                return System.DateTime.Now;
            }

            m_errorBroadcaster.BroadcastErrors(false);

            ATSIIScanLogger.LogEvent("Starting GetLastCalibrationTime command");


            try
            {
                ICommandEncoder requestCommand = m_commandFactory.LastCalibrateCommand();

                var requestResult = m_capricornIO.SendAndReceive(requestCommand.GetCommandStream());

                var simpleResultError = m_errorChecker.GetError(requestResult);

                // A reported error is passed to the user but does not stop decoding. The response
                // is still parsed, and if that fails the catch below also adds a user error.
                if (simpleResultError != null)
                {
                    m_errorAdder.AddUserError(new UserError(simpleResultError.Message, simpleResultError.Details));
                }

                ATSIIScanLogger.LogEvent("Ending GetLastCalibrationTime");

                // An ArgumentException thrown while decoding is caught by the catch below, so the
                // method then falls through to return MinValue.
                return GetDateTimeFromReceiveBuffer(requestResult.Response);
            }
            catch (System.Exception e)
            {
                ATSIIScanLogger.LogException(e);
                m_errorAdder.AddUserError(new UserError(e.Message, e.StackTrace));
            }
            finally
            {
                m_errorBroadcaster.BroadcastErrors(false);
            }

            ATSIIScanLogger.LogEvent("GetLastCalibrationTime failed");
            return System.DateTime.MinValue;
        }

        public event AlraLio.Utility.GenericEventHandler CalibrationSucceeded;

        /// <summary>
        /// Reads the first 8 bytes as a little-endian Int64 tick count (BinaryReader order); any
        /// further bytes are ignored. A buffer shorter than 8 bytes raises EndOfStreamException,
        /// and a tick value outside DateTime's range raises ArgumentOutOfRangeException. Both are
        /// rethrown as an ArgumentException with the original as the inner exception.
        /// </summary>
        private static System.DateTime GetDateTimeFromReceiveBuffer(byte[] byReceiveBuffer)
        {
            var br = new System.IO.BinaryReader(new MemoryStream(byReceiveBuffer));
            try
            {
                return new System.DateTime(br.ReadInt64());
            }
            catch (Exception e)
            {
                throw new System.ArgumentException(ResourceBundleATSIICore.GetResourceBundle().GetString("Did not receive a valid last calibration time from the instrument."), e);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the manifest resource name is not found in the
        /// executing assembly.
        /// </summary>
        private static Image GetPerformCalibrationImage()
        {
            System.IO.Stream myStream = Assembly.GetExecutingAssembly().
                       GetManifestResourceStream("ATSIICore.whiteCalDouble.PNG");
            Image image = null;
            if (myStream != null)
            {
                image = Image.FromStream(myStream);
            }
            return image;
        }
    }
}
