namespace ATSIICore.Connection.UI
{
    using ATSIICore.Connection.Instrument;     
    using System;
    using System.Windows.Forms;
    using AlraLio.UI;
    using AlraLio.UI.Scalable;
    using AlraLio.UI.Scalable.Control;
    using AlraLio.UI.TigerStudio;
    using AlraLio.UI.TigerStudio.Buttons;
    using AlraLio.Utility;

    public class FrmIntelliTraxConnection : FrmTemplate, IIntelliTraxConnectionView
    {
        #region Private Member
        private System.ComponentModel.IContainer components;
        private BtnActionHighlighted _btnConnect;
        private BtnAction _btnCalibrate;
        private BtnAction _btnMeasureColorReference;
        private ScalableLabel _lblInstrumentName;
        private BtnEditBox _edtbxInstrumentConnection;
        private RoundedCornerGroupBox _grpbxLicenseKey;
        private ScalableLabel _lblPortValue;
        private ScalableLabel _lblPort;

        #endregion

        #region Constructor (Public)

        public FrmIntelliTraxConnection()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Add any constructor code after InitializeComponent call
            InfoVisible = false;
            HelpVisible = true;
            CenterPanelVisible = true;
            CloseVisible = true;

            AlraLio.Help.UI.HelpEvent eHelpEvent = ATSIICore.Help.HelpHelper.CreateHelpEvent(this.GetType(), this, @"PressTool\PT_Overview_BottomBar05.htm");

            HelpAction += eHelpEvent.DisplayHelpDialog;
            CloseAction += () => CloseView?.Invoke();

            //Resize Dialog and all controls according to the screen resolution set 
            AdjustFormToUsersResolution();
        }

        #endregion

        #region IIntelliTraxConnectionView

