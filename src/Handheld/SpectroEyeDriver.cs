/*
 * Drives a SpectroEye handheld over an InstrumentConnection with text commands and polls it for
 * measurements the user triggers on the device. Initialize must succeed before StartListening: it
 * checks the link, confirms the device type, discards a pending measurement and picks the cal
 * space type from the firmware version. Timer ticks then query the instrument; when a measurement
 * exists, the driver reads it and measures the other filter settings itself, so no-filter and
 * polarized reflectances are both refreshed. Every exchange goes through SimpleSendAndBlock, which
 * waits on a byte buffer filled by the connection's message listener.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Threading;
using ATSIICore;
using ColorBar;
using AlraLio.ColorEnumerations;
using GenericGUI;
using AlraLio.Utility;
using AlraLio.XdsIII;

namespace Handheld
{
	public class SpectroEyeDriver
	{
		/// <summary>
		/// Command strings start with a space because they follow ';' in a ';{0}\r\n' frame, so
		/// CMD_TAKE_MEASUREMENT goes out as '; 32' plus CR LF; each matching _RESPONSE_OK value is
		/// compared with part 1 of the split reply.
		/// </summary>
		public static readonly string CMD_PARAMETER_REQUEST = " 0";
		public static readonly string PARAMETER_RESPONSE_OK = "11";
		public static readonly string CMD_TARGET_ID_REQUEST = " 43";
		public static readonly string TARGET_ID_RESPONSE_OK = "49";
		public static readonly string TARGET_TECH_TYPE_SPECTROEYE = "6";
		public static readonly string CMD_QUERY_MEASUREMENT_PERFORMED = " 7";
		public static readonly string QUERY_MEASUREMENT_PERFORMED_RESPONSE_OK = "18";
		public static readonly string HAS_MEASUREMENT = "1";
		public static readonly string CMD_QUERY_SPECTRAL_RESULTS_AND_PARAMS = " 184 9 0";
		public static readonly string QUERY_SPECTRAL_RESULTS_AND_PARAMS_RESPONSE_OK = "185";
		public static readonly string CMD_QUERY_DEVICE_DATA = " 181";
		public static readonly string QUERY_DEVICE_DATA_RESPONSE_OK = "182";
		public static readonly string CMD_SET_ACTUAL_FILTER = " 178";
		public static readonly string SET_ACTUAL_FILTER_RESPONSE_OK = "31";
		/// <summary>
		/// Filter codes are both sent with CMD_SET_ACTUAL_FILTER and read back from the
		/// fourth-from-last part of a spectral results reply.
		/// </summary>
		public static readonly string ACTUAL_FILTER_NO_FILTER = "1";
		public static readonly string ACTUAL_FILTER_POLARIZED_FILTER = "2";
		public static readonly string ACTUAL_FILTER_D65_FILTER = "3";
		public static readonly string CMD_TAKE_MEASUREMENT = " 32";
		public static readonly string TAKE_MEASUREMENT_RESPONSE_OK = "37";
		/// <summary>
		/// Fixed culture so decimals in replies parse with '.' whatever the machine's regional
		/// settings are.
		/// </summary>
		private static readonly CultureInfo ParseCulture = new CultureInfo("en-US");
		/// <summary>
		/// First delay and period of the polling timer, in milliseconds.
		/// </summary>
		private const int PingTime = 100;
		private GenericEventHandler m_userMeasurementReceivedHandler = null;
		private GenericEventHandler m_allMeasurementsReceivedHandler = null;
		private ErrorEventHandler m_errorEventReceivedHandler = null;
		private readonly InstrumentConnection m_connection;
		private readonly System.Threading.Timer m_timer;
		/// <summary>
		/// Taken by every timer tick and by StartListening and StopListening, so timer changes wait
		/// for a running poll and overlapping ticks are skipped.
		/// </summary>
		private readonly object m_timerTickLockObject = new object();
		private bool m_bInitialized = false;
		/// <summary>
		/// Set by OnMessageReceived once the buffer ends in CR LF; SimpleSendAndBlock waits on it
		/// and ResetBuffer clears it before each command.
		/// </summary>
		private bool m_bDone = false;
		/// <summary>
		/// Bytes of the reply being collected; guarded by its SyncRoot because the listener
		/// callback and the sending thread both use it.
		/// </summary>
		private readonly ArrayList m_alCurrentMessage;
		/// <summary>
		/// Latest reflectances per filter, replaced after each handled measurement; null until one
		/// is stored.
		/// </summary>
		private double[] m_darrNoFilterRefls = null;
		private double[] m_darrPolarizedFilterRefls = null;
		private ECalSpaceType _instrumentCalSpaceType;

		public SpectroEyeDriver(InstrumentConnection connection)
		{
			m_connection = connection;
			m_alCurrentMessage = new ArrayList();
			// Due time Infinite keeps the timer idle until StartListening gives it both due time
			// and period of PingTime.
			m_timer = new System.Threading.Timer(OnTimerTick, null, Timeout.Infinite, SpectroEyeDriver.PingTime);
		}

		/// <summary>
		/// Leaves the connection, buffer and timer unset; only the public constructor prepares the
		/// driver for polling.
		/// </summary>
		protected SpectroEyeDriver()
		{
		}

		/// <summary>
		/// Initialize the driver.
		/// This method should only be called after a connection is successfuly made.
		/// This method throws an <see cref="ApplicationException"/> if any subsequent steps fail.
		/// </summary>
		public virtual void Initialize()
		{
			// The parameter request runs first so a link that does not answer it surfaces as
			// InvalidBaudRateException before any other command; m_bInitialized is set only when
			// all four steps return without throwing.
			CheckBaudRate();
			CheckDeviceIsSpectroEye();
			ClearInstrumentMeasurements();
			ConfigureCalSpaceTypeByFirmwareVersion();

			m_bInitialized = true;
		}

		/// <summary>
		/// For a SpectroEyeDriver, the DeviceCalSpaceType is determined by the firmware version, and will be one
		/// of either Scan or Status T.
		/// </summary>
		public virtual ECalSpaceType DeviceCalSpaceType
		{
			get { return _instrumentCalSpaceType; }
		}

        /// <summary>
        /// Start listening for user initiated measurement.
        /// This method should only be called after the driver has been successfully Initialized.
        /// This method throws an <see cref="ApplicationException"/> if any subsequent steps fail.
        /// </summary>

        public virtual void StartListening()
		{
			// Throws if Initialize has not completed, so polling never starts without a checked
			// device and a known cal space type.
			CheckInitialized();

			lock (m_timerTickLockObject)
			{
				m_timer.Change(SpectroEyeDriver.PingTime, SpectroEyeDriver.PingTime);
			}
		}

		/// <summary>
		/// Stops listening for user initimated measurements and frees up the serial port.
		/// </summary>
		public virtual void StopListening()
		{
			// Taking the tick lock makes this wait until a poll in progress finishes before the
			// timer is stopped.
			lock (m_timerTickLockObject)
			{
				m_timer.Change(Timeout.Infinite, Timeout.Infinite);
			}
		}

		/// <summary>
		/// Adds an event handler that will get called when a user triggered measurements is
		/// first detected.
		/// </summary>
		/// <param name="handler">Delegate to handle the event.</param>
		public virtual void AddUserMeasurementReceivedHandler(GenericEventHandler handler)
		{
			m_userMeasurementReceivedHandler += handler;
		}

		/// <summary>
		/// Adds an event handler that will get called when all measurements for the user
		/// triggered measurement are complete.
		/// </summary>
		/// <param name="handler">Delegate to handle the event.</param>
		public virtual void AddAllMeasurementsReceivedHandler(GenericEventHandler handler)
		{
			m_allMeasurementsReceivedHandler += handler;
		}

		/// <summary>
		/// Adds an event handler that will get called when an exception is trapped in
		/// the timer thread.
		/// </summary>
		/// <param name="handler">Delegate to handle the event.</param>
		public virtual void AddErrorEventReceivedHandler(ErrorEventHandler handler)
		{
			m_errorEventReceivedHandler += handler;
		}

		/// <summary>
		/// Gets the no filter reflectances.
		/// Call this method only after the events with <see cref="AddAllMeasurementsReceivedHandler"/>
		/// returns.
		/// </summary>
		/// <returns>
		/// The no filter reflectances.
		/// </returns>
		public virtual double[] GetNoFilterRefls()
		{
			// Returns the stored array itself; the next handled measurement replaces the field
			// with a new array.
			return m_darrNoFilterRefls;
		}

		/// <summary>
		/// Gets the polarized filter reflectances.
		/// Call this method only after the events with <see cref="AddAllMeasurementsReceivedHandler"/>
		/// returns.
		/// </summary>
		/// <returns>
		/// The polarized filter reflectances.
		/// </returns>
		public virtual double[] GetPolarizedFilterRefls()
		{
			return m_darrPolarizedFilterRefls;
		}

		private void CheckInitialized()
		{
			if (!m_bInitialized)
			{
				throw new System.ApplicationException("Class not initialized.");
			}
		}

		private void FireUserMeasurementReceived()
		{
			GenericEventHandlerHelper.FireEvent(m_userMeasurementReceivedHandler);
		}

		private void FireAllMeasurementsReceived()
		{
			GenericEventHandlerHelper.FireEvent(m_allMeasurementsReceivedHandler);
		}

		private void FireErrorEventReceived(Exception ex)
		{
			// Copying to a local keeps a handler change between the null check and the call from
			// causing a call on null.
			ErrorEventHandler handler = m_errorEventReceivedHandler;
			if (null != handler)
			{
				handler(ex);
			}
		}

		private void OnMessageReceived(MessageReceivedEvent messageReceivedEvent)
		{
			lock (m_alCurrentMessage.SyncRoot) // lock for CurrentMessage
			{
				byte[] data = ((EventByteData)messageReceivedEvent).Data;
				int iLen = data.Length;
				for (int i = 0; i < iLen; i++)
				{
					// throw away DC1 (0x11) - xon
					// throw away DC3 (0x13) - xoff
					if (data[i] != 17 && data[i] != 19)
					{
						m_alCurrentMessage.Add(data[i]);
					}
				}

				// Drops everything before the first ':' so the buffer always begins at a reply;
				// for example buffered bytes 'ab:1' leave ':1'.
				while (m_alCurrentMessage.Count > 0 && ((byte)m_alCurrentMessage[0]) != 58 /*":"*/)
				{
					m_alCurrentMessage.RemoveAt(0);
				}

				// look for CR/LF
                if (m_alCurrentMessage.Count > 1
					&& ((byte)m_alCurrentMessage[m_alCurrentMessage.Count - 2]) == 13 /*The carriage return*/
                    && ((byte)m_alCurrentMessage[m_alCurrentMessage.Count - 1]) == 10 /*The line feed*/)
				{
					// A reply counts as complete only when its last two bytes are CR and LF;
					// partial chunks leave m_bDone false until later chunks finish it.
					m_bDone = true;
				}
			}
		}

		private void OnTimerTick(object o)
		{
			// A zero timeout makes a tick return at once while an earlier poll, which can block
			// for seconds in SimpleSendAndBlock, still holds the lock, so polls never queue up.
			if (Monitor.TryEnter(m_timerTickLockObject, 0))
			{
				try
				{
					CheckForMeasurementTaken();
				}
				catch (Exception ex)
				{
					// Exceptions go to the error handlers instead of escaping the timer thread;
					// the timer keeps running and the next tick polls again.
					FireErrorEventReceived(ex);
				}
				finally
				{
					Monitor.Exit(m_timerTickLockObject);
				}
			}
		}

		private void ClearInstrumentMeasurements()
		{
			// Sends the measurement-performed query and ignores its answer; called at the end of
			// Initialize's checks and after each handled measurement.
			InstrumentHasMeasurement();
		}

		private string GetQueryMeasurementPerformedCommand()
		{
			return string.Format(";{0}\r\n", CMD_QUERY_MEASUREMENT_PERFORMED);
		}

		private bool InstrumentHasMeasurement()
		{
			// Returns false instead of throwing when the reply ID or the flag in part 2 do not
			// match, so a tick with no measurement just ends.
			string strResponse = SimpleSendAndBlock(GetQueryMeasurementPerformedCommand());

			string[] arrResponseParts = GetResponseParts(strResponse);

			if (!QUERY_MEASUREMENT_PERFORMED_RESPONSE_OK.Equals(arrResponseParts[1])) // response ID
			{
				return false;
			}

			if (!HAS_MEASUREMENT.Equals(arrResponseParts[2])) // last measurement performed
			{
				return false;
			}

			return true;
		}

		private void CheckForMeasurementTaken()
		{
			if (!InstrumentHasMeasurement())
			{
				return;
			}

			// Raised before the spectral data is read, so listeners hear of the measurement while
			// the follow-up commands are still running.
			FireUserMeasurementReceived();

			double[] refls;
			DeviceMeasurementCondition deviceMeasurementCondition = QuerySpectralResults(out refls);

			SetReflsFromActualFilterType(deviceMeasurementCondition, refls);

			// The user's own reading is stored under the filter it reports; the driver then
			// measures each missing filter. A no-filter reading triggers only a polarized
			// measurement, while a D65 or Unknown result triggers both.
			if (deviceMeasurementCondition != DeviceMeasurementCondition.NoFilterFixedPlate)
			{
				MeasureReflsFromActualFilterType(DeviceMeasurementCondition.NoFilterFixedPlate);
			}

			if (deviceMeasurementCondition != DeviceMeasurementCondition.PolarizedFilterFixedPlate)
			{
				MeasureReflsFromActualFilterType(DeviceMeasurementCondition.PolarizedFilterFixedPlate);
			}

			// The all-measurements event fires only after both follow-ups; if any earlier step
			// throws, it does not fire and the error handlers are told instead.
			ClearInstrumentMeasurements();
			FireAllMeasurementsReceived();
		}

		private void SetReflsFromActualFilterType(DeviceMeasurementCondition deviceMeasurementCondition, double[] refls)
		{
			// D65Normal and Unknown match no case, so nothing is stored and both fields keep their
			// previous arrays.
			switch (deviceMeasurementCondition)
			{
				case DeviceMeasurementCondition.NoFilterFixedPlate:
					m_darrNoFilterRefls = refls;
					break;
				case DeviceMeasurementCondition.PolarizedFilterFixedPlate:
					m_darrPolarizedFilterRefls = refls;
					break;
				// currently, the code does not support converting D65 to no and polarized filters
			}
		}

		private void MeasureReflsFromActualFilterType(DeviceMeasurementCondition deviceMeasurementCondition)
		{
			// Sets the filter, starts a measurement and reads the result in that order, each step
			// throwing on a wrong reply ID; the requested condition, not the one the reply
			// reports, decides which field gets the data.
			SetActualFilterOnInstrument(deviceMeasurementCondition);
			InitiateMeasurement();

			double[] refls;
			QuerySpectralResults(out refls);

			SetReflsFromActualFilterType(deviceMeasurementCondition, refls);
		}

		private void SetActualFilterOnInstrument(DeviceMeasurementCondition deviceMeasurementCondition)
		{
			string strFilter = GetFilterFromActualFilterType(deviceMeasurementCondition);

			string strResponse = SimpleSendAndBlock(string.Format(";{0} {1}\r\n", CMD_SET_ACTUAL_FILTER, strFilter));

			string[] arrResponseParts = GetResponseParts(strResponse);

			if (!SET_ACTUAL_FILTER_RESPONSE_OK.Equals(arrResponseParts[1])) // response ID
			{
				throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid response detected from SpectroEye."));
			}
		}

		/// <summary>
		/// Maps a condition to the filter code sent to the device, the reverse of
		/// GetActualFilterTypeFromResponse; Unknown and any other value throw.
		/// </summary>
		internal static string GetFilterFromActualFilterType(DeviceMeasurementCondition deviceMeasurementCondition)
		{
			switch (deviceMeasurementCondition)
			{
				case DeviceMeasurementCondition.NoFilterFixedPlate:
					return ACTUAL_FILTER_NO_FILTER;
				case DeviceMeasurementCondition.PolarizedFilterFixedPlate:
					return ACTUAL_FILTER_POLARIZED_FILTER;
				case DeviceMeasurementCondition.D65Normal:
					return ACTUAL_FILTER_D65_FILTER;
				default:
					throw new System.ApplicationException("Invalid actual filter type specified.");
			}
		}

		private void InitiateMeasurement()
		{
			string strResponse = SimpleSendAndBlock(string.Format(";{0}\r\n", CMD_TAKE_MEASUREMENT));

			string[] arrResponseParts = GetResponseParts(strResponse);

			if (!TAKE_MEASUREMENT_RESPONSE_OK.Equals(arrResponseParts[1])) // response ID
			{
				throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid response detected from SpectroEye."));
			}
		}

		private DeviceMeasurementCondition QuerySpectralResults(out double[] refls)
		{
			refls = null;
			string strResponse = SimpleSendAndBlock(string.Format(";{0}\r\n", CMD_QUERY_SPECTRAL_RESULTS_AND_PARAMS));

			string[] arrResponseParts = GetResponseParts(strResponse);

			if (!QUERY_SPECTRAL_RESULTS_AND_PARAMS_RESPONSE_OK.Equals(arrResponseParts[1])) // response ID
			{
				throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid response detected from SpectroEye."));
			}

			// The filter code sits fourth from the end of the reply; an unrecognised code yields
			// Unknown and leaves refls null.
			string strActualFilterType = arrResponseParts[arrResponseParts.Length - 4];
			DeviceMeasurementCondition deviceMeasurementCondition = GetActualFilterTypeFromResponse(strActualFilterType);

			if (deviceMeasurementCondition != DeviceMeasurementCondition.Unknown)
			{
				refls = GetReflsFromResponseParts(arrResponseParts);
			}

			return deviceMeasurementCondition;
		}

		private DeviceMeasurementCondition GetActualFilterTypeFromResponse(string strFilter)
		{
			if (ACTUAL_FILTER_NO_FILTER.Equals(strFilter))
			{
				return DeviceMeasurementCondition.NoFilterFixedPlate;
			}
			else if (ACTUAL_FILTER_POLARIZED_FILTER.Equals(strFilter))
			{
				return DeviceMeasurementCondition.PolarizedFilterFixedPlate;
			}
			else if (ACTUAL_FILTER_D65_FILTER.Equals(strFilter))
			{
				return DeviceMeasurementCondition.D65Normal;
			}

			return DeviceMeasurementCondition.Unknown;
		}

		private double[] GetReflsFromResponseParts(string[] responseParts)
		{
			// Parts 6 through 36 give the 31 values, each multiplied by 100, so '0.4521' becomes
			// 45.21; a reply with fewer parts throws IndexOutOfRangeException.
			double[] refls = new double[31];

			for (int i = 6; i < refls.Length + 6; i++)
			{
				refls[i - 6] = Double.Parse(responseParts[i], ParseCulture) * 100;
			}

			return refls;
		}

		private string SimpleSendAndBlock(string strMessageToSend)
		{
			// Default wait of 20000 ms; only CheckInstrumentParameters passes its own timeout.
			return SimpleSendAndBlock(strMessageToSend, 20000);
		}

        private string SimpleSendAndBlock(string strMessageToSend, int defaultTimeout)
		{
			int iTimeout = defaultTimeout;
			int iOriginalTimeout = iTimeout;

			// Clearing the buffer and m_bDone before sending keeps bytes of an earlier reply out
			// of this one; the listener is attached only for this exchange and removed in finally.
			ResetBuffer();
			byte[] contentBytes = Encoding.ASCII.GetBytes(strMessageToSend);
			m_connection.AddMessageReceivedListener(OnMessageReceived);
			try
			{
				m_connection.SendAsync(contentBytes, 0, EIcpMessageType.Other);
				bool m_bFirstTime = true;
				int iIterationsWithoutData = 0;
				// Each pass sleeps 200 ms and subtracts it from the budget, so 20000 ms allows 100
				// passes. After the first pass, an empty buffer sends one 0xFF byte and counts an
				// empty pass; when that count reaches a multiple of ten and nothing has arrived,
				// the measurement-performed query alone is sent again.
				while (!m_bDone && iTimeout > 0)
				{
					// poke the spectroEye to make sure
					// we're getting everything
					if (!m_bFirstTime && IsRecMessageEmpty())
					{
						m_connection.SendAsync(new byte[] { 0xFF }, 0, EIcpMessageType.Other);
						iIterationsWithoutData++;
					}
					m_bFirstTime = false;

					System.Threading.Thread.Sleep(200);
					iTimeout -= 200;
					if (!m_bDone && iIterationsWithoutData > 0 && iIterationsWithoutData % 10 == 0
						&& GetQueryMeasurementPerformedCommand().Equals(strMessageToSend) && IsRecMessageEmpty())
					{
						// previous query for existence of a measurement resulted in
						// no data, resend the command
						m_connection.SendAsync(contentBytes, 0, EIcpMessageType.Other);
					}
				}
			}
			finally
			{
				m_connection.RemoveMessageReceivedListener(OnMessageReceived);
			}

			// A timeout throws with the command text and the full wait; otherwise the whole buffer
			// is returned, ':' start and CR LF end included.
			if (!m_bDone)
			{
				throw new System.ApplicationException(
					String.Format(ResourceBundleATSIICore.GetResourceBundle().GetString(
					"Spectro Eye did not respond to command {0} within {1}ms."), strMessageToSend, iOriginalTimeout));
			}

			return GetCurrentMessage();
		}

		private bool IsRecMessageEmpty()
		{
			lock (m_alCurrentMessage.SyncRoot)
			{
				return (m_alCurrentMessage.Count == 0);
			}
		}

		private string GetCurrentMessage()
		{
			lock (m_alCurrentMessage.SyncRoot) // lock for CurrentMessage
			{
				return System.Text.ASCIIEncoding.ASCII.GetString((byte[])m_alCurrentMessage.ToArray(typeof(byte)));
			}
		}

		private void ResetBuffer()
		{
			lock (m_alCurrentMessage.SyncRoot)
			{
				m_bDone = false;
				m_alCurrentMessage.Clear();
			}
		}

		private string[] GetResponseParts(string strResponse)
		{
			// Trim drops the CR LF, then the reply is split on single spaces; callers read index 1
			// as the response ID, and fewer than two parts throws. Two spaces in a row would give
			// an empty part and shift later indexes.
			strResponse = strResponse.Trim();

			string[] arrResponseParts = strResponse.Split(' ');
			if (arrResponseParts.Length < 2)
			{
				throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid response detected from SpectroEye."));
			}

			return arrResponseParts;
		}

		private void CheckBaudRate()
		{
			try
			{
				// Up to two parameter requests with 10000 ms each; a false result retries, but any
				// exception, a timeout included, ends the loop at once, and both paths end in
				// InvalidBaudRateException.
				const int DEFAULT_TIMEOUT = 10000;
				const int NUM_RETRIES = 2;
				const int BEGIN_RETRY_COUNTER            = 0;
				const int RETRY_NOT_BEYOND_MAXIMUM_RETRY = NUM_RETRIES;
				for (int retryCounter = BEGIN_RETRY_COUNTER; retryCounter < RETRY_NOT_BEYOND_MAXIMUM_RETRY; retryCounter++)
				{
					bool bpOk = CheckInstrumentParameters(DEFAULT_TIMEOUT);
					if (bpOk)
					{
						return; // early return
					}
				}
			}
			catch
			{
				throw new InvalidBaudRateException();
			}

			// at this point no successful connection was made and the method should exit
			// by throwing InvalidBaudRateException
			throw new InvalidBaudRateException();
		}

		private bool CheckInstrumentParameters(int timeout)
		{
			string strResponse = SimpleSendAndBlock(string.Format(";{0}\r\n", CMD_PARAMETER_REQUEST), timeout);

			string[] arrResponseParts = GetResponseParts(strResponse);

			return PARAMETER_RESPONSE_OK.Equals(arrResponseParts[1]); // response ID
		}

		private void CheckDeviceIsSpectroEye()
		{
			string strResponse = SimpleSendAndBlock(string.Format(";{0}\r\n", CMD_TARGET_ID_REQUEST));

			string[] arrResponseParts = GetResponseParts(strResponse);

			if (!TARGET_ID_RESPONSE_OK.Equals(arrResponseParts[1])) // response ID
			{
				throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid response detected from SpectroEye."));
			}

			if (!TARGET_TECH_TYPE_SPECTROEYE.Equals(arrResponseParts[arrResponseParts.Length - 4])) //PORT B type
			{
				throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Detected non-SpectroEye device."));
			}
		}

		/// <summary>
		/// Queries the device data, reads the firmware version and sets the cal space type from it.
		/// </summary>
		private void ConfigureCalSpaceTypeByFirmwareVersion()
		{
			string strResponse = SimpleSendAndBlock(string.Format(";{0}\r\n", CMD_QUERY_DEVICE_DATA));
			string[] arrResponseParts = GetResponseParts(strResponse);
			if (!QUERY_DEVICE_DATA_RESPONSE_OK.Equals(arrResponseParts[1])) // response ID
			{
				throw new System.ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid response detected from SpectroEye."));
			}

			StringBuilder sbFirmware = new StringBuilder();
			// Parts 31 to 42, twelve in all, are decimal character codes spelling the firmware
			// string; Int32.Parse throws if one is not a number.
			const int FIRST_FIRMWARE_CHAR = 31;
			const int LAST_FIRMWARE_CHAR_NOT_BEYOND_THIS = 43;
			for (int i = FIRST_FIRMWARE_CHAR; i < LAST_FIRMWARE_CHAR_NOT_BEYOND_THIS; i++)
			{
				int charCode  = Int32.Parse(arrResponseParts[i]);
				sbFirmware.Append((char) charCode);
			}
			string strFirmware = sbFirmware.ToString().Trim();
			if ((strFirmware == null) || (strFirmware.Length == 0))
			{
				throw new ApplicationException("Cannot get firmware version.");
			}

			int current = 0;
			StringBuilder sbVersion = new StringBuilder();
			// Keeps the leading run of digits and punctuation: '3.10 abc' gives '3.10', which
			// parses as 3.1 with the fixed culture.
			while ((current < strFirmware.Length) && (Char.IsNumber(strFirmware[current]) || Char.IsPunctuation(strFirmware[current])))
			{
				sbVersion.Append(strFirmware[current]);
				current++;
			}

			double firmwareVersion = Double.Parse(sbVersion.ToString(), ParseCulture);

			// Version 3.0 or higher selects Scan, anything lower TypeB1; for example 2.5 gives
			// TypeB1.
			_instrumentCalSpaceType = (firmwareVersion >= 3.0) ? ECalSpaceType.Scan : ECalSpaceType.TypeB1;
		}
	}

	/// <summary>
	/// Thrown only by CheckBaudRate and passed out of Initialize unchanged.
	/// </summary>
	class InvalidBaudRateException : Exception
	{
		public InvalidBaudRateException()
		{
		}
	}
}
