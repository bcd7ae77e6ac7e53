namespace ATSIICore.Reporting.UI
{
  partial class FrmDatabaseSelector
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDatabaseSelector));
      this._btnSave = new AlraLio.UI.TigerStudio.Buttons.BtnAction();
      this._lblInstructions = new AlraLio.UI.Scalable.Control.ScalableLabel();
      this._lstbxDatabases = new AlraLio.UI.TigerStudio.ListBox.ScalableListBox();
      this._lblWarning = new AlraLio.UI.Scalable.Control.ScalableLabel();
      this.SuspendLayout();
      // 
      // _btnSave
      // 
      resources.ApplyResources(this._btnSave, "_btnSave");
      this._btnSave.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
      this._btnSave.ForeColor = System.Drawing.Color.White;
      this._btnSave.Icon = null;
      this._btnSave.IconLocation = new System.Drawing.Point(0, 0);
      this._btnSave.IconSize = new System.Drawing.Size(0, 0);
      this._btnSave.InActive = false;
      this._btnSave.Name = "_btnSave";
      this._btnSave.Selected = false;
      this._btnSave.TextVerticalCentered = true;
      this._btnSave.TransparentColor = System.Drawing.Color.FromArgb(255, 0, 0);
      this._btnSave.AlraLioFontSize = (AlraLio.UI.EFontSize)5;
      this._btnSave.AlraLioFontStyle = (AlraLio.UI.EFontStyle)2;
      this._btnSave.AlraLioFontType = (AlraLio.UI.EFontType)0;
      this._btnSave.Click += new System.EventHandler(this.OnSaveClicked);
      // 
      // _lblInstructions
      // 
      resources.ApplyResources(this._lblInstructions, "_lblInstructions");
      this._lblInstructions.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
      this._lblInstructions.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
      this._lblInstructions.CausesValidation = false;
      this._lblInstructions.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
      this._lblInstructions.Name = "_lblInstructions";
      this._lblInstructions.PaintBorder = false;
      this._lblInstructions.AlraLioFontSize = (AlraLio.UI.EFontSize)6;
      this._lblInstructions.AlraLioFontStyle = (AlraLio.UI.EFontStyle)2;
      this._lblInstructions.AlraLioFontType = (AlraLio.UI.EFontType)0;
      // 
      // _lstbxDatabases
      // 
      resources.ApplyResources(this._lstbxDatabases, "_lstbxDatabases");
      this._lstbxDatabases.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
      this._lstbxDatabases.BackGroundImageSelected = null;
      this._lstbxDatabases.BackGroundImageUnSelected = null;
      this._lstbxDatabases.Name = "_lstbxDatabases";
      this._lstbxDatabases.Selected = false;
      this._lstbxDatabases.ListBoxItemClicked += new System.Action<AlraLio.UI.TigerStudio.ListBox.ListBoxItem>(this.OnDatabaseSelected);
      // 
      // _lblWarning
      // 
      resources.ApplyResources(this._lblWarning, "_lblWarning");
      this._lblWarning.BackColor = System.Drawing.Color.FromArgb(196, 204, 210);
      this._lblWarning.BorderColor = System.Drawing.Color.FromArgb(196, 204, 210);
      this._lblWarning.CausesValidation = false;
      this._lblWarning.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
      this._lblWarning.Name = "_lblWarning";
      this._lblWarning.PaintBorder = false;
      this._lblWarning.AlraLioFontSize = (AlraLio.UI.EFontSize)5;
      this._lblWarning.AlraLioFontStyle = (AlraLio.UI.EFontStyle)2;
      this._lblWarning.AlraLioFontType = (AlraLio.UI.EFontType)0;
      // 
      // FrmDatabaseSelector
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.CenterPanelVisible = true;
      resources.ApplyResources(this, "$this");
      this.CloseVisible = true;
      this.Controls.Add(this._lblWarning);
      this.Controls.Add(this._lstbxDatabases);
      this.Controls.Add(this._lblInstructions);
      this.Controls.Add(this._btnSave);
      this.ForeColor = System.Drawing.Color.FromArgb(91, 91, 91);
      this.Name = "FrmDatabaseSelector";
      this.Controls.SetChildIndex(this._btnSave, 0);
      this.Controls.SetChildIndex(this._lblInstructions, 0);
      this.Controls.SetChildIndex(this._lstbxDatabases, 0);
      this.Controls.SetChildIndex(this._lblWarning, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private AlraLio.UI.TigerStudio.Buttons.BtnAction _btnSave;
    private AlraLio.UI.Scalable.Control.ScalableLabel _lblInstructions;
    private AlraLio.UI.TigerStudio.ListBox.ScalableListBox _lstbxDatabases;
    private AlraLio.UI.Scalable.Control.ScalableLabel _lblWarning;
  }
}