        public string InstrumentName
        {
            get { return _edtbxInstrumentConnection.Text; }
            set { SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _edtbxInstrumentConnection.Text = value); }
        }

        public int ConnectionPort
        {
            get { return Convert.ToInt32(_lblPortValue.Text); }
            set { SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _lblPortValue.Text = value.ToString()); }
        }

        public bool ConnectSelected
        {
            set { SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _btnConnect.Selected = value); }
        }

        public bool ConnectEnabled
        {
            set { SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _btnConnect.Enabled = value); }
        }

        public bool DisconnectEnabled
        {
            set {  }
        }

        public bool CalibrateSelected
        {
            set { SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _btnCalibrate.Selected = value); }
        }

        public bool CalibrationCheckSelected
        {
            set { SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _btnMeasureColorReference.Selected = value); }
        }

        public bool VacuumOffEnabled
        {
            set {  }
        }

        public bool CalibrateEnabled
        {
            set { SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _btnCalibrate.Enabled = value); }
        }

        public bool CalibrationCheckEnabled
        {
            set { SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () => _btnMeasureColorReference.Enabled = value); }
        }

        public bool MeasurePaperEnabled
        {
            set {  }
        }

        #endregion

        #region Event Handlers

        private void OnConnectClicked(object sender, EventArgs e)
        {
            _btnConnect.Selected = false;
            Connect?.Invoke();
        }

        private void OnCalibrate(object sender, EventArgs e)
        {
            _btnCalibrate.Selected = false;
            Calibrate?.Invoke();
        }

        private void OnMeasureColorReference(object sender, EventArgs e)
        {
            _btnMeasureColorReference.Selected = false;
            CalibrationCheck?.Invoke();
        }

        private void OnInstrumentNameChanged()
        {
            InstrumentNameChanged?.Invoke();
        }

        #endregion

        #region Events

        public event Action CloseView;

        public event Action Connect;

        public event Action Disconnect;

        public event Action Calibrate;

        public event Action CalibrationCheck;

        public event Action VacuumOff;

        public event Action InstrumentNameChanged;

        public event Action MeasurePaperEvent;

        #endregion

        #region Protected

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIntelliTraxConnection));
            this._btnConnect = new AlraLio.UI.TigerStudio.Buttons.BtnActionHighlighted();
            this._btnCalibrate = new AlraLio.UI.TigerStudio.Buttons.BtnAction();
            this._btnMeasureColorReference = new AlraLio.UI.TigerStudio.Buttons.BtnAction();
            this._lblInstrumentName = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._edtbxInstrumentConnection = new AlraLio.UI.TigerStudio.Buttons.BtnEditBox();
            this._grpbxLicenseKey = new AlraLio.UI.TigerStudio.RoundedCornerGroupBox();
            this._lblPortValue = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblPort = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._grpbxLicenseKey.SuspendLayout();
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
            this._btnConnect.AlraLioFontSize = AlraLio.UI.EFontSize.Size4;
            this._btnConnect.AlraLioFontStyle = AlraLio.UI.EFontStyle.Style2;
            this._btnConnect.AlraLioFontType = AlraLio.UI.EFontType.Font1;
            this._btnConnect.Click += new System.EventHandler(this.OnConnectClicked);
            // 
            // _btnCalibrate
            // 
            resources.ApplyResources(this._btnCalibrate, "_btnCalibrate");
            this._btnCalibrate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._btnCalibrate.ForeColor = System.Drawing.Color.White;
            this._btnCalibrate.Icon = null;
            this._btnCalibrate.IconLocation = new System.Drawing.Point(0, 0);
            this._btnCalibrate.IconSize = new System.Drawing.Size(0, 0);
            this._btnCalibrate.InActive = false;
            this._btnCalibrate.Name = "_btnCalibrate";
            this._btnCalibrate.Selected = false;
            this._btnCalibrate.TextVerticalCentered = true;
            this._btnCalibrate.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnCalibrate.AlraLioFontSize = AlraLio.UI.EFontSize.Size4;
            this._btnCalibrate.AlraLioFontStyle = AlraLio.UI.EFontStyle.Style2;
            this._btnCalibrate.AlraLioFontType = AlraLio.UI.EFontType.Font1;
            this._btnCalibrate.Click += new System.EventHandler(this.OnCalibrate);
            // 
            // _btnMeasureColorReference
            //             
            resources.ApplyResources(this._btnMeasureColorReference, "_btnMeasureColorReference");
            this._btnMeasureColorReference.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._btnMeasureColorReference.ForeColor = System.Drawing.Color.White;
            this._btnMeasureColorReference.Icon = null;
            this._btnMeasureColorReference.IconLocation = new System.Drawing.Point(0, 0);
            this._btnMeasureColorReference.IconSize = new System.Drawing.Size(0, 0);
            this._btnMeasureColorReference.InActive = false;
            this._btnMeasureColorReference.Name = "_btnMeasureColorReference";
            this._btnMeasureColorReference.Selected = false;
            this._btnMeasureColorReference.TextVerticalCentered = true;
            this._btnMeasureColorReference.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnMeasureColorReference.AlraLioFontSize = AlraLio.UI.EFontSize.Size4;
            this._btnMeasureColorReference.AlraLioFontStyle = AlraLio.UI.EFontStyle.Style2;
            this._btnMeasureColorReference.AlraLioFontType = AlraLio.UI.EFontType.Font1;
            this._btnMeasureColorReference.Click += new System.EventHandler(this.OnMeasureColorReference);
            // 
            // _lblInstrumentName
            // 
            resources.ApplyResources(this._lblInstrumentName, "_lblInstrumentName");
            this._lblInstrumentName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblInstrumentName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblInstrumentName.CausesValidation = false;
            this._lblInstrumentName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblInstrumentName.Name = "_lblInstrumentName";
            this._lblInstrumentName.PaintBorder = false;
            this._lblInstrumentName.AlraLioFontSize = AlraLio.UI.EFontSize.Size4;
            this._lblInstrumentName.AlraLioFontStyle = AlraLio.UI.EFontStyle.Style2;
            this._lblInstrumentName.AlraLioFontType = AlraLio.UI.EFontType.Font1;
            // 
            // _edtbxInstrumentConnection
            // 
            resources.ApplyResources(this._edtbxInstrumentConnection, "_edtbxInstrumentConnection");
            this._edtbxInstrumentConnection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._edtbxInstrumentConnection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._edtbxInstrumentConnection.MaxKeyboardCharacters = 24;
            this._edtbxInstrumentConnection.Name = "_edtbxInstrumentConnection";
            this._edtbxInstrumentConnection.PasswordChar = '\0';
            this._edtbxInstrumentConnection.PreventKeyboard = false;
            this._edtbxInstrumentConnection.RoundCorners = 10;
            this._edtbxInstrumentConnection.TextChangedEvent += new System.Action(OnInstrumentNameChanged);
            // 
            // _grpbxLicenseKey
            // 
            resources.ApplyResources(this._grpbxLicenseKey, "_grpbxLicenseKey");
            this._grpbxLicenseKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._grpbxLicenseKey.Controls.Add(this._lblPortValue);
            this._grpbxLicenseKey.Controls.Add(this._lblPort);
            this._grpbxLicenseKey.Controls.Add(this._lblInstrumentName);
            this._grpbxLicenseKey.Controls.Add(this._edtbxInstrumentConnection);
            this._grpbxLicenseKey.Name = "_grpbxLicenseKey";
            this._grpbxLicenseKey.RoundCorners = 10;
            // 
            // _lblPortValue
            // 
            resources.ApplyResources(this._lblPortValue, "_lblPortValue");
            this._lblPortValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblPortValue.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblPortValue.CausesValidation = false;
            this._lblPortValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblPortValue.Name = "_lblPortValue";
            this._lblPortValue.PaintBorder = false;
            this._lblPortValue.AlraLioFontSize = AlraLio.UI.EFontSize.Size4;
            this._lblPortValue.AlraLioFontStyle = AlraLio.UI.EFontStyle.Style2;
            this._lblPortValue.AlraLioFontType = AlraLio.UI.EFontType.Font1;
            // 
            // _lblPort
            // 
            resources.ApplyResources(this._lblPort, "_lblPort");
            this._lblPort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblPort.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblPort.CausesValidation = false;
            this._lblPort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblPort.Name = "_lblPort";
            this._lblPort.PaintBorder = false;
            this._lblPort.AlraLioFontSize = AlraLio.UI.EFontSize.Size4;
            this._lblPort.AlraLioFontStyle = AlraLio.UI.EFontStyle.Style2;
            this._lblPort.AlraLioFontType = AlraLio.UI.EFontType.Font1;
            // 
            // FrmIntelliTraxConnection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CenterPanelVisible = true;
            resources.ApplyResources(this, "$this");
            this.CloseVisible = true;
            this.Controls.Add(this._grpbxLicenseKey);
            this.Controls.Add(this._btnMeasureColorReference);
            this.Controls.Add(this._btnConnect);
            this.Controls.Add(this._btnCalibrate);
            this.Name = "FrmIntelliTraxConnection";
            this.Controls.SetChildIndex(this._btnCalibrate, 0);
            this.Controls.SetChildIndex(this._btnConnect, 0);
            this.Controls.SetChildIndex(this._btnMeasureColorReference, 0);
            this.Controls.SetChildIndex(this._grpbxLicenseKey, 0);
            this._grpbxLicenseKey.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        void IIntelliTraxConnectionView.Close()
        {
            base.Close();
        }

        DialogResult IIntelliTraxConnectionView.ShowDialog(IWin32Window parent)
        {
            return base.ShowDialog(parent);
        }

        private void ok()
        {
            CloseView?.Invoke();
        }
    }
}
