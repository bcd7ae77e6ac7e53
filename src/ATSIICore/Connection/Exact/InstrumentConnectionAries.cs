/*
 * Wraps a native instrument library, declared here as static P/Invoke entry points, behind the
 * instance methods of the connection, keep-alive and Bluetooth interfaces. Connecting first picks
 * a method with SetOption (USB or a named Bluetooth entry), then calls Connect, then caches the
 * answer to a text command and raises ConnectionStatusChanged. Most other members hand off to a
 * single native call and turn the ANSI string pointers it returns into managed strings or numbers.
 * Text commands all go through SendCommand, which the connect methods, paper reading and the
 * switch query use. Paper reading blocks the caller on an AutoResetEvent until either a 2-second
 * polling timer or CancelReadPaper signals it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using ATSIICore.Utility;
using Handheld;

namespace ATSIICore.Connection.Exact
{
    public class InstrumentConnectionAries : IInstrumentConnectionAries, IKeepAliveInstrument, IBluetoothSystemInfo
    {
        /// <summary>
        /// Set to true only after Connect succeeds and cleared by DisconnectDevice, so it tracks
        /// whether this object opened the link; SendKeepAliveCommand and IsDeviceConnected both
        /// check it before asking the library.
        /// </summary>
        private bool _isActiveConnection;
        /// <summary>
        /// Cached once per connect from the "IsM0M1Compliant" command (true only when the reply is
        /// exactly "1"); it is not refreshed until the next connect.
        /// </summary>
        private bool _isM0M1Compliant;
        /// <summary>
        /// Polling timer for ReadPaper; null whenever no poll is running, which
        /// StopCheckPaperCompleteTimer relies on to tolerate repeated calls.
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// Every extern is static, so all instances of this class drive the same native connection
        /// state; functions returning IntPtr hand back ANSI strings that are read with
        /// ParseUnManagedLibraryString or Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "GetSpectralSetCount")]
        public static extern int GetSpectralSetCount();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool Connect();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool Disconnect();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool IsConnected();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetLanguage(int lang);

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetAngles();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetWavelengths();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetAngleValue(int index);

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetWavelengthValue(int index);

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool Measure();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern float GetSpectralData(int angle, int wl);

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool IsDataReady();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetSerialNum();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetCalStatus();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool Calibrate();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetCalSteps();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetCalMode();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool CalibrateStep([MarshalAs(UnmanagedType.LPStr)]string calstep);

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetCalProgress();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool AbortCalibration();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClearSamples();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetSampleCount();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetCurrentSample(int sample);

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern float GetSampleData(int angle, int wl);

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool Configure();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetAvailableSettings();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetSettingOptions([MarshalAs(UnmanagedType.LPStr)]string setting);

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetOption([MarshalAs(UnmanagedType.LPStr)]string setting);

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetOption([MarshalAs(UnmanagedType.LPStr)]string setting, [MarshalAs(UnmanagedType.LPStr)]string option);

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetLastErrorCode();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetLastErrorString();

        [DllImport("eXact.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Execute([MarshalAs(UnmanagedType.LPStr)]string cmdString);

        /// <summary>
        /// The scan imports leave CharSet and CallingConvention at their defaults (Ansi and
        /// Winapi); they pass only numbers and pointers.
        /// </summary>
        [DllImport("eXact.dll")]
        public static extern bool ScanConfig(int patchCount, float patchWidth);

        [DllImport("eXact.dll")]
        public static extern bool ScanStart();

        [DllImport("eXact.dll")]
        public static extern bool ScanAbort();

        [DllImport("eXact.dll")]
        public static extern int ScanGetStatus();

        [DllImport("eXact.dll")]
        public static extern int ScanGetCount();

        [DllImport("eXact.dll")]
        public static extern IntPtr ScanGetData(int patchIndex, int dataSet);

        public event Action<bool> ConnectionStatusChanged;

        /// <summary>
        /// Static, so the check-then-disconnect in SetIsConnectedTurnTrueToFalse is serialized
        /// across every instance, matching the shared native state.
        /// </summary>
        private static readonly object ConnectionLock = new object();

        /// <summary>
        /// Starts unsignalled; ReadPaper waits on it, while the timer callback and CancelReadPaper
        /// set it.
        /// </summary>
        private readonly AutoResetEvent _statusWait = new AutoResetEvent(false);

        /// <summary>
        /// Fixed culture for parsing scan values, so a '.' decimal separator is read the same way
        /// whatever the machine's culture is.
        /// </summary>
        private static readonly CultureInfo DeviceDataCulture = new CultureInfo("en-US");

        /// <summary>
        /// Thread safe: disconnects the device and returns whether it was connected before.
        /// </summary>
        public bool SetIsConnectedTurnTrueToFalse()
        {
            lock (ConnectionLock)
            {
                // Reading the state and disconnecting inside one lock means two concurrent callers
                // cannot both see true; the second sees the already-disconnected state. The result
                // of Disconnect is ignored, and neither _isActiveConnection nor
                // ConnectionStatusChanged is touched here.
                bool wasConnected = IsConnected();

                Disconnect();

                return wasConnected;
            }
        }

        public bool SendKeepAliveCommand()
        {
            // When this object never connected (or disconnected through DisconnectDevice), the
            // keep-alive reports success without asking the library.
            if (!_isActiveConnection)
            {
                return true;
            }

            return IsConnected();
        }

        public void ConnectUsb()
        {
            // The connection method must be selected before Connect, because Connect takes no
            // arguments and uses whichever method is currently set.
            if (!SetOption("Connection_Method", "USB"))
            {
                throw new InstrumentConnectionException
                (
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again."),
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Could not connect to the instrument.") + "." +
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Please ensure that the appropriate cables are connected and the device is powered on.")
                );
            }

            //  try connection
            if (!Connect())
            {
                // The error text and code are read right after the failed Connect, before any
                // other native call can replace the last error.
                string err = ParseUnManagedLibraryString(GetLastErrorString());
                int errc = GetLastErrorCode();
                System.Console.WriteLine("Error [{0}] with Error Code [{1}]", err, errc);

                throw new InstrumentConnectionException
                (
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again."),
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Could not connect to the instrument.") + ": " + err + ResourceBundleATSIICore.GetResourceBundle().GetString("Please ensure that the appropriate cables are connected and the device is powered on.")
                );
            }

            // The flag is set before the follow-up commands; SendCommand itself never checks it,
            // so the ordering only matters to other members that read the flag.
            _isActiveConnection = true;
            _isM0M1Compliant = SendCommand("IsM0M1Compliant") == "1";

            // Switches the device to the "SpotOpen" menu and ignores the reply; CancelReadPaper
            // sends the same command to return the device here.
            SendCommand("Menu Go SpotOpen");
            FireConnectionChanged(true);
        }

        private void FireConnectionChanged(bool isConnected)
        {
            // Raised after a successful connect (true) or a successful DisconnectDevice (false),
            // never when a native call fails.
            if (ConnectionStatusChanged != null)
            {
                ConnectionStatusChanged(isConnected);
            }
        }

        public int LastErrorCode
        {
            // Every get makes a fresh native call, so the value reflects the most recent library
            // call on any thread, not only this object's.
            get { return GetLastErrorCode(); }
        }

        public string LastErrorString
        {
            get { return ParseUnManagedLibraryString(GetLastErrorString()); }
        }

        private static string ParseUnManagedLibraryString(IntPtr rawString)
        {
            // Marshal.PtrToStringAnsi returns null for IntPtr.Zero, so callers that go on to call
            // string methods will throw on a null pointer from the library.
            return Marshal.PtrToStringAnsi(rawString);
        }

        public void ConnectBluetooth(string identifier)
        {
            // The identifier is passed straight through as the connection method, so it should be
            // one of the entries that GetAvailableBluetoothDevices returns.
            if (!SetOption("Connection_Method", identifier))
            {
                throw new InstrumentConnectionException
                (
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again."),
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Could not connect to the instrument.") + "." +
                    ResourceBundleATSIICore.GetResourceBundle().GetString("BluetoothMoreMessage")
                );
            }

            //  try connection
            if (!Connect())
            {
                // Unlike ConnectUsb, this does not read or log the library's last error before
                // throwing.
                throw new InstrumentConnectionException
                (
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to connect to handheld device. Please close any other application that might be using the device and try again."),
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Could not connect to the instrument.") + "." +
                    ResourceBundleATSIICore.GetResourceBundle().GetString("BluetoothMoreMessage")
                );
            }

            _isActiveConnection = true;
            _isM0M1Compliant = SendCommand("IsM0M1Compliant") == "1";
            SendCommand("Menu Go SpotOpen");
            FireConnectionChanged(true);
        }

        public bool IsDeviceConnected()
        {
            // Both conditions are required: the library may report a live link that this object
            // did not open, and the flag may stay true after the link drops.
            return _isActiveConnection && IsConnected();
        }

        public bool IsM0M1Compliant()
        {
            return _isM0M1Compliant;
        }

        public bool IsCalibrated()
        {
            // Only a status of 0 counts as calibrated; any other value gives false.
            return GetCalStatus() == 0;
        }

        public void DisconnectDevice()
        {
            // When Disconnect fails, the flag stays set and no event fires, so the object still
            // counts as connected.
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
            // Sends the raw text command and returns the library's text reply, which is null when
            // the library returns a null pointer.
            return ParseUnManagedLibraryString(Execute(command));
        }

        public bool IsMeasurementDataReady()
        {
            return IsDataReady();
        }

        public int GetNumberSpectralSets()
        {
            // The set count comes from GetAngles and each description from GetAngleValue, so a set
            // index is an angle index in the range 0 to count-1.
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
            // The native float is widened to double without any further conversion.
            return GetSpectralData(spectralSetIndex, wavelengthIndex);
        }

        public string[] GetAvailableBluetoothDevices()
        {
            // The option list is separated by ';', and every entry except "usb" (compared
            // case-insensitively after ToLower) is kept; for example "USB;COM5" gives a single
            // entry, "COM5". A null option string throws here.
            string[] devices = ParseUnManagedLibraryString(GetSettingOptions("Connection_Method")).Split(new[] { ';' });
            List<string> availableDevices = new List<string>();
            foreach (string device in devices)
            {
                if (!device.ToLower().Equals("usb"))
                {
                    availableDevices.Add(device);
                }
            }
            return availableDevices.ToArray();
        }

        /// <summary>
        /// Explicit implementation that answers with the raw library state and, unlike
        /// IsDeviceConnected, ignores _isActiveConnection.
        /// </summary>
        bool IKeepAliveInstrument.IsConnected()
        {
            return IsConnected();
        }

        public bool ConfigureScan(int numberPatches, float patchWidthMM)
        {
            return ScanConfig(numberPatches, patchWidthMM);
        }

        public bool AbortScan()
        {
            return ScanAbort();
        }

        public bool StartScan(int sheetNumber)
        {
            return ScanStart();
        }

        public EScanStatus GetScanStatus()
        {
            // The native integer is cast directly, so a value with no matching EScanStatus member
            // still comes back as that number.
            return (EScanStatus)ScanGetStatus();
        }

        public int GetNumberScannedPatches()
        {
            return ScanGetCount();
        }

        public double[] GetScanData(int patchIndex, int dataSetIndex)
        {
            var rawMeasurements = Marshal.PtrToStringAnsi(ScanGetData(patchIndex, dataSetIndex));

            // A null or empty reply counts as invalid before any splitting is done.
            if (string.IsNullOrEmpty(rawMeasurements))
            {
                throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("InvalidScanDataResponse"));
            }

            var rawMeasurementArray = rawMeasurements.Split(new char[] { ' ' });

            // At least 31 tokens are required, and only the first 31 are converted. For example, a
            // reply with 33 tokens yields tokens 0 through 30 and drops the last two, while a
            // reply with 30 tokens throws.
            if (rawMeasurementArray.Length < 31)
            {
                throw new InstrumentConnectionException(ResourceBundleATSIICore.GetResourceBundle().GetString("InvalidScanDataResponse"));
            }

            var measurements = new double[31];
            for (var i = 0; i < measurements.Length; i++)
            {
                measurements[i] = Convert.ToDouble(rawMeasurementArray[i], DeviceDataCulture);
            }

            return measurements;
        }

        public void ReadPaper()
        {
            // The event is cleared before the commands are sent, so a signal left over from an
            // earlier read or cancel cannot release the wait straight away.
            _statusWait.Reset();

            SendCommand("TaskListPaper Set 0");
            SendCommand("Menu Go TaskListPaper");

            // A due time of 0 runs the first status check at once on a thread-pool thread, then
            // every 2000 ms. WaitOne has no timeout, so the caller stays blocked until
            // CheckPaperComplete or CancelReadPaper sets the event.
            _timer = new Timer(CheckPaperComplete, null, 0, 2000);
            _statusWait.WaitOne();
            // The timer is disposed only after the wait ends, so polling continues until a
            // terminal status or a cancel.
            StopCheckPaperCompleteTimer();
            
            // The status is read again after the wait, so a wait ended by PaperComplete or by a
            // cancel returns normally, and only a ScanError status at this point throws.
            if(GetScanStatus() == EScanStatus.ScanError)
            {
                string err = ParseUnManagedLibraryString(GetLastErrorString());
                int errc = GetLastErrorCode();
                System.Console.WriteLine("Error [{0}] with Error Code [{1}]", err, errc);

                throw new InstrumentConnectionException
                (
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Could not complete read paper.") + ": " + err
                );
            }
        }

        private void StopCheckPaperCompleteTimer()
        {
            if(_timer == null)
            {
                return;
            }
            // Clearing the field after disposing makes a second call a no-op; CancelReadPaper
            // relies on this because it calls this method twice.
            _timer.Dispose();
            _timer = null;

        }

        private void CheckPaperComplete(object state)
        {
            // Only PaperComplete and ScanError release the waiter; every other status leaves the
            // poll running.
            if (GetScanStatus().In(EScanStatus.PaperComplete, EScanStatus.ScanError))
            {
                _statusWait.Set();
            }
        }

        public void CancelReadPaper()
        {
            // The timer is stopped before the event is set so that polling ends along with the
            // cancel; the blocked ReadPaper then rechecks the status itself.
            StopCheckPaperCompleteTimer();
            
            SendCommand("Menu Go SpotOpen");
            _statusWait.Set();
            StopCheckPaperCompleteTimer();
        }

        public ExactSwitchPosition GetDeviceSwitchPosition()
        {
            // Only an exact "1" reply counts as Position1; any other reply, including an empty
            // one, maps to Position0, and a null reply throws.
            if (!SendCommand("Meas Get FilterPosition").Equals("1", StringComparison.InvariantCulture))
            {
                return ExactSwitchPosition.Position0;
            }

            return ExactSwitchPosition.Position1;
        }
    }
}
