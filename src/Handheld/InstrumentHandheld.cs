using System;
using System.Text;

namespace Handheld
{
	using AlraLio.Utility;
	using AlraLio.XdsIII;
	using ATSIICore;
	using AlraLio.ColorEnumerations;

	/// <summary>
	/// The handheld instrument class for us to interact with the ambius handheld.
	/// </summary>
	abstract public class InstrumentHandheld : InstrumentConnection
	{
		/// <summary>
		/// Only ConnectDevice sets this. Disconnect or a failed ConnectAndInit clears it, and
		/// ConnectAndInit does nothing while it is true.
		/// </summary>
		private bool m_IsConnected;
		/// <summary>
		/// Only VerifyDevice fills this, with the matching entry of GetDeviceNames rather than the
		/// device's whole reply.
		/// </summary>
		private string m_handheldVersion;

		/// <summary>
		/// Constructor
		/// </summary>
		public InstrumentHandheld()
		{
			m_IsConnected = false;
		}

		#region Abstract methods

		/// <summary>
		/// Initializes the measurement device.
		/// </summary>
		/// <param name="strPort">The serial port name.</param>
		protected abstract void InitializeDevice(string strPort);

		/// <summary>
		/// Gets the name of the device for this instrument. Throws InstrumentConnectionException if there is an error.
		/// </summary>
		/// <returns>Device name from the instrument.</returns>
		protected abstract string[] GetDeviceNames();

		/// <summary>
		/// Gets the reflectance data used by spectra and NEON.
		/// </summary>
		/// <returns>
		/// An array of reflectance values from the different sensors.
		/// </returns>
		public abstract double[] GetReflectanceData();

		/// <summary>
		/// Allocates the connection resources (serial or ethernet). Throws InstrumentConnectionException
		/// if there is an error.
		/// </summary>
		/// <param name="strPort">Port using when connecting to handheld.</param>
		protected abstract void AllocateConnectionResources(string strPort);

		/// <summary>
		/// Determines if a given SerialData object is a handheld message.
		/// </summary>
		/// <param name="Event">The received message event.</param>
		/// <returns>Whether or not it is a handheld message.</returns>
		public abstract bool IsHandheldMessage(MessageReceivedEvent Event);

		public abstract void Calibrate();

	    /// <summary>
        /// Gets the calibration space that the currently connected XR Handheld
        /// has been calibrated to.
        /// 
        /// If there is not a currently connected handheld, then it chooses the
        /// latest calibration space that we detect.
	    /// </summary>
	    /// <returns>The calibration space type that we detect from the device.</returns>
		public abstract ECalSpaceType GetHandheldCalibrationSpaceType();

		#endregion //Abstract methods

		#region IDisposable Members

		/// <summary>
		/// Dispose of this instance.
		/// </summary>
		public virtual void Dispose()
		{
			base.Dispose();
		}

		#endregion //IDisposable Members

		/// <summary>
		/// Connects and initializes the port with the specified port.
		/// </summary>
		/// <param name="strPort">Port using when connecting to handheld.</param>
		public virtual void ConnectAndInit(string strPort)
		{
			// Repeated calls while connected return at once and do not re-verify the device.
			if (m_IsConnected)
			{
				return;
			}
			// The steps run in this order: resources, connection, error clear, device setup,
			// identity check. The first two are outside the try, so their failures are not
			// followed by the Disconnect below.
			AllocateConnectionResources(strPort);
			ConnectDevice();
			try
			{
				ClearErrors();
				InitializeDevice(strPort);
				VerifyDevice();
			}
			catch
			{
				// A failure after the connection is up disconnects and resets the flag before
				// rethrowing, so the next ConnectAndInit starts over.
				base.Disconnect();
				m_IsConnected = false;
				throw;
			}
		}

		/// <summary>
		/// Disconnects this instance.
		/// </summary>
		/// <returns><c>true</c> if successful. <c>false</c> otherwise.</returns>
		public override bool Disconnect()
		{
			// On failure the flag stays set and an exception is thrown instead of returning false,
			// so this returns only true.
			bool bRet = base.Disconnect();
			if (bRet)
			{
				m_IsConnected = false;
				return (bRet);
			}
			else
			{
				throw new InstrumentConnectionException(
					ResourceBundleATSIICore.GetResourceBundle().GetString("Could not disconnect the instrument."));
			}
		}

		/// <summary>
		/// Get the flag that says whether or not the instrument is connected.
		/// </summary>
		public virtual bool IsConnected
		{
			get
			{
				return m_IsConnected;
			}
		}

		/// <summary>
		/// Gets the name of the connected handheld device.
		/// </summary>
		/// <returns>The name of the connected handheld device</returns>
		public virtual string GetHandheldDeviceName()
		{
			// While connected this can still be null if VerifyDevice has not matched a name yet.
			if (!IsConnected)
			{
				throw new ApplicationException("Handheld is not connected");
			}
			else
			{
				return (m_handheldVersion);
			}
		}

		/// <summary>
		/// Sends an ascii command to the ambius device, with no operVar, and returns its reply.
		/// </summary>
		/// <param name="command">The ascii command to send.</param>
		/// <returns>The reply from the ambius device.</returns>
		public virtual byte[] SendAndReceiveCommand(string command)
		{
			// Only the first receivedLength bytes are copied, so the result is exactly as long as
			// the reply.
			byte[] receivedBuffer = new byte[1000];
			uint receivedLength;
			SendAndReceiveCommand(command, ref receivedBuffer, out receivedLength);
			byte[] retVal = new byte[receivedLength];
			for (int i = 0; i < receivedLength; i++)
			{
				retVal[i] = receivedBuffer[i];
			}
			return retVal;
		}

