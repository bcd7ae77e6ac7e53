using System;
using System.Drawing;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.UI;
using AlraLio.Utility;

namespace ATSIICore.Connection.Handheld
{
    partial class FrmHandheldConnection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private BtnActionHighlighted _btnConnect;
        private BtnAction _btnCalibrate;
        private BtnAction _btnDisconnect;
        private PnlHandheldConnectionSerial _pnlHandheldConnectionSerial;
        private PnlHandheldConnectionUsbBlueTooth _pnlHandheldConnectionUsbBlueTooth;

        #region Events
        public event Action ConnectThroughUSBEvent;
        public event Action ConnectThroughBluetoothEvent;
        public event Action BluetoothDeviceSelectedEvent;
        public event Action CloseView;

        public event Action Connect;
        public event Action ThroughInstrument;
        public event Action ThroughSerialPort;
        public event Action ComPortChanged;

        public event Action Calibrate;
        public event Action Disconnect;
        #endregion Events

        #region Public Methods
        public FrmHandheldConnection()
        {
            InitializeComponent();

            InfoVisible = false;
            HelpVisible = true;
            CenterPanelVisible = false;
            CloseVisible = true;

            var helpEvent = AlraLio.Help.UI.HelpEvent.FromView(this).SetHelpFileLocation("PressTool\\PT_Overview_BottomBar04.htm");

            base.HelpAction += helpEvent.DisplayHelpDialog;

            CloseAction += () =>
            {
                if (null != CloseView)
                {
                    CloseView();
                }
            };
            AdjustFormToUsersResolution();
        }
        #endregion Public Methods

        #region Public Properties

