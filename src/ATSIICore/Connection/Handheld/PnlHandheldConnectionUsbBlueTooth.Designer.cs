using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.UI.TigerStudio.ListBox;
using BtnRadio = AlraLio.UI.TigerStudio.Buttons.BtnRadio;

namespace ATSIICore.Connection.Handheld
{
    partial class PnlHandheldConnectionUsbBlueTooth
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ScalableLabel _lblConnectUSB;
        private BtnRadio _rdConnectUSB;
        private ScalableLabel _lblConnectBluetooth;
        private BtnRadio _rdConnectBluetooth;
        private ScalableListBox _lstbxBluetoothDevices;
       
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlHandheldConnectionUsbBlueTooth));
            _lblConnectUSB = new AlraLio.UI.Scalable.Control.ScalableLabel();
            _rdConnectUSB = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
            _lblConnectBluetooth = new AlraLio.UI.Scalable.Control.ScalableLabel();
            _rdConnectBluetooth = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
            _lstbxBluetoothDevices = new AlraLio.UI.TigerStudio.ListBox.ScalableListBox();
            SuspendLayout();
            // 
            // _lblConnectUSB
            // 
            resources.ApplyResources(_lblConnectUSB, "_lblConnectUSB");
            _lblConnectUSB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            _lblConnectUSB.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            _lblConnectUSB.CausesValidation = false;
            _lblConnectUSB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            _lblConnectUSB.Name = "_lblConnectUSB";
            _lblConnectUSB.PaintBorder = false;
            _lblConnectUSB.AlraLioFontSize = AlraLio.UI.EFontSize.EFontSizeBold;
            _lblConnectUSB.AlraLioFontStyle = AlraLio.UI.EFontStyle.ETransparent;
            _lblConnectUSB.AlraLioFontType = AlraLio.UI.EFontType.EFTTrebuchetMS;
            _lblConnectUSB.Click += OnConnectUSBClicked;
            // 
            // _rdConnectUSB
            // 
            resources.ApplyResources(_rdConnectUSB, "_rdConnectUSB");
            _rdConnectUSB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            _rdConnectUSB.Icon = null;
            _rdConnectUSB.IconLocation = new System.Drawing.Point(0, 0);
            _rdConnectUSB.IconSize = new System.Drawing.Size(0, 0);
            _rdConnectUSB.InActive = false;
            _rdConnectUSB.Name = "_rdConnectUSB";
            _rdConnectUSB.Selected = false;
            _rdConnectUSB.TextVerticalCentered = true;
            _rdConnectUSB.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            _rdConnectUSB.AlraLioFontSize = AlraLio.UI.EFontSize.EFontSizeMedium;
            _rdConnectUSB.AlraLioFontStyle = AlraLio.UI.EFontStyle.ENormal;
            _rdConnectUSB.AlraLioFontType = AlraLio.UI.EFontType.EFTTrebuchetMS;
            _rdConnectUSB.Click += OnConnectUSBClicked;
            // 
            // _lblConnectBluetooth
            // 
            resources.ApplyResources(_lblConnectBluetooth, "_lblConnectBluetooth");
            _lblConnectBluetooth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            _lblConnectBluetooth.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            _lblConnectBluetooth.CausesValidation = false;
            _lblConnectBluetooth.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            _lblConnectBluetooth.Name = "_lblConnectBluetooth";
            _lblConnectBluetooth.PaintBorder = false;
            _lblConnectBluetooth.AlraLioFontSize = AlraLio.UI.EFontSize.EFontSizeBold;
            _lblConnectBluetooth.AlraLioFontStyle = AlraLio.UI.EFontStyle.ETransparent;
            _lblConnectBluetooth.AlraLioFontType = AlraLio.UI.EFontType.EFTTrebuchetMS;
            _lblConnectBluetooth.Click += OnConnectBluetoothClicked;
            // 
            // _rdConnectBluetooth
            // 
            resources.ApplyResources(_rdConnectBluetooth, "_rdConnectBluetooth");
            _rdConnectBluetooth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            _rdConnectBluetooth.Icon = null;
            _rdConnectBluetooth.IconLocation = new System.Drawing.Point(0, 0);
            _rdConnectBluetooth.IconSize = new System.Drawing.Size(0, 0);
            _rdConnectBluetooth.InActive = false;
            _rdConnectBluetooth.Name = "_rdConnectBluetooth";
            _rdConnectBluetooth.Selected = false;
            _rdConnectBluetooth.TextVerticalCentered = true;
            _rdConnectBluetooth.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            _rdConnectBluetooth.AlraLioFontSize = AlraLio.UI.EFontSize.EFontSizeMedium;
            _rdConnectBluetooth.AlraLioFontStyle = AlraLio.UI.EFontStyle.ENormal;
            _rdConnectBluetooth.AlraLioFontType = AlraLio.UI.EFontType.EFTTrebuchetMS;
            _rdConnectBluetooth.Click += OnConnectBluetoothClicked;
            // 
            // _lstbxBluetoothDevices
            // 
            resources.ApplyResources(_lstbxBluetoothDevices, "_lstbxBluetoothDevices");
            _lstbxBluetoothDevices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            _lstbxBluetoothDevices.BackGroundImageSelected = null;
            _lstbxBluetoothDevices.BackGroundImageUnSelected = null;
            _lstbxBluetoothDevices.Name = "_lstbxBluetoothDevices";
            _lstbxBluetoothDevices.Selected = false;
            _lstbxBluetoothDevices.ListBoxItemClicked += OnBluetoothItemClicked;
            // 
            // PnlHandheldConnectionUsbBlueTooth
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            Controls.Add(_lstbxBluetoothDevices);
            Controls.Add(_lblConnectBluetooth);
            Controls.Add(_rdConnectBluetooth);
            Controls.Add(_lblConnectUSB);
            Controls.Add(_rdConnectUSB);
            ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            Name = "PnlHandheldConnectionUsbBlueTooth";
            resources.ApplyResources(this, "$this");
            ResumeLayout(false);

        }

        #endregion
    }
}
