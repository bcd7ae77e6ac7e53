/*
 * Model behind the handheld connection dialog. It lists COM ports and Bluetooth devices, holds the
 * chosen port, route and instrument name, and connects or disconnects. Connection state and the
 * last port name are read-only here, while the USB choice and the Bluetooth name can be read and
 * written.
 */
namespace ATSIICore.Connection.Handheld {
    public interface IHandheldConnectionModel {

        string[] GetAvailableComPorts();
        string[] GetAvailableBluetoothDevices();

        int GetSelectedPort();
        /// <summary>
        /// Takes a list index, not a port name, which matches the int returned by GetSelectedPort.
        /// </summary>
        void SetSelectedComPort(int iSelectedIndex);
        void SetConnectedThroughInstrument(bool bConnectedThroughInstrument);
        bool GetConnectedThroughInstrument();

        string GetInstrumentName();
        void SetInstrumentName(string strInstrumentName);

        void ConnectThroughInstrument();
        void ConnectThroughComPort();
        void Disconnect();

        bool IsAvailablePort();

        bool IsDeviceConnected
        {
            get;
        }

        string LastConnectedPortName
        {
            get;
        }

        bool IsExactActiveHandheld();

        bool ConnectThroughUSB
        {
            get;
            set;
        }

        string BluetoothConnectionName
        {
            get;
            set;
        }

        string GetConnectThroughWirelessLabel();
        string GetAvailableWirelessDevicesLabel();
        EHandheldType GetHandHeldType();
    }
}
