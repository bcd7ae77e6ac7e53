using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.UI.TigerStudio.ListBox;
using BtnRadio = AlraLio.UI.TigerStudio.Buttons.BtnRadio;

namespace ATSIICore.Connection.Handheld
{
    partial class PnlHandheldConnectionSerial
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ScalableLabel _lblConnectSerial;
        private BtnRadio _rdConnectSerial;
        private ScalableListBox _lstbxSerialPorts;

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlHandheldConnectionSerial));
            _lblConnectSerial = new AlraLio.UI.Scalable.Control.ScalableLabel();
            _rdConnectSerial = new AlraLio.UI.TigerStudio.Buttons.BtnRadio();
            _lstbxSerialPorts = new AlraLio.UI.TigerStudio.ListBox.ScalableListBox();
            SuspendLayout();
            // 
            // _lblConnectSerial
            // 
            resources.ApplyResources(_lblConnectSerial, "_lblConnectSerial");
            _lblConnectSerial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            _lblConnectSerial.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            _lblConnectSerial.CausesValidation = false;
            _lblConnectSerial.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            _lblConnectSerial.Name = "_lblConnectSerial";
            _lblConnectSerial.PaintBorder = false;
            _lblConnectSerial.AlraLioFontSize = AlraLio.UI.EFontSize.EFontSizeBold;
            _lblConnectSerial.AlraLioFontStyle = AlraLio.UI.EFontStyle.ETransparent;
            _lblConnectSerial.AlraLioFontType = AlraLio.UI.EFontType.EFTTrebuchetMS;
            _lblConnectSerial.Click += OnConnectSerial;
            // 
            // _rdConnectSerial
            // 
            resources.ApplyResources(_rdConnectSerial, "_rdConnectSerial");
            _rdConnectSerial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            _rdConnectSerial.Icon = null;
            _rdConnectSerial.IconLocation = new System.Drawing.Point(0, 0);
            _rdConnectSerial.IconSize = new System.Drawing.Size(0, 0);
            _rdConnectSerial.InActive = false;
            _rdConnectSerial.Name = "_rdConnectSerial";
            _rdConnectSerial.Selected = false;
            _rdConnectSerial.TextVerticalCentered = true;
            _rdConnectSerial.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            _rdConnectSerial.AlraLioFontSize = AlraLio.UI.EFontSize.EFontSizeMedium;
            _rdConnectSerial.AlraLioFontStyle = AlraLio.UI.EFontStyle.ENormal;
            _rdConnectSerial.AlraLioFontType = AlraLio.UI.EFontType.EFTTrebuchetMS;
            _rdConnectSerial.Click += OnConnectSerial;
            // 
            // _lstbxSerialPorts
            // 
            resources.ApplyResources(_lstbxSerialPorts, "_lstbxSerialPorts");
            _lstbxSerialPorts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            _lstbxSerialPorts.BackGroundImageSelected = null;
            _lstbxSerialPorts.BackGroundImageUnSelected = null;
            _lstbxSerialPorts.Name = "_lstbxSerialPorts";
            _lstbxSerialPorts.Selected = false;
            _lstbxSerialPorts.ListBoxItemClicked += OnSerialPortSelected;
            // 
            // PnlHandheldConnectionSerial
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            Controls.Add(_lstbxSerialPorts);
            Controls.Add(_lblConnectSerial);
            Controls.Add(_rdConnectSerial);
            ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            Name = "PnlHandheldConnectionSerial";
            resources.ApplyResources(this, "$this");
            ResumeLayout(false);
        }

        #endregion
    }
}
