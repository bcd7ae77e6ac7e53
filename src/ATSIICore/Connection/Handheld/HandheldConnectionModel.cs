/*
 * Holds the user's handheld connection choices, a selected COM port index and an instrument name,
 * and hands connecting, disconnecting, port probing and device listing to injected collaborators.
 * The constructor first clears the port selection, then asks the connect/disconnect object whether
 * the last connection was serial and which port it used, and from that picks the initial
 * instrument name. COM port connections resolve the stored index against a freshly enumerated port
 * list on every call, so the index only means something against the current list. The USB flag and
 * Bluetooth identifier are not kept here; they are read from and written to the instrument options
 * object.
 */
using System;
using Handheld;
using AlraLio.Utility;
using AlraLio.Utility.Application;

namespace ATSIICore.Connection.Handheld
{
    public class HandheldConnectionModel : IHandheldConnectionModel
    {
        /// <summary>
        /// Sentinel index for "no port chosen"; IsComPortSelected compares against it, and
        /// ConnectThroughComPort silently does nothing while the selection holds this value.
        /// </summary>
        public const Int32 NoPortSelected = -1;

        private Int32 _selectedComPort;
        private String _instrumentName;

        private readonly ISerialPortSystemInfo _serialPortSystemInfo;
        private readonly IHandheldConnectionStatus _handheldConnectionStatus;
        private readonly IHandheldConnectDisconnect _handheldConnectDisconnect;
        private readonly SerialPortCommunicationHandler _serialPortCommunicationHandler;
        private readonly String _lastConnectedPortName;
        private readonly ATSIICore.Util.IInstrumentOptions _instrumentOptions;
        private readonly IBluetoothSystemInfo _bluetoothSystemInfo;
        private readonly EApplicationType _applicationType;


        public HandheldConnectionModel (ISerialPortSystemInfo serialPortSystemInfo,
                                        IHandheldConnectDisconnect handheldConnectDisconnect,
                                        String strIntelliTraxInstrument,
                                        IHandheldConnectionStatus handheldConnectionStatus,
                                        SerialPortCommunicationHandler serialPortCommunicationHandler,
                                        ATSIICore.Util.IInstrumentOptions instrumentOptions,
                                        IBluetoothSystemInfo bluetoothSystemInfo,
                                        EApplicationType applicationType)
        {
            if (null == serialPortSystemInfo)
            {
                throw new ArgumentNullException("serialPortSystemInfo");
            }

            // The constructor queries this object for last-port information right below, so it
            // must be present before any of that runs.
            if (null == handheldConnectDisconnect)
            {
                throw new ArgumentNullException("handheldConnectDisconnect");
            }

            if (null == serialPortCommunicationHandler)
            {
                throw new ArgumentNullException("serialPortCommunicationHandler");
            }

            _serialPortSystemInfo = serialPortSystemInfo;
            _handheldConnectDisconnect = handheldConnectDisconnect;
            _handheldConnectionStatus = handheldConnectionStatus;
            _serialPortCommunicationHandler = serialPortCommunicationHandler;
            _instrumentOptions = instrumentOptions;
            _bluetoothSystemInfo = bluetoothSystemInfo;
            _applicationType = applicationType;

            // Starts the selection at -1 rather than the default 0; at 0, ConnectThroughComPort
            // would treat the first enumerated port as chosen.
            InitComPorts();
            // The serial flag decides which last port name is fetched. If the last connection was
            // serial, InitConnectionInformation receives false and the instrument name becomes
            // strIntelliTraxInstrument; otherwise it becomes the last port name. SetInstrumentName
            // throws on null, so whichever name is chosen must be non-null or construction fails.
            Boolean bLastConnectionPortSerial = _handheldConnectDisconnect.GetIsLastConnectPortSerial();
            _lastConnectedPortName = _handheldConnectDisconnect.GetLastConnectedPort(bLastConnectionPortSerial);
            InitConnectionInformation(!bLastConnectionPortSerial, _handheldConnectDisconnect.GetLastConnectedPort(bLastConnectionPortSerial), strIntelliTraxInstrument);
        }

        public String[] GetAvailableComPorts ()
        {
            return _serialPortSystemInfo.GetAvailableSerialPorts();
        }

        public String[] GetAvailableBluetoothDevices()
        {
            return _bluetoothSystemInfo.GetAvailableBluetoothDevices();
        }

        public Int32 GetSelectedPort ()
        {
            return _selectedComPort;
        }

        /// <summary>
        /// Stores the index without a range check; it is checked against the port list only when
        /// connecting or probing.
        /// </summary>
        public void SetSelectedComPort (Int32 iSelectedIndex)
        {
            _selectedComPort = iSelectedIndex;
        }

        public void SetConnectedThroughInstrument (Boolean bConnectedThroughInstrument)
        {
        }

        public Boolean GetConnectedThroughInstrument ()
        {
            return false;
        }

        public String GetInstrumentName ()
        {
            return _instrumentName;
        }

        public void SetInstrumentName (String strInstrumentName)
        {
            if (null == strInstrumentName)
            {
                throw new ArgumentNullException("strInstrumentName");
            }
            _instrumentName = strInstrumentName;
        }

