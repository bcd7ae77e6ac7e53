namespace ATSIICore.Password.View
{
    partial class DlgPasswordEntry
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPasswordEntry));
            this._btnPassword = new AlraLio.UI.TigerStudio.Buttons.BtnEditBox();
            this._lblPassword = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._btnSubmitPassword = new AlraLio.UI.TigerStudio.Buttons.BtnActionHighlighted();
            this._btnChangePassword = new AlraLio.UI.TigerStudio.Buttons.BtnAction();
            this.SuspendLayout();
            // 
            // _btnPassword
            // 
            resources.ApplyResources(this._btnPassword, "_btnPassword");
            this._btnPassword.BackColor = System.Drawing.Color.Transparent;
            this._btnPassword.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            this._btnPassword.Name = "_btnPassword";
            this._btnPassword.PasswordChar = '*';
            this._btnPassword.PreventKeyboard = false;
            this._btnPassword.RoundCorners = 10;
            // 
            // _lblPassword
            // 
            resources.ApplyResources(this._lblPassword, "_lblPassword");
            this._lblPassword.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._lblPassword.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
            this._lblPassword.CausesValidation = false;
            this._lblPassword.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
            this._lblPassword.Name = "_lblPassword";
            this._lblPassword.PaintBorder = false;
            this._lblPassword.AlraLioFontSize = AlraLio.UI.EFontSize.ENormal;
            this._lblPassword.AlraLioFontStyle = AlraLio.UI.EFontStyle.EBold;
            this._lblPassword.AlraLioFontType = AlraLio.UI.EFontType.ETigerStudio;
            // 
            // _btnSubmitPassword
            // 
            resources.ApplyResources(this._btnSubmitPassword, "_btnSubmitPassword");
            this._btnSubmitPassword.BackColor = System.Drawing.Color.Transparent;
            this._btnSubmitPassword.ForeColor = System.Drawing.Color.White;
            this._btnSubmitPassword.Icon = null;
            this._btnSubmitPassword.IconLocation = new System.Drawing.Point(0, 0);
            this._btnSubmitPassword.IconSize = new System.Drawing.Size(0, 0);
            this._btnSubmitPassword.InActive = false;
            this._btnSubmitPassword.Name = "_btnSubmitPassword";
            this._btnSubmitPassword.Selected = false;
            this._btnSubmitPassword.TextVerticalCentered = true;
            this._btnSubmitPassword.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnSubmitPassword.AlraLioFontSize = AlraLio.UI.EFontSize.ENormal;
            this._btnSubmitPassword.AlraLioFontStyle = AlraLio.UI.EFontStyle.EBold;
            this._btnSubmitPassword.AlraLioFontType = AlraLio.UI.EFontType.ETigerStudio;
            this._btnSubmitPassword.Click += new System.EventHandler(this.OnSubmitPasswordClicked);
            // 
            // _btnChangePassword
            // 
            resources.ApplyResources(this._btnChangePassword, "_btnChangePassword");
            this._btnChangePassword.BackColor = System.Drawing.Color.Transparent;
            this._btnChangePassword.ForeColor = System.Drawing.Color.White;
            this._btnChangePassword.Icon = null;
            this._btnChangePassword.IconLocation = new System.Drawing.Point(0, 0);
            this._btnChangePassword.IconSize = new System.Drawing.Size(0, 0);
            this._btnChangePassword.InActive = false;
            this._btnChangePassword.Name = "_btnChangePassword";
            this._btnChangePassword.Selected = false;
            this._btnChangePassword.TextVerticalCentered = true;
            this._btnChangePassword.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnChangePassword.AlraLioFontSize = AlraLio.UI.EFontSize.ENormal;
            this._btnChangePassword.AlraLioFontStyle = AlraLio.UI.EFontStyle.EBold;
            this._btnChangePassword.AlraLioFontType = AlraLio.UI.EFontType.ETigerStudio;
            this._btnChangePassword.Click += new System.EventHandler(this.OnChangePasswordClicked);
            // 
            // DlgPasswordEntry
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CenterPanelVisible = true;
            resources.ApplyResources(this, "$this");
            this.CloseVisible = true;
            this.Controls.Add(this._btnChangePassword);
            this.Controls.Add(this._btnSubmitPassword);
            this.Controls.Add(this._lblPassword);
            this.Controls.Add(this._btnPassword);
            this.Name = "DlgPasswordEntry";
            this.Controls.SetChildIndex(this._btnPassword, 0);
            this.Controls.SetChildIndex(this._lblPassword, 0);
            this.Controls.SetChildIndex(this._btnSubmitPassword, 0);
            this.Controls.SetChildIndex(this._btnChangePassword, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AlraLio.UI.TigerStudio.Buttons.BtnEditBox _btnPassword;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblPassword;
        private AlraLio.UI.TigerStudio.Buttons.BtnActionHighlighted _btnSubmitPassword;
        private AlraLio.UI.TigerStudio.Buttons.BtnAction _btnChangePassword;
    }
}
