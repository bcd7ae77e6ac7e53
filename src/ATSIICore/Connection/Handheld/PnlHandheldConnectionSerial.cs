/*
 * Panel offering the serial-port connection choice: a radio button with its label, and a list of
 * COM ports. Callers fill the list with SetAvailableComPorts, then set or read the choice by the
 * port's position in the array they passed, which _availableSerialPorts records per list item. The
 * property setters and SetAvailableComPorts run on the control's creating thread through
 * SynchronizedInvokeHelper, while SetSelectedComPortIndex and the getters touch the controls on
 * the caller's thread. Clicks are forwarded as events that carry no data.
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
    public partial class PnlHandheldConnectionSerial : ScalablePanel
    {
        public event Action ConnectThroughInstrument;
        public event Action ConnectThroughSerialPort;
        public event Action ComPortChanged;

        /// <summary>
        /// Keys are the list item instances and values their index in the last array given to
        /// SetAvailableComPorts; the map is rebuilt whole on each call.
        /// </summary>
        private readonly IDictionary<ListBoxItem, int> _availableSerialPorts = new Dictionary<ListBoxItem, int>();                

        public PnlHandheldConnectionSerial()
        {
            InitializeComponent();
        }

        public bool ConnectedThroughSerialPortSelected
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _rdConnectSerial.Selected = value);                
            }
            get { return _rdConnectSerial.Selected; }
        }

        public bool ConnectedThroughSerialEnabled
        {            
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    _rdConnectSerial.Enabled = value;
                    _lblConnectSerial.Enabled = value;                    
                });                                
            }
        }

        public bool EnabledSerialPortListBox
        {            
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _lstbxSerialPorts.Enabled = value);
            }
            get { return _lstbxSerialPorts.Enabled; }
        }
        /// <summary>
        /// List box and map are cleared together so they stay in step; repeated port names still
        /// get separate items because the keys are item instances. An empty array leaves the list
        /// empty.
        /// </summary>
        public void SetAvailableComPorts(string[] strComPorts)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                _lstbxSerialPorts.ClearItems();
                _availableSerialPorts.Clear();

                for (var i = 0; i < strComPorts.Length; i++)
                {
                    var listItem = new ListBoxItem(strComPorts[i]);

                    _availableSerialPorts.Add(listItem, i);
                    _lstbxSerialPorts.AddItem(listItem);
                }

                _lstbxSerialPorts.Refresh();
            });
        }

        /// <summary>
        /// Selects only the item whose stored index equals iIndex and clears every other; an index
        /// with no match, such as -1, clears all selections.
        /// </summary>
        public void SetSelectedComPortIndex(int iIndex)
        {
            foreach (var availSerialPort in _availableSerialPorts)
            {
                availSerialPort.Key.Selected = availSerialPort.Value == iIndex;
            }

            _lstbxSerialPorts.Refresh();
        }

        /// <summary>
        /// Returns the stored index of the first selected item in dictionary enumeration order, or
        /// -1 when nothing is selected.
        /// </summary>
        public int GetSelectedComPortIndex()
        {
            foreach (var availableSerialPort in (from availableSerialPort
                                                     in _availableSerialPorts
                                                 where availableSerialPort.Key.Selected
                                                 select availableSerialPort))
            {
                return availableSerialPort.Value;
            }

            return -1;
        }

        private void OnConnectInstrument(object sender, EventArgs e)
        {
            ConnectThroughInstrument?.Invoke();
        }

        private void OnConnectSerial(object sender, EventArgs e)
        {
            ConnectThroughSerialPort?.Invoke();
        }

        /// <summary>
        /// The clicked item is not passed on, so listeners read the choice back with
        /// GetSelectedComPortIndex.
        /// </summary>
        private void OnSerialPortSelected(ListBoxItem obj)
        {
            ComPortChanged?.Invoke();
        }

        private void OnInstrumentNameChanged()
        {
        }
    }
}
