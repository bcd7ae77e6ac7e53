/*
 * Hosts target-tolerance content either as tabs in a tab control or as one panel in a plain
 * container, and shows only one of the two at a time. Hosted panels that implement IReloadable are
 * collected so callers can fetch them through GetReloadableTabs. A side column holds two buttons:
 * Modify forwards its click as eModifyFired, and Import asks for an .ini file, loads it as custom
 * G7 tolerances and raises eImportG7TolerancesFired. The constructor sets fixed bounds after the
 * resource-driven designer setup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI;
using AlraLio.UI.Dialogs;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.UI.TigerStudio.TabbedControl;

namespace ATSIICore.UI.TargetDetailPanels
{
	public delegate void ModifyFiredDelegate();

	public delegate void ImportG7TolerancesDelegate();

	public class PnlTarTolData : ScalablePanel, ITabbedControl
	{
		private ScalableLabel m_lbModify;
		private BtnModify _btnModify;
		private ScalableTabControl _tabbedPanel;
		private ScalablePanel _pnlTarTolData;
		private ScalablePnl m_pnl;
		private ScalableLabel m_lbImportG7Tolerances;
		private BtnModify _btnImportG7Tolerances;

		public event ModifyFiredDelegate eModifyFired;
		public event ImportG7TolerancesDelegate eImportG7TolerancesFired;

		/// <summary>
		/// Filled by AddTabPage and AddSinglePanel and emptied by AddSinglePanel and RemoveAllTabs;
		/// panels without IReloadable are shown but never tracked here.
		/// </summary>
		private readonly IList<IReloadable> _tarTolPanels = new List<IReloadable>();

		#region Component designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlTarTolData));
			this.m_pnl = new AlraLio.UI.Scalable.Control.ScalablePnl();
			this._btnModify = new AlraLio.UI.TigerStudio.Buttons.BtnModify();
			this.m_lbModify = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this._tabbedPanel = new AlraLio.UI.TigerStudio.TabbedControl.ScalableTabControl();
			this._pnlTarTolData = new AlraLio.UI.Scalable.Control.ScalablePanel();
			this._btnImportG7Tolerances = new AlraLio.UI.TigerStudio.Buttons.BtnModify();
			this.m_lbImportG7Tolerances = new AlraLio.UI.Scalable.Control.ScalableLabel();
			this.m_pnl.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_pnl
			// 
			resources.ApplyResources(this.m_pnl, "m_pnl");
			this.m_pnl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_pnl.Controls.Add(this.m_lbImportG7Tolerances);
			this.m_pnl.Controls.Add(this._btnImportG7Tolerances);
			this.m_pnl.Controls.Add(this._btnModify);
			this.m_pnl.Controls.Add(this.m_lbModify);
			this.m_pnl.Name = "m_pnl";
			// 
			// _btnModify
			// 
			resources.ApplyResources(this._btnModify, "_btnModify");
			this._btnModify.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this._btnModify.Icon = null;
			this._btnModify.IconLocation = new System.Drawing.Point(0, 0);
			this._btnModify.IconSize = new System.Drawing.Size(0, 0);
			this._btnModify.InActive = false;
			this._btnModify.Name = "_btnModify";
			this._btnModify.Selected = false;
			this._btnModify.TextVerticalCentered = true;
			this._btnModify.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this._btnModify.AlraLioFontSize = ((AlraLio.UI.EFontSize)(1));
			this._btnModify.AlraLioFontStyle = ((AlraLio.UI.EFontStyle)(0));
			this._btnModify.AlraLioFontType = ((AlraLio.UI.EFontType)(0));
			this._btnModify.Click += new System.EventHandler(this.ModifyClicked);
			// 
			// m_lbModify
			// 
			resources.ApplyResources(this.m_lbModify, "m_lbModify");
			this.m_lbModify.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lbModify.BorderColor = System.Drawing.Color.Red;
			this.m_lbModify.CausesValidation = false;
			this.m_lbModify.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this.m_lbModify.Name = "m_lbModify";
			this.m_lbModify.PaintBorder = false;
			this.m_lbModify.AlraLioFontSize = ((AlraLio.UI.EFontSize)(4));
			this.m_lbModify.AlraLioFontStyle = ((AlraLio.UI.EFontStyle)(2));
			this.m_lbModify.AlraLioFontType = ((AlraLio.UI.EFontType)(0));
			// 
			// _tabbedPanel
			// 
			this._tabbedPanel.ActiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			resources.ApplyResources(this._tabbedPanel, "_tabbedPanel");
			this._tabbedPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
			this._tabbedPanel.BackGroundImageSelected = null;
			this._tabbedPanel.BackGroundImageUnSelected = null;
			this._tabbedPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this._tabbedPanel.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
			this._tabbedPanel.Name = "_tabbedPanel";
			this._tabbedPanel.NumberTabPages = 0;
			this._tabbedPanel.Selected = false;
			this._tabbedPanel.SelectedTabIndex = 0;
			// 
			// _pnlTarTolData
			// 
			resources.ApplyResources(this._pnlTarTolData, "_pnlTarTolData");
			this._pnlTarTolData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
			this._pnlTarTolData.BackGroundImageSelected = null;
			this._pnlTarTolData.BackGroundImageUnSelected = null;
			this._pnlTarTolData.Name = "_pnlTarTolData";
			this._pnlTarTolData.Selected = false;
			// 
			// _btnImportG7Tolerances
			// 
			resources.ApplyResources(this._btnImportG7Tolerances, "_btnImportG7Tolerances");
			this._btnImportG7Tolerances.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this._btnImportG7Tolerances.Icon = null;
			this._btnImportG7Tolerances.IconLocation = new System.Drawing.Point(0, 0);
			this._btnImportG7Tolerances.IconSize = new System.Drawing.Size(0, 0);
			this._btnImportG7Tolerances.InActive = false;
			this._btnImportG7Tolerances.Name = "_btnImportG7Tolerances";
			this._btnImportG7Tolerances.Selected = false;
			this._btnImportG7Tolerances.TextVerticalCentered = true;
			this._btnImportG7Tolerances.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this._btnImportG7Tolerances.AlraLioFontSize = ((AlraLio.UI.EFontSize)(1));
			this._btnImportG7Tolerances.AlraLioFontStyle = ((AlraLio.UI.EFontStyle)(0));
			this._btnImportG7Tolerances.AlraLioFontType = ((AlraLio.UI.EFontType)(0));
			this._btnImportG7Tolerances.Click += new System.EventHandler(this._btnImportG7Tolerances_Click);
			// 
			// m_lbImportG7Tolerances
			// 
			resources.ApplyResources(this.m_lbImportG7Tolerances, "m_lbImportG7Tolerances");
			this.m_lbImportG7Tolerances.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lbImportG7Tolerances.BorderColor = System.Drawing.Color.Red;
			this.m_lbImportG7Tolerances.CausesValidation = false;
			this.m_lbImportG7Tolerances.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
			this.m_lbImportG7Tolerances.Name = "m_lbImportG7Tolerances";
			this.m_lbImportG7Tolerances.PaintBorder = false;
			this.m_lbImportG7Tolerances.AlraLioFontSize = ((AlraLio.UI.EFontSize)(4));
			this.m_lbImportG7Tolerances.AlraLioFontStyle = ((AlraLio.UI.EFontStyle)(2));
			this.m_lbImportG7Tolerances.AlraLioFontType = ((AlraLio.UI.EFontType)(0));
			// 
			// PnlTarTolData
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
			this.Controls.Add(this.m_pnl);
			this.Controls.Add(this._pnlTarTolData);
			this.Controls.Add(this._tabbedPanel);
			this.Name = "PnlTarTolData";
			resources.ApplyResources(this, "$this");
			this.m_pnl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public PnlTarTolData()
		{
			InitializeComponent();
			// Must run after InitializeComponent so these fixed bounds replace the ones applied
			// from resources.
			FixLayoutOfForeignResources();
		}

		/// <summary>
		/// The side column starts at x=1040 and is 144 wide, so it ends at 1184, the panel's right
		/// edge; content starts at y=30, and 30+360 gives the total height of 390.
		/// </summary>
		private void FixLayoutOfForeignResources()
		{
			Size = new System.Drawing.Size(1184, 390);
			_tabbedPanel.Location = new System.Drawing.Point(0, 0);
			_tabbedPanel.Size = new System.Drawing.Size(1184, 390);
			_pnlTarTolData.Location = new System.Drawing.Point(0, 30);
			_pnlTarTolData.Size = new System.Drawing.Size(1184, 360);
			m_pnl.Location = new System.Drawing.Point(1040, 30);
			m_pnl.Size = new System.Drawing.Size(144, 360);
			_btnModify.Location = new System.Drawing.Point(50, 58);
			_btnModify.Size = new System.Drawing.Size(44, 44);
			m_lbModify.Location = new System.Drawing.Point(8, 105);
			m_lbModify.Size = new System.Drawing.Size(128, 24);
		}

		public virtual IList<IReloadable> GetReloadableTabs()
		{
			return _tarTolPanels;
		}

		/// <summary>
		/// Existing tabs are kept and the first tab is reselected each time, so after adding A then
		/// B, A is shown; call RemoveAllTabs first to start a new set.
		/// </summary>
		public virtual void AddTabPage(ScalablePanel pnl, string strTabName)
		{
			SetTabbedPanelVisible(true);
			SetReloadable(pnl);

			_tabbedPanel.AddTabPage(strTabName, pnl);

			_tabbedPanel.SelectTabPage(0);
		}

		/// <summary>
		/// Replaces the previous single content, and the reloadable list then holds at most this
		/// panel.
		/// </summary>
		public virtual void AddSinglePanel(ScalablePanel pnl)
		{
			_tarTolPanels.Clear();
			SetReloadable(pnl);

			_pnlTarTolData.Controls.Clear();
			_pnlTarTolData.Controls.Add(pnl);

			pnl.Location = new Point(0, 0);

			SetTabbedPanelVisible(false);
		}

		private void SetReloadable(ScalablePanel pnl)
		{
			IReloadable sr = pnl as IReloadable;
			if (sr != null)
			{
				_tarTolPanels.Add(sr);
			}
		}

		/// <summary>
		/// The two hosts are exclusive: true shows the tab control and hides the single-panel
		/// container, false the reverse.
		/// </summary>
		private void SetTabbedPanelVisible(bool visible)
		{
			_pnlTarTolData.Visible = !visible;
			_tabbedPanel.Visible = visible;
		}

		/// <summary>
		/// Visibility of the two hosts is left as it was.
		/// </summary>
		public virtual void RemoveAllTabs()
		{
			_tarTolPanels.Clear();
			_tabbedPanel.ClearAllTabPages();
			_pnlTarTolData.Controls.Clear();
		}

		private void ModifyClicked(object sender, System.EventArgs e)
		{
			if (eModifyFired != null)
				eModifyFired();
		}

		/// <summary>
		/// The event fires only if loading the chosen file does not throw, and any exception is
		/// shown in an error box. Its handlers run before the finally block switches the tolerances
		/// back to the embedded ini file.
		/// </summary>
		private void _btnImportG7Tolerances_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "ini files (*.ini)|*.ini";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					string fileName = dialog.FileName;
					ATSIIAppsHelper.GetG7TolerancesIniFile().InitCustomIniFile(fileName);

					if (eImportG7TolerancesFired != null)
						eImportG7TolerancesFired();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "G7 Tolerances", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally 
				{	//Reload embedded G7 Ini file.
					ATSIIAppsHelper.GetG7TolerancesIniFile().SetUseCustomIniFile(false);
				}
			}
		}

		/// <summary>
		/// Explicit interface members that forward to the control's own layout suspension.
		/// </summary>
		void ITabbedControl.SuspendLayout()
		{
			this.SuspendLayout();
		}

		void ITabbedControl.ResumeLayout()
		{
			this.ResumeLayout();
		}
	}
}
