using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using BtnEditBox = AlraLio.UI.TigerStudio.Buttons.BtnEditBox;

namespace ATSIICore
{
    partial class PnlHandheldConnectionSerial
    {
        private System.ComponentModel.IContainer components;
        private ScalableLabel m_lblInstrumentName;
        private BtnEditBox m_btnInstrumentName;
        private ScalableLabel m_lblConnectThroughSerial;
        private ScalableLabel m_lblConnectThroughInstrument;
        private CtrlScalableListBox m_lstbxPorts;
        private BtnRadio m_btnConnectionSerial;
        private BtnRadio m_btnConnectionInstrument;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlHandheldConnectionSerial));
            this.m_lblInstrumentName = new ScalableLabel();
            this.m_btnInstrumentName = new BtnEditBox();
            this.m_lblConnectThroughSerial = new ScalableLabel();
            this.m_lblConnectThroughInstrument = new ScalableLabel();
            this.m_lstbxPorts = new CtrlScalableListBox();
            this.m_btnConnectionSerial = new BtnRadio();
            this.m_btnConnectionInstrument = new BtnRadio();
            this.SuspendLayout();
            // 
            // m_lblInstrumentName
            // 
            resources.ApplyResources(this.m_lblInstrumentName, "m_lblInstrumentName");
            this.m_lblInstrumentName.BackColor = Color.FromArgb(205, 205, 205);
            this.m_lblInstrumentName.BorderColor = Color.Red;
            this.m_lblInstrumentName.CausesValidation = false;
            this.m_lblInstrumentName.ForeColor = Color.Black;
            this.m_lblInstrumentName.Name = "m_lblInstrumentName";
            this.m_lblInstrumentName.PaintBorder = false;
            this.m_lblInstrumentName.AlraLioFontSize = EFontSize.Size10;
            this.m_lblInstrumentName.AlraLioFontType = EFontType.Regular;
            // 
            // m_btnInstrumentName
            // 
            resources.ApplyResources(this.m_btnInstrumentName, "m_btnInstrumentName");
            this.m_btnInstrumentName.BackColor = Color.FromArgb(205, 205, 205);
            this.m_btnInstrumentName.ForeColor = Color.Black;
            this.m_btnInstrumentName.Icon = null;
            this.m_btnInstrumentName.IconLocation = new Point(0, 0);
            this.m_btnInstrumentName.IconSize = new Size(0, 0);
            this.m_btnInstrumentName.InActive = false;
            this.m_btnInstrumentName.KeyboardTitle = null;
            this.m_btnInstrumentName.Name = "m_btnInstrumentName";
            this.m_btnInstrumentName.PasswordChar = '\0';
            this.m_btnInstrumentName.Selected = false;
            this.m_btnInstrumentName.TextVerticalCentered = true;
            this.m_btnInstrumentName.TransparentColor = Color.FromArgb(255, 0, 0);
            this.m_btnInstrumentName.AlraLioFontSize = EFontSize.Size6;
            this.m_btnInstrumentName.AlraLioFontStyle = EFontStyle.Bold;
            this.m_btnInstrumentName.AlraLioFontType = EFontType.Condensed;
            // 
            // m_lblConnectThroughSerial
            // 
            resources.ApplyResources(this.m_lblConnectThroughSerial, "m_lblConnectThroughSerial");
            this.m_lblConnectThroughSerial.BackColor = Color.FromArgb(205, 205, 205);
            this.m_lblConnectThroughSerial.BorderColor = Color.Red;
            this.m_lblConnectThroughSerial.CausesValidation = false;
            this.m_lblConnectThroughSerial.ForeColor = Color.Black;
            this.m_lblConnectThroughSerial.Name = "m_lblConnectThroughSerial";
            this.m_lblConnectThroughSerial.PaintBorder = false;
            this.m_lblConnectThroughSerial.AlraLioFontSize = EFontSize.Size11;
            this.m_lblConnectThroughSerial.AlraLioFontStyle = EFontStyle.Bold;
            this.m_lblConnectThroughSerial.AlraLioFontType = EFontType.Regular;
            // 
            // m_lblConnectThroughInstrument
            // 
            resources.ApplyResources(this.m_lblConnectThroughInstrument, "m_lblConnectThroughInstrument");
            this.m_lblConnectThroughInstrument.BackColor = Color.FromArgb(205, 205, 205);
            this.m_lblConnectThroughInstrument.BorderColor = Color.Red;
            this.m_lblConnectThroughInstrument.CausesValidation = false;
            this.m_lblConnectThroughInstrument.ForeColor = Color.Black;
            this.m_lblConnectThroughInstrument.Name = "m_lblConnectThroughInstrument";
            this.m_lblConnectThroughInstrument.PaintBorder = false;
            this.m_lblConnectThroughInstrument.AlraLioFontSize = EFontSize.Size11;
            this.m_lblConnectThroughInstrument.AlraLioFontStyle = EFontStyle.Bold;
            this.m_lblConnectThroughInstrument.AlraLioFontType = EFontType.Regular;
            // 
            // m_lstbxPorts
            // 
            resources.ApplyResources(this.m_lstbxPorts, "m_lstbxPorts");
            this.m_lstbxPorts.BackColor = Color.FromArgb(205, 205, 205);
            this.m_lstbxPorts.BackGroundImageSelected = null;
            this.m_lstbxPorts.BackGroundImageUnSelected = null;
            this.m_lstbxPorts.FindComponentsLocation = new Point(352, 34);
            this.m_lstbxPorts.ListBoxTitle = "Available Serial Ports";
            this.m_lstbxPorts.Name = "m_lstbxPorts";
            this.m_lstbxPorts.PageComponentsLocation = new Point(352, 60);
            this.m_lstbxPorts.Selected = false;
            this.m_lstbxPorts.UseFindButton = false;
            this.m_lstbxPorts.VisibleItems = 3;
            this.m_lstbxPorts.ListBoxItemSelected += new CtrlScalableListBox.ListBoxItemSelectedDelegate(this.FireComPortChanged);
            // 
            // m_btnConnectionSerial
            // 
            resources.ApplyResources(this.m_btnConnectionSerial, "m_btnConnectionSerial");
            this.m_btnConnectionSerial.BackColor = Color.FromArgb(205, 205, 205);
            this.m_btnConnectionSerial.Icon = null;
            this.m_btnConnectionSerial.IconLocation = new Point(0, 0);
            this.m_btnConnectionSerial.IconSize = new Size(0, 0);
            this.m_btnConnectionSerial.InActive = false;
            this.m_btnConnectionSerial.Name = "m_btnConnectionSerial";
            this.m_btnConnectionSerial.Selected = false;
            this.m_btnConnectionSerial.TextVerticalCentered = true;
            this.m_btnConnectionSerial.TransparentColor = Color.FromArgb(255, 0, 0);
            this.m_btnConnectionSerial.AlraLioFontSize = EFontSize.Size1;
            this.m_btnConnectionSerial.AlraLioFontStyle = EFontStyle.Regular;
            this.m_btnConnectionSerial.AlraLioFontType = EFontType.Regular;
            this.m_btnConnectionSerial.Click += new System.EventHandler(this.OnConnectSerialPort);
            // 
            // m_btnConnectionInstrument
            // 
            resources.ApplyResources(this.m_btnConnectionInstrument, "m_btnConnectionInstrument");
            this.m_btnConnectionInstrument.BackColor = Color.FromArgb(205, 205, 205);
            this.m_btnConnectionInstrument.Icon = null;
            this.m_btnConnectionInstrument.IconLocation = new Point(0, 0);
            this.m_btnConnectionInstrument.IconSize = new Size(0, 0);
            this.m_btnConnectionInstrument.InActive = false;
            this.m_btnConnectionInstrument.Name = "m_btnConnectionInstrument";
            this.m_btnConnectionInstrument.Selected = false;
            this.m_btnConnectionInstrument.TextVerticalCentered = true;
            this.m_btnConnectionInstrument.TransparentColor = Color.FromArgb(255, 0, 0);
            this.m_btnConnectionInstrument.AlraLioFontSize = EFontSize.Size1;
            this.m_btnConnectionInstrument.AlraLioFontStyle = EFontStyle.Regular;
            this.m_btnConnectionInstrument.AlraLioFontType = EFontType.Regular;
            this.m_btnConnectionInstrument.Click += new System.EventHandler(this.OnConnectInstrument);
            // 
            // PnlHandheldConnectionSerial
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(205, 205, 205);
            this.Controls.Add(this.m_lblInstrumentName);
            this.Controls.Add(this.m_btnInstrumentName);
            this.Controls.Add(this.m_lblConnectThroughSerial);
            this.Controls.Add(this.m_lblConnectThroughInstrument);
            this.Controls.Add(this.m_lstbxPorts);
            this.Controls.Add(this.m_btnConnectionSerial);
            this.Controls.Add(this.m_btnConnectionInstrument);
            this.Name = "PnlHandheldConnectionSerial";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
