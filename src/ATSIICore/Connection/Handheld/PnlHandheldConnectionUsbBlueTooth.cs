/*
 * Panel offering a USB or Bluetooth connection: two radio buttons with their labels, plus a list
 * of Bluetooth devices. SetAvailableBluetoothDevices fills the list, and _availableBluetooths maps
 * each item to its device string, by which the selection is set and read. When exactly one device
 * is listed it is selected after filling and whenever Bluetooth options are enabled; disabling
 * them clears every selection. Setters run on the control's creating thread via
 * SynchronizedInvokeHelper, while GetSelectedBluetoothDevice and the property getters read
 * controls on the caller's thread. Clicks surface as events without data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.Utility;

namespace ATSIICore.Connection.Handheld
{
    public partial class PnlHandheldConnectionUsbBlueTooth : ScalablePanel
    {
        public event Action ConnectThroughBluetooth;
        public event Action ConnectThroughUSB;
        public event Action BluetoothDeviceSelected;

        /// <summary>
        /// Keys are item instances and values the device string the item shows; that string is
        /// matched by SetSelectedBluetoothDevice and returned by GetSelectedBluetoothDevice.
        /// </summary>
        private readonly IDictionary<ListBoxItem, string> _availableBluetooths = new Dictionary<ListBoxItem, string>();

        public PnlHandheldConnectionUsbBlueTooth()
        {
            InitializeComponent();
        }       

        /// <summary>
        /// Shows or hides the list, label and radio button together; the USB controls are
        /// unaffected.
        /// </summary>
        public bool ConnectThroughBluetoothVisible
        {            
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    _lstbxBluetoothDevices.Visible = value;
                    _lblConnectBluetooth.Visible = value;
                    _rdConnectBluetooth.Visible = value;
                });
            }
        }

        public string ConnectThroughBluetoothLabelText
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _lblConnectBluetooth.Text = value);                
            }
        }

        public string ConnectThroughBluetoothListTitle
        {
            set
            {                
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _lstbxBluetoothDevices.ListBoxTitle = value);
            }
        }

        public bool ConnectedThroughBluetoothSelected
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    _rdConnectBluetooth.Selected = value;                    
                });
            }
            get { return _rdConnectBluetooth.Selected; }
        }

        /// <summary>
        /// Only the radio button changes; the label stays enabled and its Click still raises
        /// ConnectThroughBluetooth.
        /// </summary>
        public bool ConnectedThroughBluetoothEnabled
        {            
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    _rdConnectBluetooth.Enabled = value;
                });
            }
        }

        /// <summary>
        /// Selection is adjusted before the list's Enabled changes. With one device, enabling
        /// selects it; with two or more, enabling leaves the current selections as they are;
        /// disabling clears them all.
        /// </summary>
        public bool BluetoothOptionsEnabled
        {            
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    if (value)
                    {
                        SelectOnlyDevice();
                    }
                    else
                    {
                        DeselectAllDevices();
                    }
                    _lstbxBluetoothDevices.Enabled = value;
                });
            }
        }

        /// <summary>
        /// Both collections are cleared first so they stay in step; repeated names still get
        /// separate items because keys are item instances. For example, ["A"] ends with A selected,
        /// while ["A","B"] gets no automatic choice here.
        /// </summary>
        public void SetAvailableBluetoothDevices(string[] bluetoothDevices)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                _lstbxBluetoothDevices.ClearItems();
                _availableBluetooths.Clear();

                foreach (var bluetooth in bluetoothDevices)
                {
                    var listItem = new ListBoxItem(bluetooth);

                    _availableBluetooths.Add(listItem, bluetooth);
                    _lstbxBluetoothDevices.AddItem(listItem);
                }

                // Runs whether or not the list is enabled at the time.
                SelectOnlyDevice();
            });
        }

        /// <summary>
        /// Every item whose string equals deviceIdentifier is selected and all others cleared, so
        /// an unmatched identifier, including null, leaves nothing selected.
        /// </summary>
        public void SetSelectedBluetoothDevice(string deviceIdentifier)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                foreach (var availBluetooth in _availableBluetooths)
                {
                    availBluetooth.Key.Selected = availBluetooth.Value.Equals(deviceIdentifier);
                }

                _lstbxBluetoothDevices.Refresh();
            });         
        }

        /// <summary>
        /// Returns the string of the first selected item in dictionary enumeration order, or
        /// string.Empty when none is selected.
        /// </summary>
        public string GetSelectedBluetoothDevice()
        {
            foreach (var bluetooth in (from availBluetooth
                                           in _availableBluetooths
                                       where availBluetooth.Key.Selected
                                       select availBluetooth))
            {
                return bluetooth.Value;
            }

            return string.Empty;
        }

        public bool ConnectedThroughUSBSelected
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _rdConnectUSB.Selected = value);
            }
            get { return _rdConnectUSB.Selected; }
        }

        public bool ConnectedThroughUSBEnabled
        {            
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _rdConnectUSB.Enabled = value);
            }
        }

        /// <summary>
        /// Acts only when exactly one device is listed; with zero or several it changes nothing.
        /// </summary>
        private void SelectOnlyDevice()
        {
            if (_availableBluetooths.Count == 1)
            {
                _availableBluetooths.First().Key.Selected = true;
                _lstbxBluetoothDevices.Refresh();
            }
        }

        /// <summary>
        /// Clears every item and repaints so the list shows no choice.
        /// </summary>
        private void DeselectAllDevices()
        {
            foreach (var bluetooth in _availableBluetooths)
            {
                bluetooth.Key.Selected = false;
            }

            _lstbxBluetoothDevices.Refresh();
        }

        /// <summary>
        /// The clicked item is not passed on, so listeners read the choice back with
        /// GetSelectedBluetoothDevice.
        /// </summary>
        private void OnBluetoothItemClicked(ListBoxItem obj)
        {
            BluetoothDeviceSelected?.Invoke();
        }

        private void OnConnectUSBClicked(object sender, EventArgs e)
        {
            ConnectThroughUSB?.Invoke();            
        }

        private void OnConnectBluetoothClicked(object sender, EventArgs e)
        {
            ConnectThroughBluetooth?.Invoke();
        }
    }
}
