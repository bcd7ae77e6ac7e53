using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Handheld
{
	using AlraLio.ColorEnumerations;
	using AlraLio.Utility.Logging;
	using AlraLio.XdsIII;
	using AlraLio.Utility;
	using ATSIICore;

	/// <summary>
	/// Handheld instrument for devices like the XRGA 520 and 530. 
	/// 
	/// Used to specifiy its direction of communication, whether serial or ethernet.
	/// </summary>
	public class InstrumentHandheld5XX : InstrumentHandheld
	{
		/// <summary>
		/// TCP port used both for the first ethernet connection and for the reconnect after the
		/// ASCII fallback.
		/// </summary>
		private const int INSTRUMENT_CONNECTION_ETHERNET_PORT = 4600;

		/// <summary>
		/// Autotransmit data with a status line
		/// </summary>
		private const string AUTO_XMT_WITHSTATUS = "0105CF";

		/// <summary>
		/// Plaque serial numbers at or above this map to the new SP62 calibration space. Anything
		/// lower maps to the old one, including the -1 returned when the reply does not parse.
		/// </summary>
		private const int MinimumXRGA530CalPlaqueSerialNumber = 70000;

		/// <summary>
		/// The number of reflectance values returned from a measurement
		/// of the device.  
		/// </summary>
		protected const int NUM_REFLECTANCE_VALUES = 31;

		// The following defaults are specified for the SpectraLight III in M.XRSL.3122658.15007.0000 SpectraLight III Handheld.doc
		protected const int m_iBaudRate = 9600;
		protected const EParity m_parity = EParity.NoParity;
		protected const uint m_uiBits = 8;
		protected const EStopBits m_stopBits = EStopBits.OneStopBit;
		protected const bool m_bUseCTS = false;

		/// <summary>
		/// Starts as ICP. InitializeDevice switches it to ASCII when the "sv" probe fails, and the
		/// reconnect then uses it.
		/// </summary>
		protected EProtocol m_protocol;
		private bool m_bIsSerial;

		/// <summary>
		/// Class Constructor
		/// </summary>
		/// <param name="bIsSerial">Direction of Communication, serial or Ethernet.</param>
		public InstrumentHandheld5XX(bool bIsSerial)
			: base()
		{
			m_bIsSerial = bIsSerial;
			m_protocol = EProtocol.Icp;
		}

		/// <summary>
		/// Get the reflectance readings from this device.
		/// <remarks>
		/// If there are problems getting the reflectance, an exception will be thrown.
		/// </remarks>
		/// </summary>
		/// <returns>
		/// An array of reflectance values from the different sensors.
		/// </returns>
		public override double[] GetReflectanceData()
		{
			// Auto-transmit with status is sent again before every read, not only during
			// initialization.
			SetAutoTransmitModeWithStatus();
			return ParseCommandResponse(SendAndReceiveCommand("03ts"));
		}

		private void SetAutoTransmitModeWithStatus()
		{
			SendAndReceiveCommand(AUTO_XMT_WITHSTATUS);
		}

		/// <summary>
		/// Parses the command response.
		/// </summary>
		/// <param name="bytes">The bytes containing reflectance and error info.</param>
		/// <returns>Reflectance values in an array.</returns>
		public static double[] ParseCommandResponse(byte[] bytes)
		{
			double[] reflectance = new double[NUM_REFLECTANCE_VALUES];
			string strValues = ASCIIEncoding.ASCII.GetString(bytes);
			// since we just got an SV command response, which looks like:
			// msg[0] = DATA
			// msg[1-n] = 31 reflectance floats or traditional floats
			// msg[n]/data[31] = crlf
			// msg[n+2] = Status - 2/OK, 1/Warning, 0/Error
			// msg[n+3] = Dynamic Reflectance - 0/Dynamic Refl Available, 128/Dynamic Refl Invalid, 64/Dynamic Refl Disabled)
			// msg[n+4] = checksum
			// There are some alternative settings that eliminate the Status and DynamicRefl byte, but we are not going to use them

			//Replace commas with decimal points, in case instrument is using nonenglish way of writing floats
			strValues = strValues.Replace(',', '.');

			// First, verify that we got back 31 reflectance values - if we didn't get back 31
			// we will think we got back Wm2b5 stuff
			// Use a regular expression to find all chars that match an order of
			// arbitrary number of ints followed by a halt followed an arbitrary number of ints
			// note that [0-9] to find a single digit, and '+' to find one or more of those digits
			Regex re = new Regex(@"[0-9]+\.[0-9]+");
			// Only tokens with digits on both sides of a point are counted, so plain integers in
			// the reply are never matched.
			MatchCollection mc = re.Matches(strValues);
			// Any count other than 31, too few or too many, throws. Code -1 keeps an error-code
			// line out of the message.
			if (mc.Count != reflectance.Length)
			{
				throw new InstrumentCommandException(string.Format(
					"Response had bad number of reflectance values [{0}] in return: {1}.", mc.Count, strValues), -1);
			}
			// A fixed en-US culture makes the point the decimal separator whatever the thread
			// culture is. For example, "0,4512" was already changed to "0.4512" and parses as
			// 0.4512.
			CultureInfo cultureInfo = new CultureInfo("en-US");
			for (int i = 0; i < reflectance.Length; i++)
			{
				reflectance[i] = double.Parse(mc[i].Value, cultureInfo);
			}
			return reflectance;
		}

		/// <summary>
		/// Initializes the device.
		/// </summary>
		/// <param name="strPort">The port.</param>
		protected override void InitializeDevice(string strPort)
		{
			// The timeout has to be set before the "sv" probe, which is the first transaction.
			InitializeMessageTimeout();
			try
			{
				// If initializing with ICP Protocol, then this reply will succeed.
				// If initializing with ASCII Protocol and the instrument reponds with ASCII
				// this SendAndReceive will fail, which terminates the Initialize.
				SendAndReceiveCommandString("sv");
			}
			catch
			{
				// We did not get a response from the command using the ICP Protocol
				// so now try using the ASCII Protocol.  If we get a response this time,
				// then the instrument does not support ICP.  This is neccessary to get the baimp 590
				// out of ICP Ascii Mode when we are using ethernet connection.
				m_protocol = EProtocol.Ascii;
				// The reconnect reuses the serial settings or the ethernet port from
				// AllocateConnectionResources. Only the protocol changes.
				bool retval = false;
				if (m_bIsSerial)
				{
					retval = ReconnectSerial(strPort, m_iBaudRate, m_parity, m_uiBits, m_stopBits, m_bUseCTS, m_protocol);
				}
				else
				{
					retval = ReconnectEthernet(strPort, INSTRUMENT_CONNECTION_ETHERNET_PORT, m_protocol);
				}
				if (!retval)
				{
					throw new InstrumentConnectionException(
						ResourceBundleATSIICore.GetResourceBundle().GetString("Could not reconnect using ICP protocol."));
				}
			}

			// Reached both after a successful ICP probe and after a successful ASCII reconnect.
			SetAutoTransmitModeWithStatus();
		}

		/// <summary>
		/// Initializes the message timeout. Needs to be done before any other
		///transactions with the handheld. Should only be done when connected using
		/// Ethernet.
		/// </summary>
		private void InitializeMessageTimeout()
		{
			// Serial connections never get this timeout.
			if (!m_bIsSerial)
			{
				SetMsgTimeout(2000);
			}
		}

		/// <summary>
		/// Gets the name of the device for this instrument.
		/// </summary>
		/// <returns>Device name from the instrument.</returns>
		protected override string[] GetDeviceNames()
		{
			// Calibrate treats "939" differently from "530".
			return new string[] { "530", "939" };
		}

		/// <summary>
		/// Calibrates the connected device.
		/// </summary>
		public override void Calibrate()
		{
			// A "939" device skips calibration entirely: errors are not cleared and "UC" is not
			// sent.
			if ("939".Equals(GetHandheldDeviceName()))
			{
				return;
			}

			ClearErrors();

			SendAndReceiveCommand("UC");	// keeping the previous functionality.
		}

		public override ECalSpaceType GetHandheldCalibrationSpaceType()
		{
			if (GetCalibrationPlaqueSerialNumber() >= MinimumXRGA530CalPlaqueSerialNumber)
			{
				return ECalSpaceType.NewSP62;
			}

			return ECalSpaceType.OldSP62;
		}

		private int GetCalibrationPlaqueSerialNumber()
		{
			int reply;
			// A reply that is not a plain integer gives -1, which is below the threshold and so
			// yields OldSP62.
			if (int.TryParse(SendAndReceiveCommandString("04SN"), out reply))
			{
				return reply;
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Allocates the connection resources for the specified port.
		/// </summary>
		/// <param name="strPort">Port using when connecting to handheld.</param>
		protected override void AllocateConnectionResources(string strPort)
		{
			if (m_bIsSerial)
			{
				if (!CreateXdsSerialConnection(strPort, m_iBaudRate, m_parity,
					m_uiBits, m_stopBits, m_bUseCTS, m_protocol))
				{
					throw new InstrumentConnectionException(
						ResourceBundleATSIICore.GetResourceBundle().GetString("Could not create serial connection."));
				}
			}
			else
			{
				int iInstrumentPort = 0;
				// Counts as failed if the call returns false or leaves the instrument port at 0.
				if (!CreateXdsEthernetConnectionEx(strPort, System.Convert.ToUInt32(INSTRUMENT_CONNECTION_ETHERNET_PORT),
					m_protocol, "", ref iInstrumentPort) || iInstrumentPort == 0)
				{
					throw new InstrumentConnectionException(
						ResourceBundleATSIICore.GetResourceBundle().GetString("Could not create ethernet connection."));
				}
			}
		}

		/// <summary>
		/// Determines if a given SerialData object is a handheld message.
		/// </summary>
		/// <param name="Event">The received message event.</param>
		/// <returns>Whether or not it is a handheld message.</returns>
		public override bool IsHandheldMessage(MessageReceivedEvent Event)
		{
			//On the427/530 the button messages are three bytes with characters.
			//Should not receive messages this large otherwise.  Can be changed
			//to use regular expressions if needed.
			return (((EventByteData)Event).Data.Length > 2);
		}
	}
}