        public bool CalibrateButtonVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _btnCalibrate.Visible = value);
            }
        }

        public bool DisconnectButtonVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _btnDisconnect.Visible = value);
            }
        }

        public bool ConnectThroughBluetoothUSBVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    _pnlHandheldConnectionSerial.Visible = !value;
                    _pnlHandheldConnectionUsbBlueTooth.Visible = value;
                });
            }
        }

        public bool EnabledSerialPortListBox
        {
            get
            {
                return _pnlHandheldConnectionSerial.EnabledSerialPortListBox;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _pnlHandheldConnectionSerial.EnabledSerialPortListBox = value);
            }
        }

        public bool EnabledConnectBtn
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _btnConnect.Enabled = (value || ApplicationOptions.IsZoneControl()) );
            }
        }

        public bool EnabledCalibrateBtn
        {
            get
            {
                return _btnCalibrate.Enabled;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _btnCalibrate.Enabled = value);
            }
        }

        public bool EnabledDisconnectBtn
        {
            get
            {
                return _btnDisconnect.Enabled;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _btnDisconnect.Enabled = value);
            }
        }

        public bool SelectedThroughSerialEnabled
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _pnlHandheldConnectionSerial.ConnectedThroughSerialEnabled = value);
            }
        }

        public bool SelectedConnectButton
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _btnConnect.Selected = value);
            }
        }

        public bool SelectedDisconnectButton
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _btnDisconnect.Selected = value);
            }
        }

        public bool SelectedCalibrateButton
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _btnCalibrate.Selected = value);
            }
        }

        public bool SelectedThroughSerialPortBtn
        {
            get
            {
                return _pnlHandheldConnectionSerial.ConnectedThroughSerialPortSelected;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _pnlHandheldConnectionSerial.ConnectedThroughSerialPortSelected = value);
            }
        }

        public void SetAvailableComPorts(String[] strComPorts)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _pnlHandheldConnectionSerial.SetAvailableComPorts(strComPorts));
        }

        public void SetSelectedComPortIndex (int iIndex)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _pnlHandheldConnectionSerial.SetSelectedComPortIndex (iIndex));
        }

        public int GetSelectedComPortIndex ()
        {
            return _pnlHandheldConnectionSerial.GetSelectedComPortIndex ();
        }


        public bool ConnectThroughUSBSelected
        {
            get
            {
                return _pnlHandheldConnectionUsbBlueTooth.ConnectedThroughUSBSelected;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _pnlHandheldConnectionUsbBlueTooth.ConnectedThroughUSBSelected = value);
            }
        }

        public bool ConnectThroughBluetoothSelected
        {
            get
            {
                return _pnlHandheldConnectionUsbBlueTooth.ConnectedThroughBluetoothSelected;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _pnlHandheldConnectionUsbBlueTooth.ConnectedThroughBluetoothSelected = value);
            }
        }

        public bool ConnectThroughBluetoothVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _pnlHandheldConnectionUsbBlueTooth.ConnectThroughBluetoothVisible = value);
            }
        }

        public string ConnectThroughWirelessLabel
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _pnlHandheldConnectionUsbBlueTooth.ConnectThroughBluetoothLabelText = value);
            }
        }

        public string AvailableWirelessDevicesTitle
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _pnlHandheldConnectionUsbBlueTooth.ConnectThroughBluetoothListTitle = value);
            }
        }

        public bool BluetoothOptionsEnabled
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread( this, () => _pnlHandheldConnectionUsbBlueTooth.BluetoothOptionsEnabled = value);
            }
        }

        public string BluetoothConnectionName
        {
            get
            {
                return _pnlHandheldConnectionUsbBlueTooth.GetSelectedBluetoothDevice();
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _pnlHandheldConnectionUsbBlueTooth.SetSelectedBluetoothDevice(value));
            }

        }

        public void SetAvailableBluetoothDevices (String[] devices)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _pnlHandheldConnectionUsbBlueTooth.SetAvailableBluetoothDevices(devices));
        }

        #endregion Public Properties

        #region Event Handlers
        //--------------------------------------------------
        private void OnConnectClicked( object sender, EventArgs e )
        {
            if (null != Connect)
            {
                Connect();
            }
        }
        //--------------------------------------------------
        private void OnCalibrateClicked( object sender, EventArgs e )
        {
            if (null != Calibrate)
            {
                Calibrate();
            }
        }
        //--------------------------------------------------
        private void OnDisconnectClicked( object sender, EventArgs e )
        {
            if (null != Disconnect)
            {
                Disconnect();
            }
        }
        //--------------------------------------------------
        private void OnConnectInstrument()
        {
            if (null != ThroughInstrument)
            {
                ThroughInstrument();
            }
        }
        //--------------------------------------------------
        private void OnConnectSerialPort()
        {
            if (null != ThroughSerialPort)
            {
                ThroughSerialPort();
            }
        }
        //--------------------------------------------------
        private void OnComPortChanged()
        {
            if (null != ComPortChanged)
            {
                ComPortChanged();
            }
        }
        //--------------------------------------------------
        private void OnBluetoothDeviceSelected ()
        {
            if (null != BluetoothDeviceSelectedEvent)
            {
                BluetoothDeviceSelectedEvent();
            }
        }
        //--------------------------------------------------
        private void OnConnectThroughBluetooth ()
        {
            if (null != ConnectThroughBluetoothEvent)
            {
                ConnectThroughBluetoothEvent();
            }
        }

        private void OnConnectThroughUSB ()
        {
            if (null != ConnectThroughUSBEvent)
            {
                ConnectThroughUSBEvent();
            }
        }
        #endregion Event Handlers

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHandheldConnection));
            this._btnConnect = new AlraLio.UI.TigerStudio.Buttons.BtnActionHighlighted();
            this._btnCalibrate = new AlraLio.UI.TigerStudio.Buttons.BtnAction();
            this._btnDisconnect = new AlraLio.UI.TigerStudio.Buttons.BtnAction();
            this._pnlHandheldConnectionSerial = new ATSIICore.Connection.Handheld.PnlHandheldConnectionSerial();
            this._pnlHandheldConnectionUsbBlueTooth = new ATSIICore.Connection.Handheld.PnlHandheldConnectionUsbBlueTooth();
            this.SuspendLayout();
            // 
            // _btnConnect
            // 
            resources.ApplyResources(this._btnConnect, "_btnConnect");
            this._btnConnect.BackColor = System.Drawing.Color.White;
            this._btnConnect.ForeColor = System.Drawing.Color.White;
            this._btnConnect.Icon = null;
            this._btnConnect.IconLocation = new System.Drawing.Point(0, 0);
            this._btnConnect.IconSize = new System.Drawing.Size(0, 0);
            this._btnConnect.InActive = false;
            this._btnConnect.Name = "_btnConnect";
            this._btnConnect.Selected = false;
            this._btnConnect.TextVerticalCentered = true;
            this._btnConnect.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnConnect.AlraLioFontSize = AlraLio.UI.EFontSize.Lead;
            this._btnConnect.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this._btnConnect.AlraLioFontType = default(AlraLio.UI.EFontType);
            this._btnConnect.Click += new System.EventHandler(this.OnConnectClicked);
            //
            // _btnCalibrate
            // 
            resources.ApplyResources(this._btnCalibrate, "_btnCalibrate");
            this._btnCalibrate.BackColor = Color.FromArgb( 196, 204, 210 );
            this._btnCalibrate.ForeColor = Color.White;
            this._btnCalibrate.Icon = null;
            this._btnCalibrate.IconLocation = new System.Drawing.Point(0, 0);
            this._btnCalibrate.IconSize = new System.Drawing.Size(0, 0);
            this._btnCalibrate.InActive = false;
            this._btnCalibrate.Name = "_btnCalibrate";
            this._btnCalibrate.Selected = false;
            this._btnCalibrate.TextVerticalCentered = true;
            this._btnCalibrate.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnCalibrate.AlraLioFontSize = AlraLio.UI.EFontSize.Lead;
            this._btnCalibrate.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this._btnCalibrate.AlraLioFontType = default(AlraLio.UI.EFontType);
            this._btnCalibrate.Click += new System.EventHandler(this.OnCalibrateClicked);
            // 
            // _btnDisconnect
            // 
            resources.ApplyResources(this._btnDisconnect, "_btnDisconnect");
            this._btnDisconnect.BackColor = Color.FromArgb( 196, 204, 210 );
            this._btnDisconnect.ForeColor = Color.White;
            this._btnDisconnect.Icon = null;
            this._btnDisconnect.IconLocation = new System.Drawing.Point(0, 0);
            this._btnDisconnect.IconSize = new System.Drawing.Size(0, 0);
            this._btnDisconnect.InActive = false;
            this._btnDisconnect.Name = "_btnDisconnect";
            this._btnDisconnect.Selected = false;
            this._btnDisconnect.TextVerticalCentered = true;
            this._btnDisconnect.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnDisconnect.AlraLioFontSize = AlraLio.UI.EFontSize.Lead;
            this._btnDisconnect.AlraLioFontStyle = AlraLio.UI.EFontStyle.Bold;
            this._btnDisconnect.AlraLioFontType = default(AlraLio.UI.EFontType);
            this._btnDisconnect.Click += new System.EventHandler(this.OnDisconnectClicked);
            // 
            // _pnlHandheldConnectionSerial
            // 
            resources.ApplyResources(this._pnlHandheldConnectionSerial, "_pnlHandheldConnectionSerial");
            this._pnlHandheldConnectionSerial.BackColor = Color.FromArgb(196, 204, 210);
            this._pnlHandheldConnectionSerial.BackGroundImageSelected = null;
            this._pnlHandheldConnectionSerial.BackGroundImageUnSelected = null;
            this._pnlHandheldConnectionSerial.ConnectedThroughSerialPortSelected = false;
            this._pnlHandheldConnectionSerial.EnabledSerialPortListBox = true;
            this._pnlHandheldConnectionSerial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._pnlHandheldConnectionSerial.Name = "_pnlHandheldConnectionSerial";
            this._pnlHandheldConnectionSerial.Selected = false;
            this._pnlHandheldConnectionSerial.ConnectThroughInstrument += new Action(OnConnectInstrument);
            this._pnlHandheldConnectionSerial.ConnectThroughSerialPort += new Action(OnConnectSerialPort);
            this._pnlHandheldConnectionSerial.ComPortChanged += new Action(OnComPortChanged);
            // 
            // _pnlHandheldConnectionUsbBlueTooth
            // 
            resources.ApplyResources(this._pnlHandheldConnectionUsbBlueTooth, "_pnlHandheldConnectionUsbBlueTooth");
            this._pnlHandheldConnectionUsbBlueTooth.BackColor = Color.FromArgb(196, 204, 210);
            this._pnlHandheldConnectionUsbBlueTooth.BackGroundImageSelected = null;
            this._pnlHandheldConnectionUsbBlueTooth.BackGroundImageUnSelected = null;
            this._pnlHandheldConnectionUsbBlueTooth.ConnectedThroughBluetoothSelected = false;
            this._pnlHandheldConnectionUsbBlueTooth.ConnectedThroughUSBSelected = false;
            this._pnlHandheldConnectionUsbBlueTooth.ForeColor = Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._pnlHandheldConnectionUsbBlueTooth.Name = "_pnlHandheldConnectionUsbBlueTooth";
            this._pnlHandheldConnectionUsbBlueTooth.Selected = false;
            this._pnlHandheldConnectionUsbBlueTooth.ConnectThroughBluetooth += new Action(OnConnectThroughBluetooth);
            this._pnlHandheldConnectionUsbBlueTooth.ConnectThroughUSB += new Action(OnConnectThroughUSB);
            this._pnlHandheldConnectionUsbBlueTooth.BluetoothDeviceSelected += new Action(OnBluetoothDeviceSelected);
            // 
            // FrmHandheldConnection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.CloseVisible = true;
            this.Controls.Add(this._pnlHandheldConnectionUsbBlueTooth);
            this.Controls.Add(this._pnlHandheldConnectionSerial);
            this.Controls.Add(this._btnConnect);
            this.Controls.Add(this._btnCalibrate);
            this.Controls.Add(this._btnDisconnect);
            this.Name = "FrmHandheldConnection";
            this.Controls.SetChildIndex(this._btnDisconnect, 0);
            this.Controls.SetChildIndex(this._btnCalibrate, 0);
            this.Controls.SetChildIndex(this._btnConnect, 0);
            this.Controls.SetChildIndex(this._pnlHandheldConnectionSerial, 0);
            this.Controls.SetChildIndex(this._pnlHandheldConnectionUsbBlueTooth, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