		/// <summary>
		/// Sends an ascii command to the ambius device, with no operVar, and returns its reply 
		/// string encoded with UTF7.
		/// </summary>
		/// <param name="command">The ascii command to send.</param>
		/// <returns>The reply from the ambius device string encoded with UTF7.</returns>
		public virtual string SendAndReceiveCommandString(string command)
		{
			byte[] receivedBuffer = new byte[1000];
			uint receivedLength;
			SendAndReceiveCommand(command, ref receivedBuffer, out receivedLength);

			// Decodes only the reported reply length with UTF-7, not the whole 1000-byte buffer.
			return UTF7Encoding.UTF7.GetString(receivedBuffer, 0, (int)receivedLength);
		}

		/// <summary>
		/// Sends an ascii command to the ambius device, with no operVar, and returns its reply.
		/// </summary>
		/// <param name="command">The ascii command to send.</param>
		/// <returns>The received buffer with no size information.</returns>
		private void SendAndReceiveCommand(string command, ref byte[] ptrReceivedBuffer, out uint uiReceivedLength)
		{
			if (command == null)
			{
				throw new ArgumentNullException("command");
			}

			// Both start at 0. uiOperVar comes back holding the reply length and uiError the
			// device's error code.
			uint uiOperVar = 0;
			uint uiError = 0;
			byte[] receivedBuffer = new byte[1000];

			// A failed send throws InstrumentConnectionException. A nonzero device error throws
			// InstrumentCommandException carrying that code.
			if (!this.SendAndReceive(command, 0xaa /* address of device */,
				EIcpMessageType.Question, receivedBuffer, 10000 /* timeout */,
				ref uiOperVar, ref uiError))
			{
				throw new InstrumentConnectionException(
					ResourceBundleATSIICore.GetResourceBundle().GetString("Could not send the message to the device."));
			}
			if (uiError != 0)
			{
				throw new InstrumentCommandException(
					ResourceBundleATSIICore.GetResourceBundle().GetString("Command not executed on device."), (int)uiError);
			}
			uiReceivedLength = uiOperVar;
			// The caller's buffer is replaced by this one rather than written into.
			ptrReceivedBuffer = receivedBuffer;
		}

		/// <summary>
		/// Clears the (error) flag in the device.
		/// </summary>
		public virtual void ClearErrors()
		{
			// Sent without waiting for a reply. The 500 ms pause is the only wait before the next
			// command.
			this.SendAsync("CE", 0xaa /* address of device */, EIcpMessageType.Question);
			System.Threading.Thread.Sleep(500);
		}

		/// <summary>
		/// Converts binary 32-bit representation of IEEE 754 floating point number to floating point number.
		/// 1 sign bit, 8 exponent bits, 23 mantissa bits.
		/// </summary>
		/// <param name="bits">The bits in the int.</param>
		/// <returns>The floating point number represented by that int.</returns>
		public static float IntBitsToFloat(int bits)
		{
			// The value is sign × mantissa × 2^(exp − 150), where 150 is the bias 127 plus the 23
			// mantissa bits. Example: 0x3F800000 gives exp 127 and mantissa 0x800000 = 2^23, so
			// 2^23 × 2^−23 = 1.0. With exp 0 the implicit bit is absent and the mantissa is
			// doubled, giving m × 2^−149.
			int sign = ((bits >> 31) == 0) ? 1 : -1;
			int exp = ((bits >> 23) & 0xff);
			int mantissa = (exp == 0) ? (bits & 0x7fffff) << 1 : (bits & 0x7fffff) | 0x800000;
			return (float)sign * (float)mantissa * (float)Math.Pow(2, exp - 150);
		}

		/// <summary>
		/// Verifies the device. Throws InstrumentConnectionException if the device is not supported.
		/// </summary>
		protected virtual void VerifyDevice()
		{
			// The "sv" reply must contain one of GetDeviceNames as a substring. The first match in
			// array order wins, so a name contained in another name must come after it. A null
			// array throws, and an empty array throws as not found.
			string strName = SendAndReceiveCommandString("sv");
			string[] deviceNames = GetDeviceNames();
			if (deviceNames == null)
			{
				throw new InstrumentConnectionException(
					ResourceBundleATSIICore.GetResourceBundle().GetString("No Device name supplied."));
			}
			bool bInvalidFound = false;
			for (int i = 0; i < deviceNames.Length; i++)
			{
				if (strName.IndexOf(deviceNames[i]) != -1)
				{
					bInvalidFound = true;
					m_handheldVersion = deviceNames[i];
					break;
				}
			}
			if (!bInvalidFound)
			{
				throw new InstrumentConnectionException(
					String.Format(
						ResourceBundleATSIICore.GetResourceBundle().GetString(
							"Not found in the valid device names [{0}]."), deviceNames));
			}
		}

		/// <summary>
		/// Connects to the device. Throws InstrumentConnectionException on error.
		/// </summary>
		protected virtual void ConnectDevice()
		{
			// The flag takes the base connect result before the check, so a failed connect leaves
			// it false.
			m_IsConnected = base.Connect();
			if (!IsConnected)
			{
				throw new InstrumentConnectionException(
					ResourceBundleATSIICore.GetResourceBundle().GetString("Could not connect to the instrument."));
			}
		}
	}
}
