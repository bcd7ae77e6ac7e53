/*
 * Drives a measuring instrument through P/Invoke calls into eXactAutoScan.dll: it connects over
 * USB or Bluetooth, reads spectral measurements and runs automatic paper scans. Both connect
 * methods follow the same order. They set the Connection_Method option, call Connect, mark the
 * connection active, check M0M1 compliance through a text command, go to the home menu, and then
 * raise ConnectionStatusChanged. Many wrappers forward to a native call directly or to
 * SendCommand, which sends text through Execute and reads back an ANSI string. ReadPaper blocks on
 * an AutoResetEvent until either a two-second timer poll sees a final scan status or
 * CancelReadPaper releases it.
 */
namespace ATSIICore.Connection.Exact
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Runtime.InteropServices;
	using System.Threading;

	using ATSIICore.Utility;

	using global::Handheld;

	#pragma warning disable 1591

	// ReSharper disable InconsistentNaming
	// ReSharper disable MemberCanBePrivate.Global
	// ReSharper disable UnusedMember.Global
	// ReSharper disable UnusedParameter.Global
	[SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed. Suppression is OK here.")]
	public class InstrumentConnectionAutoScan : IInstrumentConnectionAries, IKeepAliveInstrument, IBluetoothSystemInfo
	{
		/// <summary>
		/// Every DllImport below loads from this file name, which the runtime loader resolves when
		/// a native function is first called.
		/// </summary>
		private const string dllName = "eXactAutoScan.dll";

		/// <summary>
		/// Starts unsignalled. It is set by the timer callback or by CancelReadPaper and waited on
		/// by ReadPaper, and it resets itself after releasing one waiter.
		/// </summary>
		private readonly AutoResetEvent _statusWait = new AutoResetEvent(false);
		/// <summary>
		/// Set true only after Connect succeeds in either connect method, and cleared only by
		/// DisconnectDevice after a successful Disconnect. It stays true when the compliance check
		/// that follows Connect throws.
		/// </summary>
		private bool _isActiveConnection;

		private bool _isM0M1Compliant;

		/// <summary>
		/// Created fresh by each ReadPaper call, then disposed and nulled by
		/// StopCheckPaperCompleteTimer.
		/// </summary>
		private Timer _timer;

		/// <summary>
		/// The IntPtr results that this class reads are ANSI strings, converted by
		/// ParseUnManagedLibraryString or Marshal.PtrToStringAnsi.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetSpectralSetCount();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool Connect();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool Disconnect();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool IsConnected();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool SetLanguage(int lang);

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetAngles();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetWavelengths();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetAngleValue(int index);

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetWavelengthValue(int index);

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool Measure();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern float GetSpectralData(int angle, int wl);

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool IsDataReady();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetSerialNum();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetCalStatus();
		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool Calibrate();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetCalSteps();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetCalMode();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool CalibrateStep([MarshalAs(UnmanagedType.LPStr)] string calstep);

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetCalProgress();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool AbortCalibration();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool ClearSamples();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetSampleCount();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool SetCurrentSample(int sample);

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern float GetSampleData(int angle, int wl);

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool Configure();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetAvailableSettings();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetSettingOptions([MarshalAs(UnmanagedType.LPStr)] string setting);

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetOption([MarshalAs(UnmanagedType.LPStr)] string setting);

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern bool SetOption([MarshalAs(UnmanagedType.LPStr)] string setting, [MarshalAs(UnmanagedType.LPStr)] string option);

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetLastErrorCode();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetLastErrorString();

		[DllImport(dllName, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr Execute([MarshalAs(UnmanagedType.LPStr)] string cmdString);

		/// <summary>
		/// The scan imports omit CallingConvention, so they use the DllImport default, Winapi.
		/// </summary>
		[DllImport(dllName)]
		[SuppressMessage("Microsoft.Interoperability", "CA1414:MarkBooleanPInvokeArgumentsWithMarshalAs")]
		public static extern bool ScanConfig(int patchCount, float patchWidth);

		[DllImport(dllName)]
		[SuppressMessage("Microsoft.Interoperability", "CA1414:MarkBooleanPInvokeArgumentsWithMarshalAs")]
		public static extern bool ScanStart();

		[DllImport(dllName)]
		[SuppressMessage("Microsoft.Interoperability", "CA1414:MarkBooleanPInvokeArgumentsWithMarshalAs")]
		public static extern bool ScanAbort();

		[DllImport(dllName)]
		public static extern int ScanGetStatus();

		[DllImport(dllName)]
		public static extern int ScanGetCount();

		[DllImport(dllName)]
		public static extern IntPtr ScanGetData(int patchIndex, int dataSet);

		/// <summary>
		/// Static, so the lock is shared by every instance, as is the single native library it
		/// guards.
		/// </summary>
		private static readonly object ConnectionLock = new object();

		/// <summary>
		/// Parses device numbers with '.' as the decimal separator whatever the current culture is;
		/// for example "0.25" parses as 0.25 even under a comma-decimal culture.
		/// </summary>
		private static readonly CultureInfo DeviceDataCulture = new CultureInfo("en-US");

		public event Action<bool> ConnectionStatusChanged;

		/// <summary>
		/// Reads the native connected state, disconnects whatever that state was, and returns the
		/// state from before. Disconnect's result is ignored, and _isActiveConnection and
		/// ConnectionStatusChanged are left untouched.
		/// </summary>
		public bool SetIsConnectedTurnTrueToFalse()
		{
			lock (ConnectionLock)
			{
				bool returnval = IsConnected();
				Disconnect();
				return returnval;
			}
		}

		/// <summary>
		/// When no connection was opened through this instance, it returns true without calling the
		/// library; otherwise it reports the library's own connected state.
		/// </summary>
		public bool SendKeepAliveCommand()
		{
			if (!_isActiveConnection)
			{
				return true;
			}

			return IsConnected();
		}

		public void ConnectUsb()
		{
			if (!SetOption("Connection_Method", "USB"))
			{
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again."), ResourceBundleATSIICore.GetResourceBundle().GetString("Could not connect to the instrument.") + "." + ResourceBundleATSIICore.GetResourceBundle().GetString("Please ensure that the appropriate cables are connected and the device is powered on."));
			}

			if (!Connect())
			{
				// The error string is read before the error code; both come from the failed
				// Connect call.
				string lastErrorString = ParseUnManagedLibraryString(GetLastErrorString());
				int lastErrorCode = GetLastErrorCode();
				Console.WriteLine("Error [{0}] with Error Code [{1}]", lastErrorString, lastErrorCode);
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again."), ResourceBundleATSIICore.GetResourceBundle().GetString("Could not connect to the instrument.") + ": " + lastErrorString + ResourceBundleATSIICore.GetResourceBundle().GetString("Please ensure that the appropriate cables are connected and the device is powered on."));
			}

			// Set before SendCommand so the connection counts as active for any check made during
			// setup. Compliance requires the exact reply "1", and a null reply counts as not
			// compliant.
			_isActiveConnection = true;
			_isM0M1Compliant = SendCommand("IsM0M1Compliant") == "1";

			// Throwing here leaves the native connection open and _isActiveConnection true, and
			// fires no ConnectionStatusChanged event.
			if (!_isM0M1Compliant)
			{
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("AutoScanNeedsM1P2"), string.Empty);
			}

			SendCommand("Menu Go Home");

			FireConnectionChanged(true);
		}

		/// <summary>
		/// Handlers run synchronously on the calling thread, and nothing is raised when no handler
		/// is attached.
		/// </summary>
		private void FireConnectionChanged(bool isConnected)
		{
			if (ConnectionStatusChanged != null)
			{
				ConnectionStatusChanged(isConnected);
			}
		}

		public int LastErrorCode => GetLastErrorCode();

		public string LastErrorString => ParseUnManagedLibraryString(GetLastErrorString());

		/// <summary>
		/// Marshal.PtrToStringAnsi returns null for IntPtr.Zero, so callers can receive null
		/// instead of an empty string.
		/// </summary>
		private static string ParseUnManagedLibraryString(IntPtr rawString)
		{
			return Marshal.PtrToStringAnsi(rawString);
		}

		/// <summary>
		/// The identifier is written as the Connection_Method option value, the same option whose
		/// non-USB entries GetAvailableBluetoothDevices returns.
		/// </summary>
		public void ConnectBluetooth(string identifier)
		{
			if (!SetOption("Connection_Method", identifier))
			{
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again."), ResourceBundleATSIICore.GetResourceBundle().GetString("Could not connect to the instrument.") + "." + ResourceBundleATSIICore.GetResourceBundle().GetString("BluetoothMoreMessage"));
			}

			if (!Connect())
			{
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again."), ResourceBundleATSIICore.GetResourceBundle().GetString("Could not connect to the instrument.") + "." + ResourceBundleATSIICore.GetResourceBundle().GetString("BluetoothMoreMessage"));
			}

			_isActiveConnection = true;
			_isM0M1Compliant = SendCommand("IsM0M1Compliant") == "1";

			if (!_isM0M1Compliant)
			{
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("AutoScanNeedsM1P2"), string.Empty);
			}

			SendCommand("Menu Go Home");

			FireConnectionChanged(true);
		}

		/// <summary>
		/// Both conditions must hold, so a device that the library still reports as connected
		/// counts as disconnected after DisconnectDevice, and the reverse also holds.
		/// </summary>
		public bool IsDeviceConnected()
		{
			return _isActiveConnection && IsConnected();
		}

		public bool IsM0M1Compliant()
		{
			return _isM0M1Compliant;
		}

		public bool IsCalibrated()
		{
			// Any nonzero status counts as not calibrated.
			return GetCalStatus() == 0; // 0 is calibrated
		}

		/// <summary>
		/// The flag is cleared and the event raised only when Disconnect succeeds, so a failure
		/// leaves both as they were.
		/// </summary>
		public void DisconnectDevice()
		{
			if (!Disconnect())
			{
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not disconnect the instrument."));
			}

			_isActiveConnection = false;
			FireConnectionChanged(false);
		}

		public void CalibrateDevice()
		{
			if (!Calibrate())
			{
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration Failed."));
			}
		}

		public string SendCommand(string command)
		{
			return ParseUnManagedLibraryString(Execute(command));
		}

		public bool IsMeasurementDataReady()
		{
			return IsDataReady();
		}

		/// <summary>
		/// Spectral sets are the instrument's angles, so setIndex in GetSpectralSetDescription and
		/// spectralSetIndex in GetSpectralValue are angle indexes.
		/// </summary>
		public int GetNumberSpectralSets()
		{
			return GetAngles();
		}

		public string GetSpectralSetDescription(int setIndex)
		{
			return ParseUnManagedLibraryString(GetAngleValue(setIndex));
		}

		public int GetNumberWavelengths()
		{
			return GetWavelengths();
		}

		public double GetSpectralValue(int spectralSetIndex, int wavelengthIndex)
		{
			// The native float is widened to double without rounding.
			return GetSpectralData(spectralSetIndex, wavelengthIndex);
		}

		public string[] GetAvailableBluetoothDevices()
		{
			// The option list is separated by semicolons. USB is removed without regard to case,
			// so an option string "USB;A;B" yields ["A", "B"].
			string[] connections = ParseUnManagedLibraryString(GetSettingOptions("Connection_Method")).Split(';');
			List<string> devices = new List<string>();

			foreach (string con in connections)
			{
				if (!con.ToLower().Equals("usb"))
				{
					devices.Add(con);
				}
			}

			return devices.ToArray();
		}

		/// <summary>
		/// Explicit interface implementation, needed because the static native IsConnected has the
		/// same name; it forwards straight to that import.
		/// </summary>
		bool IKeepAliveInstrument.IsConnected()
		{
			return IsConnected();
		}

		public bool ConfigureScan(int numberPatches, float patchWidthMM)
		{
			// Formatted with en-US so the float always uses '.'; for example 12 and 7.5f give
			// "autoscanconfig 12 7.5". Success only means the reply was non-empty, and the reply
			// is not parsed.
			string cmdString = string.Format(new CultureInfo("en-US"), "autoscanconfig {0} {1}", numberPatches, patchWidthMM);
			string response = SendCommand(cmdString);
			return !string.IsNullOrEmpty(response);
		}

		public bool AbortScan()
		{
			return ScanAbort();
		}

		public bool StartScan(int sheetNumber)
		{
			// Uses the current culture, which leaves plain integers unchanged; sheet 3 sends
			// "AutoScanStart 3".
			string cmdString = string.Format("AutoScanStart {0}", sheetNumber);
			string response = SendCommand(cmdString);
			return !string.IsNullOrEmpty(response);
		}

		public EScanStatus GetScanStatus()
		{
			// The raw native value is cast directly, so a number with no matching EScanStatus
			// member passes through unchanged.
			return (EScanStatus)ScanGetStatus();
		}

		public int GetNumberScannedPatches()
		{
			return ScanGetCount();
		}

		public double[] GetScanData(int patchIndex, int dataSetIndex)
		{
			string strData = Marshal.PtrToStringAnsi(ScanGetData(patchIndex, dataSetIndex));
			if (string.IsNullOrEmpty(strData))
			{
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("InvalidScanDataResponse"));
			}

			// Values are separated by single spaces. At least 31 tokens are required, only the
			// first 31 are parsed, and any extra tokens are ignored; for example a 33-token reply
			// returns its first 31 values.
			string[] strFloats = strData.Split(' ');
			if (strFloats.Length < 31)
			{
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("InvalidScanDataResponse"));
			}

			var fData = new double[31];
			for (int i = 0; i < fData.Length; i++)
			{
				fData[i] = Convert.ToDouble(strFloats[i], DeviceDataCulture);
			}

			return fData;
		}

		public void ReadPaper()
		{
			// Clears any leftover signal, such as one from a CancelReadPaper call with nobody
			// waiting, so WaitOne cannot return at once.
			_statusWait.Reset();
			SendCommand("TaskListPaper Set 0");
			SendCommand("Menu Go TaskListPaper");
			// The timer fires immediately (due time 0) and then every 2000 ms on a thread-pool
			// thread, polling CheckPaperComplete.
			_timer = new Timer(CheckPaperComplete, null, 0, 2000);
			// Blocks with no timeout, so only the poll or CancelReadPaper can release this thread.
			_statusWait.WaitOne();
			StopCheckPaperCompleteTimer();
			// Only ScanError throws. A completed read or a cancelled one returns normally.
			if (GetScanStatus() == EScanStatus.ScanError)
			{
				string lastErrorString = ParseUnManagedLibraryString(GetLastErrorString());
				int lastErrorCode = GetLastErrorCode();
				Console.WriteLine("Error [{0}] with Error Code [{1}]", lastErrorString, lastErrorCode);
				throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not complete read paper.") + ": " + lastErrorString);
			}
		}

		private void StopCheckPaperCompleteTimer()
		{
			if (_timer == null)
			{
				return;
			}

			_timer.Dispose();
			_timer = null;
		}

		private void CheckPaperComplete(object state)
		{
			// Sets the event once the status is PaperComplete or ScanError, and otherwise waits
			// for the next tick.
			if (GetScanStatus().In(EScanStatus.PaperComplete, EScanStatus.ScanError))
			{
				_statusWait.Set();
			}
		}

		/// <summary>
		/// Meant to be called from a thread other than the one blocked in ReadPaper. The timer is
		/// stopped first so no poll runs after the device is sent home. Setting the event then
		/// releases the waiter, and if nobody waits the signal stays until ReadPaper resets it.
		/// </summary>
		public void CancelReadPaper()
		{
			StopCheckPaperCompleteTimer();

			SendCommand("Menu Go Home");
			_statusWait.Set();
			StopCheckPaperCompleteTimer();
		}

		public ExactSwitchPosition GetDeviceSwitchPosition()
		{
			string positionCommand = SendCommand("Meas Get FilterPosition");
			// Only the exact reply "1" maps to Position1; every other reply, including "0" or an
			// empty string, gives Position0.
			if (!positionCommand.Equals("1", StringComparison.InvariantCulture))
			{
				return ExactSwitchPosition.Position0;
			}

			return ExactSwitchPosition.Position1;
		}
	}
}
