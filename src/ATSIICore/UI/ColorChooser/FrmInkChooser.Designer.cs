using System;
using System.Drawing;
using System.Windows.Forms;

namespace ATSIICore.UI.ColorChooser
{
    partial class FrmInkChooser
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInkChooser));
            this._btnSave = new AlraLio.UI.TigerStudio.Buttons.BtnActionHighlighted();
            this._inkwellSelector = new ATSIICore.UI.InkwellSelector();
            this._xrgaLogo = new AlraLio.UI.XRGALogo();
            this._lblColorLibrary = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lblColorName = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._lstBoxTargets = new AlraLio.UI.TigerStudio.ListBox.ScalableListBox();
            this._lstBoxLibrary = new AlraLio.UI.TigerStudio.ListBox.ScalableListBox();
            this._emptyInkwell = new AlraLio.UI.TigerStudio.ColorSwatch();
            this._lblClear = new AlraLio.UI.Scalable.Control.ScalableLabel();
            this._processColor1 = new AlraLio.UI.TigerStudio.ColorSwatch();
            this._processColor3 = new AlraLio.UI.TigerStudio.ColorSwatch();
            this._processColor2 = new AlraLio.UI.TigerStudio.ColorSwatch();
            this._processColor4 = new AlraLio.UI.TigerStudio.ColorSwatch();
            ((System.ComponentModel.ISupportInitialize)(this._xrgaLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnSave
            // 
            resources.ApplyResources(this._btnSave, "_btnSave");
            this._btnSave.BackColor = System.Drawing.Color.White;
            this._btnSave.ForeColor = System.Drawing.Color.White;
            this._btnSave.Icon = null;
            this._btnSave.IconLocation = new System.Drawing.Point(0, 0);
            this._btnSave.IconSize = new System.Drawing.Size(0, 0);
            this._btnSave.InActive = false;
            this._btnSave.Name = "_btnSave";
            this._btnSave.Selected = false;
            this._btnSave.TextVerticalCentered = true;
            this._btnSave.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnSave.AlraLioFontSize = AlraLio.UI.EFontSize.AlraLioHeading5;
            this._btnSave.AlraLioFontStyle = AlraLio.UI.EFontStyle.AlraLioBold;
            this._btnSave.AlraLioFontType = AlraLio.UI.EFontType.AlraLioBook;
            this._btnSave.Click += new System.EventHandler(this.OnSaveClicked);
            // 
            // _inkwellSelector
            // 
            resources.ApplyResources(this._inkwellSelector, "_inkwellSelector");
            this._inkwellSelector.BackColor = System.Drawing.Color.Transparent;
            this._inkwellSelector.BackGroundImageSelected = null;
            this._inkwellSelector.BackGroundImageUnSelected = null;
            this._inkwellSelector.Name = "_inkwellSelector";
            this._inkwellSelector.Selected = false;
            this._inkwellSelector.VisibleInkWells = 16;
            this._inkwellSelector.InkwellSelected += new System.Action<int>(this.OnInkwellSelected);
            // 
            // _xrgaLogo
            // 
            resources.ApplyResources(this._xrgaLogo, "_xrgaLogo");
            this._xrgaLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._xrgaLogo.Name = "_xrgaLogo";
            this._xrgaLogo.TabStop = false;
            this._xrgaLogo.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // _lblColorLibrary
            // 
            resources.ApplyResources(this._lblColorLibrary, "_lblColorLibrary");
            this._lblColorLibrary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblColorLibrary.BorderColor = System.Drawing.Color.Red;
            this._lblColorLibrary.CausesValidation = false;
            this._lblColorLibrary.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblColorLibrary.Name = "_lblColorLibrary";
            this._lblColorLibrary.PaintBorder = false;
            this._lblColorLibrary.AlraLioFontSize = AlraLio.UI.EFontSize.AlraLioBody;
            this._lblColorLibrary.AlraLioFontType = AlraLio.UI.EFontType.AlraLioBook;
            // 
            // _lblColorName
            // 
            resources.ApplyResources(this._lblColorName, "_lblColorName");
            this._lblColorName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblColorName.BorderColor = System.Drawing.Color.Red;
            this._lblColorName.CausesValidation = false;
            this._lblColorName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblColorName.Name = "_lblColorName";
            this._lblColorName.PaintBorder = false;
            this._lblColorName.AlraLioFontSize = AlraLio.UI.EFontSize.AlraLioBody;
            this._lblColorName.AlraLioFontType = AlraLio.UI.EFontType.AlraLioBook;
            // 
            // _lstBoxTargets
            // 
            resources.ApplyResources(this._lstBoxTargets, "_lstBoxTargets");
            this._lstBoxTargets.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lstBoxTargets.BackGroundImageSelected = null;
            this._lstBoxTargets.BackGroundImageUnSelected = null;
            this._lstBoxTargets.Name = "_lstBoxTargets";
            this._lstBoxTargets.Selected = false;
            this._lstBoxTargets.ListBoxItemClicked += new System.Action<AlraLio.UI.TigerStudio.ListBox.ListBoxItem>(this.OnTargetSelected);
            // 
            // _lstBoxLibrary
            // 
            resources.ApplyResources(this._lstBoxLibrary, "_lstBoxLibrary");
            this._lstBoxLibrary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lstBoxLibrary.BackGroundImageSelected = null;
            this._lstBoxLibrary.BackGroundImageUnSelected = null;
            this._lstBoxLibrary.Name = "_lstBoxLibrary";
            this._lstBoxLibrary.Selected = false;
            this._lstBoxLibrary.ListBoxItemClicked += new System.Action<AlraLio.UI.TigerStudio.ListBox.ListBoxItem>(this.OnLibrarySelected);
            // 
            // _emptyInkwell
            // 
            resources.ApplyResources(this._emptyInkwell, "_emptyInkwell");
            this._emptyInkwell.BackColor = System.Drawing.Color.Transparent;
            this._emptyInkwell.BackGroundImageSelected = null;
            this._emptyInkwell.BackGroundImageUnSelected = null;
            this._emptyInkwell.BorderColor = System.Drawing.Color.White;
            this._emptyInkwell.Color = System.Drawing.Color.Empty;
            this._emptyInkwell.EmptySwatch = true;
            this._emptyInkwell.Name = "_emptyInkwell";
            this._emptyInkwell.Selected = false;
            this._emptyInkwell.Click += new System.EventHandler(this.OnEmptyInkwell);
            // 
            // _lblClear
            // 
            resources.ApplyResources(this._lblClear, "_lblClear");
            this._lblClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lblClear.BorderColor = System.Drawing.Color.Red;
            this._lblClear.CausesValidation = false;
            this._lblClear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblClear.Name = "_lblClear";
            this._lblClear.PaintBorder = false;
            this._lblClear.AlraLioFontSize = AlraLio.UI.EFontSize.AlraLioCaption;
            this._lblClear.AlraLioFontType = AlraLio.UI.EFontType.AlraLioBook;
            // 
            // _processColor1
            // 
            resources.ApplyResources(this._processColor1, "_processColor1");
            this._processColor1.BackColor = System.Drawing.Color.Transparent;
            this._processColor1.BackGroundImageSelected = null;
            this._processColor1.BackGroundImageUnSelected = null;
            this._processColor1.BorderColor = System.Drawing.Color.White;
            this._processColor1.Color = System.Drawing.Color.Empty;
            this._processColor1.EmptySwatch = true;
            this._processColor1.Name = "_processColor1";
            this._processColor1.Selected = false;
            this._processColor1.Click += new System.EventHandler(this.OnProcess1Clicked);
            // 
            // _processColor3
            // 
            resources.ApplyResources(this._processColor3, "_processColor3");
            this._processColor3.BackColor = System.Drawing.Color.Transparent;
            this._processColor3.BackGroundImageSelected = null;
            this._processColor3.BackGroundImageUnSelected = null;
            this._processColor3.BorderColor = System.Drawing.Color.White;
            this._processColor3.Color = System.Drawing.Color.Empty;
            this._processColor3.EmptySwatch = true;
            this._processColor3.Name = "_processColor3";
            this._processColor3.Selected = false;
            this._processColor3.Click += new System.EventHandler(this.OnProcess3Clicked);
            // 
            // _processColor2
            // 
            resources.ApplyResources(this._processColor2, "_processColor2");
            this._processColor2.BackColor = System.Drawing.Color.Transparent;
            this._processColor2.BackGroundImageSelected = null;
            this._processColor2.BackGroundImageUnSelected = null;
            this._processColor2.BorderColor = System.Drawing.Color.White;
            this._processColor2.Color = System.Drawing.Color.Empty;
            this._processColor2.EmptySwatch = true;
            this._processColor2.Name = "_processColor2";
            this._processColor2.Selected = false;
            this._processColor2.Click += new System.EventHandler(this.OnProcess2Clicked);
            // 
            // _processColor4
            // 
            resources.ApplyResources(this._processColor4, "_processColor4");
            this._processColor4.BackColor = System.Drawing.Color.Transparent;
            this._processColor4.BackGroundImageSelected = null;
            this._processColor4.BackGroundImageUnSelected = null;
            this._processColor4.BorderColor = System.Drawing.Color.White;
            this._processColor4.Color = System.Drawing.Color.Empty;
            this._processColor4.EmptySwatch = true;
            this._processColor4.Name = "_processColor4";
            this._processColor4.Selected = false;
            this._processColor4.Click += new System.EventHandler(this.OnProcess4Clicked);
            // 
            // FrmInkChooser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CenterPanelVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._processColor4);
            this.Controls.Add(this._processColor2);
            this.Controls.Add(this._processColor3);
            this.Controls.Add(this._processColor1);
            this.Controls.Add(this._lblClear);
            this.Controls.Add(this._emptyInkwell);
            this.Controls.Add(this._lstBoxTargets);
            this.Controls.Add(this._lstBoxLibrary);
            this.Controls.Add(this._lblColorName);
            this.Controls.Add(this._lblColorLibrary);
            this.Controls.Add(this._xrgaLogo);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._inkwellSelector);
            this.Name = "FrmInkChooser";
            this.Controls.SetChildIndex(this._inkwellSelector, 0);
            this.Controls.SetChildIndex(this._btnSave, 0);
            this.Controls.SetChildIndex(this._xrgaLogo, 0);
            this.Controls.SetChildIndex(this._lblColorLibrary, 0);
            this.Controls.SetChildIndex(this._lblColorName, 0);
            this.Controls.SetChildIndex(this._lstBoxLibrary, 0);
            this.Controls.SetChildIndex(this._lstBoxTargets, 0);
            this.Controls.SetChildIndex(this._emptyInkwell, 0);
            this.Controls.SetChildIndex(this._lblClear, 0);
            this.Controls.SetChildIndex(this._processColor1, 0);
            this.Controls.SetChildIndex(this._processColor3, 0);
            this.Controls.SetChildIndex(this._processColor2, 0);
            this.Controls.SetChildIndex(this._processColor4, 0);
            ((System.ComponentModel.ISupportInitialize)(this._xrgaLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private ATSIICore.UI.InkwellSelector _inkwellSelector;
        private AlraLio.UI.TigerStudio.Buttons.BtnActionHighlighted _btnSave;
        private AlraLio.UI.XRGALogo _xrgaLogo;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorLibrary;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblColorName;
        private AlraLio.UI.TigerStudio.ListBox.ScalableListBox _lstBoxTargets;
        private AlraLio.UI.TigerStudio.ListBox.ScalableListBox _lstBoxLibrary;
        private AlraLio.UI.TigerStudio.ColorSwatch _emptyInkwell;
        private AlraLio.UI.Scalable.Control.ScalableLabel _lblClear;
        private AlraLio.UI.TigerStudio.ColorSwatch _processColor1;
        private AlraLio.UI.TigerStudio.ColorSwatch _processColor3;
        private AlraLio.UI.TigerStudio.ColorSwatch _processColor2;
        private AlraLio.UI.TigerStudio.ColorSwatch _processColor4;
    }
}