        /// <summary>
        /// Configures the device by instrument name with a false flag, whereas
        /// ConnectThroughComPort passes the port name with true.
        /// </summary>
        public void ConnectThroughInstrument ()
        {
            _handheldConnectDisconnect.ConfigureDevice(GetInstrumentName(), false);
        }

        /// <summary>
        /// Example: with ports {"COM1","COM3"}, index 1 configures "COM3", index 2 throws
        /// ApplicationException, and index -1 returns without doing anything.
        /// </summary>
        public void ConnectThroughComPort ()
        {
            if (IsComPortSelected())
            {
                if (IsValidComPortSelected())
                {
                    _handheldConnectDisconnect.ConfigureDevice(GetSelectedComPortName(), true);
                }
                else
                {
                    throw new ApplicationException("Valid Com Port was Not Selected");
                }
            }
        }

        public void Disconnect ()
        {
            _handheldConnectDisconnect.Disconnect();
        }

        /// <summary>
        /// Probes the selected port by opening it, and closes it again only when the open
        /// succeeded, so the port is not left held after the check. An out-of-range index throws
        /// from GetSelectedComPortName before any open is attempted.
        /// </summary>
        public Boolean IsAvailablePort ()
        {
            Boolean _bAvailable = _serialPortCommunicationHandler.OpenComPort(GetSelectedComPortName(), false);

            if (_bAvailable)
            {
                _serialPortCommunicationHandler.CloseComPort();
            }

            return _bAvailable;
        }

        public Boolean IsExactActiveHandheld ()
        {
            // True for the PressToolMultiBench application whatever the handheld model is;
            // otherwise true only when the model is Unknown or Exact2.
            return  _applicationType == EApplicationType.PressToolMultiBench 
                    || EHandheldType.Unknown == _instrumentOptions.GetHandheldModel()
                    || _instrumentOptions.GetHandheldModel () == EHandheldType.Exact2;
        }

        public String GetConnectThroughWirelessLabel()
        {
            // An Unknown model gets the Bluetooth wording, and every known model gets the WiFi
            // wording; GetAvailableWirelessDevicesLabel follows the same rule.
            if (EHandheldType.Unknown == _instrumentOptions.GetHandheldModel())
            {
                return ATSIICoreStrings.ConnectThroughBluetooth;
            }

            return ATSIICoreStrings.ConnectThroughWiFi;
        }

        public String GetAvailableWirelessDevicesLabel()
        {
            if (EHandheldType.Unknown == _instrumentOptions.GetHandheldModel())
            {
                return ATSIICoreStrings.AvailableBluetoothDevices;
            }

            return ATSIICoreStrings.AvailableWiFiDevices;
        }

        public EHandheldType GetHandHeldType()
        {
            return _instrumentOptions.GetHandheldModel();
        }
        /// <summary>
        /// Neither this property nor BluetoothConnectionName has a backing field; both read and
        /// write the instrument options directly.
        /// </summary>
        public Boolean ConnectThroughUSB
        {
            get
            {
                return _instrumentOptions.ConnectHandheldThroughUSB();
            }
            set
            {
                _instrumentOptions.SetConnectHandheldThroughUSB(value);
            }
        }

        public String BluetoothConnectionName
        {
            get
            {
                return _instrumentOptions.GetHandheldBluetoothIdentifier();
            }
            set
            {
                _instrumentOptions.SetHandheldBluetoothIdentifier(value);
            }
        }

        
        public Boolean IsDeviceConnected
        {
            get
            {
                // Reads live status from the connection status object on every access, so it is
                // never cached here.
                return _handheldConnectionStatus.IsDeviceConnected;
            }
        }

        public String LastConnectedPortName
        {
            get
            {
                return _lastConnectedPortName;
            }
        }

        private Boolean IsComPortSelected ()
        {
            return !(GetSelectedPort() == NoPortSelected);
        }

        /// <summary>
        /// Re-enumerates the ports on each call, so if the port list changes after selection, the
        /// same index can name a different port or fail validation.
        /// </summary>
        private String GetSelectedComPortName ()
        {
            if ( !IsValidComPortSelected() )
            {
                throw new ApplicationException("Valid Com Port was Not Selected");             
            }
            return GetAvailableComPorts() [ GetSelectedPort() ];  
        }

        private Boolean IsValidComPortSelected()
        {
            // Compares the index with the count of ports enumerated at this moment.
            return ( GetSelectedPort() < GetAvailableComPorts().Length );
        }

        /// <summary>
        /// The first argument picks which name becomes the instrument name: the last handheld
        /// connection name when true, and the supplied instrument name when false.
        /// </summary>
        private void InitConnectionInformation( Boolean bIsConnectedThroughInstrument, 
                                                String strLastHandheldConnectionName, 
                                                String strInstrumentName )
        {
            SetConnectedThroughInstrument( bIsConnectedThroughInstrument );

            if( bIsConnectedThroughInstrument )
            {
                SetInstrumentName( strLastHandheldConnectionName );
            }
            else
            {
                SetInstrumentName( strInstrumentName );
            }
        }

        private void InitComPorts()
        {
            SetSelectedComPort(NoPortSelected);
        }
    }
}
