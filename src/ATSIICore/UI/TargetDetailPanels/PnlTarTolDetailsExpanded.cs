/*
 * Shows a grid of solid and tint targets or tolerances for an ink target that has more than three
 * tint percentages. Seven row panels, gathered in m_pnlTarTols, hold density, TVI, print contrast,
 * hue error and grayness in rows 0 to 4, plus a LAB or delta E column in rows 5 and 6; a header
 * panel holds the column labels. Initialize stores the target and resets to the leading view.
 * Reload clears everything, relabels the rows and fills the columns from either the leading or the
 * trailing tints. Both scroll buttons flip the view through ToggleView, which then reloads.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using AlraLio;
using AlraLio.Localization;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.UI.TigerStudio.DataGrid;
using AlraLio.UI.TigerStudio.Factories;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.Utility;
using AlraLio.UI.File;
using AlraLio.XdsIII.XCD;
using AlraLio.XdsIII.XCD.Util;
using AlraLio.XdsIII.XCD.XML.Parameters;
using ATSIICore.Targets;
using AlraLio.XdsIII.XUP;
using AlraLio.XdsIII.XUP.XCD;
using AlraLio.XdsIII.XUP.XCD.Test;
using AlraLio.XdsIII.PLS.XUP.XML.Parameters;
using AlraLio.XdsIII.XCD.PLS.XUP.XML.Parameters;
using AlraLio.UI.Scalable.MDIWindow;
using AlraLio.XdsIII.XUP.XML;
using AlraLio.XdsIII.XUP.API;
using AlraLio.XdsIII.XML.XupCommonStruc;
using AlraLio.XdsIII.XML;
using AlraLio.XdsIII.XUP.XUPParameterTemplate.XML;
using AlraLio.XdsIII.XUP.XUPParameterTemplate.XML.XCD.Targets;
using AlraLio.XdsIII.XUP.Forms;
using AlraLio.XdsIII.XML.TargetsCommonStruc;
using AlraLio.XdsIII.XUP.XCD.XML.TestParameters;
using AlraLio.XdsIII.XCD.PLS;
using AlraLio.XdsIII.XUP.PLS;
using ATSIICore.Standards.G7;
using AlraLio.XdsIII.XUP.Forms.XCD;
using AlraLio.XdsIII.XUP.XCD.TestProperties;
using AlraLio.XdsIII.XML.Forms;
using AlraLio.XdsIII.XUP.Accessor;
using AlraLio.ColorEnumerations;
using BtnScrollLeft = AlraLio.UI.TigerStudio.Buttons.BtnScrollLeft;
using BtnScrollRight = AlraLio.UI.TigerStudio.Buttons.BtnScrollRight;

namespace ATSIICore.UI.TargetDetailPanels
{
	public class PnlTarTolDetailsExpanded : ScalablePanel, IReloadable
	{
		#region Member Variables

		/// <summary>
		/// Raised when any row panel reports a modified target, once the TargetMode setter has
		/// subscribed to those panels.
		/// </summary>
		public event GenericEventHandler eModifiedSelectedTarget;

		private PnlToleranceDetailsAttributeDataExpanded m_pnlTarTol1;
		private PnlToleranceDetailsAttributeDataExpanded m_pnlTarTol2;
		private PnlToleranceDetailsAttributeDataExpanded m_pnlTarTol3;
		private PnlToleranceDetailsAttributeDataExpanded m_pnlTarTol5;
		private PnlToleranceDetailsAttributeDataExpanded m_pnlTarTol6;
		private PnlToleranceDetailsAttributeDataExpanded m_pnlTarTol4;
		private PnlToleranceDetailsAttributeDataExpanded m_pnlTarTol7;
		private ScalablePnl m_pnlTarTolVertical;
		private ScalablePnl m_pnlTarTolHorizontal;
		private PnlToleranceDetailsAttributeDataExpanded m_pnlTarTolHeader;

		/// <summary>
		/// Row panels in index order 0 to 6, mapped from m_pnlTarTol1 to m_pnlTarTol7 by the
		/// constructor; every loop and indexer in Reload goes through this array.
		/// </summary>
		private PnlToleranceDetailsAttributeDataExpanded[] m_pnlTarTols;

		private TargetInk m_target;
		/// <summary>
		/// True shows the solid column and the last six tint percentages; false shows the seventh
		/// to twelfth tints counted from the end.
		/// </summary>
		private bool m_bLeadingTints;
		private bool m_bTargetMode;
		private IValidPrintContrast m_validPrintContrast;
		private ScalablePanel _pnlRightHeading;
		private BtnScrollLeft _btnBack;
		private BtnScrollRight _btnMore;
		private bool m_bIsDensityApplication;

		private DeviceMeasurementCondition _colorMeasCond;

		#endregion Member Variables

		#region Properties

		/// <summary>
		/// Setting it pushes the mode into every row panel, subscribes OnTargetModified to each of
		/// them and titles the header TARGETS or TOLERANCES; on the next Reload it also selects the
		/// LAB column or the delta E column.
		/// </summary>
		public bool TargetMode
		{
			get
			{
				return m_bTargetMode;
			}

			set
			{
				m_bTargetMode = value;

				foreach (PnlToleranceDetailsAttributeDataExpanded pnl in m_pnlTarTols)
				{
					pnl.SetTargetMode(m_bTargetMode);
					pnl.eModifiedSelectedTarget += OnTargetModified;
				}

				m_pnlTarTolHeader.AttributeNameFont = EFontStyle.Normal;
				if (m_bTargetMode)
				{
					m_pnlTarTolHeader.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("TARGETS");
				}
				else
				{
					m_pnlTarTolHeader.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("TOLERANCES");
				}
			}
		}

		#endregion Properties

		#region Constructor

		public PnlTarTolDetailsExpanded()
		{
			InitializeComponent();

			m_pnlTarTols = new PnlToleranceDetailsAttributeDataExpanded[7];
			m_pnlTarTols[0] = m_pnlTarTol1;
			m_pnlTarTols[1] = m_pnlTarTol2;
			m_pnlTarTols[2] = m_pnlTarTol3;
			m_pnlTarTols[3] = m_pnlTarTol4;
			m_pnlTarTols[4] = m_pnlTarTol5;
			m_pnlTarTols[5] = m_pnlTarTol6;
			m_pnlTarTols[6] = m_pnlTarTol7;
		}

		private void OnTargetModified()
		{
			GenericEventHandlerHelper.FireEvent( eModifiedSelectedTarget );
		}
		#endregion Constructor

		#region Methods

		/// <summary>
		/// Rejects a null target, a null validPrintContrast and any target with three or fewer
		/// tints. A new target always starts in the leading view. With six or fewer tints every
		/// tint fits in the leading view, so the scroll buttons are not toggled here.
		/// </summary>
		public virtual void Initialize( TargetInk target, IValidPrintContrast validPrintContrast, DeviceMeasurementCondition colorMeasCond )
		{
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			if (target.TintPercentages.Length <= 3)
			{
				throw new ArgumentException("Invalid TargetInk for this panel. Target Ink must have more than 3 tint percentages.");
			}

			if (validPrintContrast == null)
			{
				throw new ArgumentNullException("validPrintContrast");
			}

		    m_target = target;
			m_bLeadingTints = true;
			m_validPrintContrast = validPrintContrast;
		    _colorMeasCond = colorMeasCond;

			if (target.TintPercentages.Length > 6)
			{
				ToggleButtons();
			}
		}

		private void ToggleButtons()
		{
			if (m_bLeadingTints)
			{
				_btnMore.Visible = true;
				_btnBack.Visible = false;
			}
			else
			{
				_btnMore.Visible = false;
				_btnBack.Visible = true;
			}
		}

		/// <summary>
		/// Click handler for both scroll buttons: it flips the view, swaps which button is shown
		/// and redraws.
		/// </summary>
		private void ToggleView(object sender, EventArgs e)
		{
			m_bLeadingTints = !m_bLeadingTints;

			ToggleButtons();
			Reload();
		}

		/// <summary>
		/// Clears the names and values of all seven rows but only the values of the header, so its
		/// TARGETS or TOLERANCES label survives a reload.
		/// </summary>
		private void ClearAll()
		{
			for (int i = 0; i < m_pnlTarTols.Length; ++i)
			{
				m_pnlTarTols[i].ClearAttributeName();
				m_pnlTarTols[i].ClearTarTols();
			}
			m_pnlTarTolHeader.ClearTarTols();
		}

		/// <summary>
		/// Rows 5 and 6 are not named here: ReloadLeadingTints names them when they are needed, and
		/// in the trailing view they stay cleared.
		/// </summary>
		public void Reload()
		{
			ClearAll();

			m_pnlTarTols[0].AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("Density");
			m_pnlTarTols[1].AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("TVI");
			m_pnlTarTols[2].AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("Print Contrast");
			m_pnlTarTols[3].AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("Hue Error");
			m_pnlTarTols[4].AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("Grayness");

			if (m_bLeadingTints)
			{
				ReloadLeadingTints();
			}
			else
			{
				ReloadTrailingTints();
			}
		}

		public virtual void SetDensityOnlyApplication(bool bIsDensityApplication)
		{
			m_bIsDensityApplication = bIsDensityApplication;
		}

		private void ReloadLeadingTints()
		{
			#region LAB or DeltaE column

			// In target mode, row 5 carries the L*, a*, b* labels and row 6 the values of the
			// target colour under _colorMeasCond, both in TarTol1, TarTol3 and TarTol5, with the
			// values in the "N" numeric format.
			if (TargetMode)
			{
				m_pnlTarTols[5].TarTol1 = ResourceBundleATSIICore.GetResourceBundle().GetString("L*");
				m_pnlTarTols[5].TarTol3 = ResourceBundleATSIICore.GetResourceBundle().GetString("a*");
				m_pnlTarTols[5].TarTol5 = ResourceBundleATSIICore.GetResourceBundle().GetString("b*");

				AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD lab = m_target.TargetColor.ColorDataFor(_colorMeasCond).GetLab();

				m_pnlTarTols[6].TarTol1 = lab.L.ToString("N");
				m_pnlTarTols[6].TarTol3 = lab.a.ToString("N");
				m_pnlTarTols[6].TarTol5 = lab.b.ToString("N");

				m_pnlTarTols[6].AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("Color");
			}
			else
			{
				// In tolerance mode the delta E row appears only for a density-only application;
				// otherwise rows 5 and 6 stay empty.
				if (m_bIsDensityApplication)
				{
					m_pnlTarTols[5].AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("DE");
					m_pnlTarTols[5][0] = m_target.SolidDeltaETarTol[0];
				}
			}

			#endregion LAB or DeltaE column

			// Column 0 holds the solid, and only element 0 of each tar/tol result is displayed.
			m_pnlTarTolHeader.SetTarTolValue(0, ResourceBundleATSIICore.GetResourceBundle().GetString("Solid"));
			m_pnlTarTols[0][0] = m_target.SolidDensityTarTol[0];
			m_pnlTarTols[3][0] = m_target.SolidHueErrorTarTol[0];
			m_pnlTarTols[4][0] = m_target.SolidGraynessTarTol[0];

			// Reads tints from the end of TintPercentages backwards into columns 1 to 6 and skips
			// any that don't exist. For {10,20,30,40,50,60,70,80}, i = 1 gives index 7, so 80%
			// lands in column 1, and i = 6 gives index 2, so 30% lands in column 6.
			for (int i = 1; i < 7; ++i)
			{
				if (m_target.TintPercentages.Length >= i)
				{
					int tintPct = m_target.TintPercentages[m_target.TintPercentages.Length - i];
					m_pnlTarTolHeader.SetTarTolValue(i, tintPct + "%");
					m_pnlTarTols[0][i] = m_target.GetTintDensityTarTol(tintPct)[0];
					m_pnlTarTols[1][i] = m_target.GetTintDotGainTarTol(tintPct)[0];

					// Print contrast is filled only for tints the validator accepts; the others
					// stay blank after ClearAll.
					if (m_validPrintContrast.IsValidPrintContrast(tintPct))
					{
						m_pnlTarTols[2][i] = m_target.GetTintPrintContrastTarTol(tintPct)[0];
					}
				}
			}
		}

		private void ReloadTrailingTints()
		{
			// Continues the same backward walk with i from 7 to 12, shifted into columns 0 to 5,
			// so no solid column is shown. With the eight tints above, i = 7 puts 20% in column 0,
			// i = 8 puts 10% in column 1, and the rest are skipped.
			for (int i = 7; i < 13; ++i)
			{
				if (m_target.TintPercentages.Length >= i)
				{
					int tintPct = m_target.TintPercentages[m_target.TintPercentages.Length - i];
					m_pnlTarTolHeader.SetTarTolValue(i - 7, tintPct + "%");
					m_pnlTarTols[0][i - 7] = m_target.GetTintDensityTarTol(tintPct)[0];
					m_pnlTarTols[1][i - 7] = m_target.GetTintDotGainTarTol(tintPct)[0];

					if (m_validPrintContrast.IsValidPrintContrast(tintPct))
					{
						m_pnlTarTols[2][i - 7] = m_target.GetTintPrintContrastTarTol(tintPct)[0];
					}
				}
			}
		}

		#endregion Methods

		/// <summary>
		/// Builds the header, the seven row panels, three plain panels and the two scroll buttons.
		/// Layout and visibility come from the resources, and the Click events of both buttons go
		/// to ToggleView.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void InitializeComponent()
		{
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlTarTolDetailsExpanded));
		    this.m_pnlTarTolHorizontal = new AlraLio.UI.Scalable.Control.ScalablePnl();
		    this.m_pnlTarTolVertical = new AlraLio.UI.Scalable.Control.ScalablePnl();
		    this._pnlRightHeading = new AlraLio.UI.Scalable.Control.ScalablePanel();
		    this._btnBack = new AlraLio.UI.TigerStudio.Buttons.BtnScrollLeft();
		    this._btnMore = new AlraLio.UI.TigerStudio.Buttons.BtnScrollRight();
		    this.m_pnlTarTol5 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeDataExpanded();
		    this.m_pnlTarTol6 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeDataExpanded();
		    this.m_pnlTarTol4 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeDataExpanded();
		    this.m_pnlTarTol7 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeDataExpanded();
		    this.m_pnlTarTol3 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeDataExpanded();
		    this.m_pnlTarTol2 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeDataExpanded();
		    this.m_pnlTarTol1 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeDataExpanded();
		    this.m_pnlTarTolHeader = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeDataExpanded();
		    this.SuspendLayout();
		    // 
		    // m_pnlTarTolHorizontal
		    // 
		    resources.ApplyResources(this.m_pnlTarTolHorizontal, "m_pnlTarTolHorizontal");
		    this.m_pnlTarTolHorizontal.BackColor = System.Drawing.Color.White;
		    this.m_pnlTarTolHorizontal.Name = "m_pnlTarTolHorizontal";
		    // 
		    // m_pnlTarTolVertical
		    // 
		    this.m_pnlTarTolVertical.BackColor = System.Drawing.Color.White;
		    resources.ApplyResources(this.m_pnlTarTolVertical, "m_pnlTarTolVertical");
		    this.m_pnlTarTolVertical.Name = "m_pnlTarTolVertical";
		    // 
		    // _pnlRightHeading
		    // 
		    resources.ApplyResources(this._pnlRightHeading, "_pnlRightHeading");
		    this._pnlRightHeading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		    this._pnlRightHeading.BackGroundImageSelected = null;
		    this._pnlRightHeading.BackGroundImageUnSelected = null;
		    this._pnlRightHeading.Name = "_pnlRightHeading";
		    this._pnlRightHeading.Selected = false;
		    // 
		    // _btnBack
		    // 
		    resources.ApplyResources(this._btnBack, "_btnBack");
		    this._btnBack.BackColor = System.Drawing.Color.Transparent;
		    this._btnBack.Icon = null;
		    this._btnBack.IconLocation = new System.Drawing.Point(0, 0);
		    this._btnBack.IconSize = new System.Drawing.Size(0, 0);
		    this._btnBack.InActive = false;
		    this._btnBack.Name = "_btnBack";
		    this._btnBack.Selected = false;
		    this._btnBack.TextVerticalCentered = true;
		    this._btnBack.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
		    this._btnBack.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
		    this._btnBack.AlraLioFontStyle = AlraLio.UI.EFontStyle.Normal;
		    this._btnBack.AlraLioFontType = AlraLio.UI.EFontType.ARIAL_UNI_MS;
		    this._btnBack.Click += new System.EventHandler(this.ToggleView);
		    // 
		    // _btnMore
		    // 
		    resources.ApplyResources(this._btnMore, "_btnMore");
		    this._btnMore.BackColor = System.Drawing.Color.Transparent;
		    this._btnMore.Icon = null;
		    this._btnMore.IconLocation = new System.Drawing.Point(0, 0);
		    this._btnMore.IconSize = new System.Drawing.Size(0, 0);
		    this._btnMore.InActive = false;
		    this._btnMore.Name = "_btnMore";
		    this._btnMore.Selected = false;
		    this._btnMore.TextVerticalCentered = true;
		    this._btnMore.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
		    this._btnMore.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
		    this._btnMore.AlraLioFontStyle = AlraLio.UI.EFontStyle.Normal;
		    this._btnMore.AlraLioFontType = AlraLio.UI.EFontType.ARIAL_UNI_MS;
		    this._btnMore.Click += new System.EventHandler(this.ToggleView);
		    // 
		    // m_pnlTarTol5
		    // 
		    resources.ApplyResources(this.m_pnlTarTol5, "m_pnlTarTol5");
		    this.m_pnlTarTol5.AttributeName = "";
		    this.m_pnlTarTol5.AttributeNameFont = AlraLio.UI.EFontStyle.Bold;
		    this.m_pnlTarTol5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		    this.m_pnlTarTol5.BackGroundImageSelected = null;
		    this.m_pnlTarTol5.BackGroundImageUnSelected = null;
		    this.m_pnlTarTol5.ForeColor = System.Drawing.Color.Black;
		    this.m_pnlTarTol5.Name = "m_pnlTarTol5";
		    this.m_pnlTarTol5.Selected = false;
		    this.m_pnlTarTol5.TarTol1 = "";
		    this.m_pnlTarTol5.TarTol2 = "";
		    this.m_pnlTarTol5.TarTol3 = "";
		    this.m_pnlTarTol5.TarTol4 = "";
		    this.m_pnlTarTol5.TarTol5 = "";
		    this.m_pnlTarTol5.TarTol6 = "";
		    this.m_pnlTarTol5.TarTol7 = "";
		    // 
		    // m_pnlTarTol6
		    // 
		    resources.ApplyResources(this.m_pnlTarTol6, "m_pnlTarTol6");
		    this.m_pnlTarTol6.AttributeName = "";
		    this.m_pnlTarTol6.AttributeNameFont = AlraLio.UI.EFontStyle.Bold;
		    this.m_pnlTarTol6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
		    this.m_pnlTarTol6.BackGroundImageSelected = null;
		    this.m_pnlTarTol6.BackGroundImageUnSelected = null;
		    this.m_pnlTarTol6.ForeColor = System.Drawing.Color.Black;
		    this.m_pnlTarTol6.Name = "m_pnlTarTol6";
		    this.m_pnlTarTol6.Selected = false;
		    this.m_pnlTarTol6.TarTol1 = "";
		    this.m_pnlTarTol6.TarTol2 = "";
		    this.m_pnlTarTol6.TarTol3 = "";
		    this.m_pnlTarTol6.TarTol4 = "";
		    this.m_pnlTarTol6.TarTol5 = "";
		    this.m_pnlTarTol6.TarTol6 = "";
		    this.m_pnlTarTol6.TarTol7 = "";
		    // 
		    // m_pnlTarTol4
		    // 
		    resources.ApplyResources(this.m_pnlTarTol4, "m_pnlTarTol4");
		    this.m_pnlTarTol4.AttributeName = "";
		    this.m_pnlTarTol4.AttributeNameFont = AlraLio.UI.EFontStyle.Bold;
		    this.m_pnlTarTol4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
		    this.m_pnlTarTol4.BackGroundImageSelected = null;
		    this.m_pnlTarTol4.BackGroundImageUnSelected = null;
		    this.m_pnlTarTol4.ForeColor = System.Drawing.Color.Black;
		    this.m_pnlTarTol4.Name = "m_pnlTarTol4";
		    this.m_pnlTarTol4.Selected = false;
		    this.m_pnlTarTol4.TarTol1 = "";
		    this.m_pnlTarTol4.TarTol2 = "";
		    this.m_pnlTarTol4.TarTol3 = "";
		    this.m_pnlTarTol4.TarTol4 = "";
		    this.m_pnlTarTol4.TarTol5 = "";
		    this.m_pnlTarTol4.TarTol6 = "";
		    this.m_pnlTarTol4.TarTol7 = "";
		    // 
		    // m_pnlTarTol7
		    // 
		    resources.ApplyResources(this.m_pnlTarTol7, "m_pnlTarTol7");
		    this.m_pnlTarTol7.AttributeName = "";
		    this.m_pnlTarTol7.AttributeNameFont = AlraLio.UI.EFontStyle.Bold;
		    this.m_pnlTarTol7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		    this.m_pnlTarTol7.BackGroundImageSelected = null;
		    this.m_pnlTarTol7.BackGroundImageUnSelected = null;
		    this.m_pnlTarTol7.ForeColor = System.Drawing.Color.Black;
		    this.m_pnlTarTol7.Name = "m_pnlTarTol7";
		    this.m_pnlTarTol7.Selected = false;
		    this.m_pnlTarTol7.TarTol1 = "";
		    this.m_pnlTarTol7.TarTol2 = "";
		    this.m_pnlTarTol7.TarTol3 = "";
		    this.m_pnlTarTol7.TarTol4 = "";
		    this.m_pnlTarTol7.TarTol5 = "";
		    this.m_pnlTarTol7.TarTol6 = "";
		    this.m_pnlTarTol7.TarTol7 = "";
		    // 
		    // m_pnlTarTol3
		    // 
		    resources.ApplyResources(this.m_pnlTarTol3, "m_pnlTarTol3");
		    this.m_pnlTarTol3.AttributeName = "";
		    this.m_pnlTarTol3.AttributeNameFont = AlraLio.UI.EFontStyle.Bold;
		    this.m_pnlTarTol3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		    this.m_pnlTarTol3.BackGroundImageSelected = null;
		    this.m_pnlTarTol3.BackGroundImageUnSelected = null;
		    this.m_pnlTarTol3.ForeColor = System.Drawing.Color.Black;
		    this.m_pnlTarTol3.Name = "m_pnlTarTol3";
		    this.m_pnlTarTol3.Selected = false;
		    this.m_pnlTarTol3.TarTol1 = "";
		    this.m_pnlTarTol3.TarTol2 = "";
		    this.m_pnlTarTol3.TarTol3 = "";
		    this.m_pnlTarTol3.TarTol4 = "";
		    this.m_pnlTarTol3.TarTol5 = "";
		    this.m_pnlTarTol3.TarTol6 = "";
		    this.m_pnlTarTol3.TarTol7 = "";
		    // 
		    // m_pnlTarTol2
		    // 
		    resources.ApplyResources(this.m_pnlTarTol2, "m_pnlTarTol2");
		    this.m_pnlTarTol2.AttributeName = "";
		    this.m_pnlTarTol2.AttributeNameFont = AlraLio.UI.EFontStyle.Bold;
		    this.m_pnlTarTol2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
		    this.m_pnlTarTol2.BackGroundImageSelected = null;
		    this.m_pnlTarTol2.BackGroundImageUnSelected = null;
		    this.m_pnlTarTol2.ForeColor = System.Drawing.Color.Black;
		    this.m_pnlTarTol2.Name = "m_pnlTarTol2";
		    this.m_pnlTarTol2.Selected = false;
		    this.m_pnlTarTol2.TarTol1 = "";
		    this.m_pnlTarTol2.TarTol2 = "";
		    this.m_pnlTarTol2.TarTol3 = "";
		    this.m_pnlTarTol2.TarTol4 = "";
		    this.m_pnlTarTol2.TarTol5 = "";
		    this.m_pnlTarTol2.TarTol6 = "";
		    this.m_pnlTarTol2.TarTol7 = "";
		    // 
		    // m_pnlTarTol1
		    // 
		    resources.ApplyResources(this.m_pnlTarTol1, "m_pnlTarTol1");
		    this.m_pnlTarTol1.AttributeName = "";
		    this.m_pnlTarTol1.AttributeNameFont = AlraLio.UI.EFontStyle.Bold;
		    this.m_pnlTarTol1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
		    this.m_pnlTarTol1.BackGroundImageSelected = null;
		    this.m_pnlTarTol1.BackGroundImageUnSelected = null;
		    this.m_pnlTarTol1.ForeColor = System.Drawing.Color.Black;
		    this.m_pnlTarTol1.Name = "m_pnlTarTol1";
		    this.m_pnlTarTol1.Selected = false;
		    this.m_pnlTarTol1.TarTol1 = "";
		    this.m_pnlTarTol1.TarTol2 = "";
		    this.m_pnlTarTol1.TarTol3 = "";
		    this.m_pnlTarTol1.TarTol4 = "";
		    this.m_pnlTarTol1.TarTol5 = "";
		    this.m_pnlTarTol1.TarTol6 = "";
		    this.m_pnlTarTol1.TarTol7 = "";
		    // 
		    // m_pnlTarTolHeader
		    // 
		    resources.ApplyResources(this.m_pnlTarTolHeader, "m_pnlTarTolHeader");
		    this.m_pnlTarTolHeader.AttributeName = "";
		    this.m_pnlTarTolHeader.AttributeNameFont = AlraLio.UI.EFontStyle.Normal;
		    this.m_pnlTarTolHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
		    this.m_pnlTarTolHeader.BackGroundImageSelected = null;
		    this.m_pnlTarTolHeader.BackGroundImageUnSelected = null;
		    this.m_pnlTarTolHeader.ForeColor = System.Drawing.Color.Black;
		    this.m_pnlTarTolHeader.Name = "m_pnlTarTolHeader";
		    this.m_pnlTarTolHeader.Selected = false;
		    this.m_pnlTarTolHeader.TarTol1 = "";
		    this.m_pnlTarTolHeader.TarTol2 = "";
		    this.m_pnlTarTolHeader.TarTol3 = "";
		    this.m_pnlTarTolHeader.TarTol4 = "";
		    this.m_pnlTarTolHeader.TarTol5 = "";
		    this.m_pnlTarTolHeader.TarTol6 = "";
		    this.m_pnlTarTolHeader.TarTol7 = "";
		    // 
		    // PnlTarTolDetailsExpanded
		    // 
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		    this.BackColor = System.Drawing.Color.White;
		    this.Controls.Add(this._btnBack);
		    this.Controls.Add(this._btnMore);
		    this.Controls.Add(this.m_pnlTarTolHorizontal);
		    this.Controls.Add(this.m_pnlTarTolVertical);
		    this.Controls.Add(this._pnlRightHeading);
		    this.Controls.Add(this.m_pnlTarTol5);
		    this.Controls.Add(this.m_pnlTarTol6);
		    this.Controls.Add(this.m_pnlTarTol4);
		    this.Controls.Add(this.m_pnlTarTol7);
		    this.Controls.Add(this.m_pnlTarTol3);
		    this.Controls.Add(this.m_pnlTarTol2);
		    this.Controls.Add(this.m_pnlTarTol1);
		    this.Controls.Add(this.m_pnlTarTolHeader);
		    this.Name = "PnlTarTolDetailsExpanded";
		    resources.ApplyResources(this, "$this");
		    this.ResumeLayout(false);

		}
	}
}
