/*
 * Passive view for the handheld connection dialog. A presenter pushes enabled, selected and
 * visible states through mostly set-only properties, fills the COM port and Bluetooth lists, and
 * reacts to the parameterless events the view raises on user actions. The view is shown modally
 * against a parent window and reports its outcome through DialogResult.
 */
using System;
using System.Windows.Forms;

namespace ATSIICore.Connection.Handheld {
    public interface IHandheldConnectionView {
        /// <summary>
        /// Set-only flags cannot be read back, so the presenter has to keep track of any state it
        /// needs later.
        /// </summary>
        bool ConnectThroughBluetoothUSBVisible { set; }
        bool EnabledSerialPortListBox { get; set; }
        bool EnabledConnectBtn { set; }
        bool EnabledCalibrateBtn { get; set; }
        bool EnabledDisconnectBtn { get; set; }
        bool SelectedThroughSerialEnabled { set; }
        bool SelectedThroughSerialPortBtn { get; set; }
        bool SelectedConnectButton { set; }
        bool SelectedDisconnectButton { set; }
        bool SelectedCalibrateButton { set; }

        void SetAvailableComPorts(string[] strComPorts);
        void SetSelectedComPortIndex(int iIndex);
        int GetSelectedComPortIndex();

        event Action ConnectThroughUSBEvent;
        bool ConnectThroughUSBSelected { get; set; }
        event Action ConnectThroughBluetoothEvent;
        event Action BluetoothDeviceSelectedEvent;
        bool ConnectThroughBluetoothSelected { get; set; }

        bool ConnectThroughBluetoothVisible { set; }
        bool BluetoothOptionsEnabled { set; }
        string BluetoothConnectionName { get; set; }
        DialogResult DialogResult { set; }

        void SetAvailableBluetoothDevices(string[] devices);
        string ConnectThroughWirelessLabel { set; }
        string AvailableWirelessDevicesTitle { set; }

        event Action CloseView;
        event Action Connect;
        event Action ThroughInstrument;
        event Action ThroughSerialPort;
        event Action ComPortChanged;
        event Action Calibrate;
        event Action Disconnect;

        void Close();
        DialogResult ShowDialog(IWin32Window parent);
    }
}
