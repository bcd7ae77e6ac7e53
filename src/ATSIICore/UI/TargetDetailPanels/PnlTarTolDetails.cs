/*
 * Shows up to eight row pairs, each a target row beside a tolerance row, plus a header row for
 * each side. The constructor builds the designer controls, then puts the target rows and the
 * tolerance rows into two ordered lists, so one index reaches the matching row on each side.
 * Derived panels fill or clear rows by index through the protected helpers. Change notices from
 * each target row are passed on through eModifiedSelectedTarget. The L*a*b* and delta E helpers do
 * nothing once the density-only flag is set.
 */
using System;
using System.Collections;
using AlraLio.UI;
using AlraLio.UI.Scalable;
using AlraLio.UI.Scalable.Control;
using AlraLio.Utility;
using ATSIICore.TargetTolerance;

namespace ATSIICore.UI.TargetDetailPanels
{
	public class PnlTarTolDetails : ScalablePanel
	{
		/// <summary>
		/// Set only by the parameterized constructor; IsTargetEditable reads it on every call.
		/// </summary>
		private readonly ATSIICore.Targets.IEditableTargetDeterminer m_editableTargetDeterminer;
		protected PnlTargetDetailsAttributeData m_pnlTargetHeader;
		private PnlTargetDetailsAttributeData m_pnlTarget1;
		private PnlTargetDetailsAttributeData m_pnlTarget2;
		private PnlTargetDetailsAttributeData m_pnlTarget3;
		private PnlTargetDetailsAttributeData m_pnlTarget4;
		private PnlTargetDetailsAttributeData m_pnlTarget5;
		private PnlTargetDetailsAttributeData m_pnlTarget6;
		private PnlTargetDetailsAttributeData m_pnlTarget7;
		private PnlTargetDetailsAttributeData m_pnlTarget8;
		protected PnlToleranceDetailsAttributeData m_pnlTolerancesHeader;
		private PnlToleranceDetailsAttributeData m_pnlTolerance1;
		private PnlToleranceDetailsAttributeData m_pnlTolerance2;
		private PnlToleranceDetailsAttributeData m_pnlTolerance3;
		private PnlToleranceDetailsAttributeData m_pnlTolerance4;
		private PnlToleranceDetailsAttributeData m_pnlTolerance5;
		private PnlToleranceDetailsAttributeData m_pnlTolerance6;
		private PnlToleranceDetailsAttributeData m_pnlTolerance7;
		private PnlToleranceDetailsAttributeData m_pnlTolerance8;

		/// <summary>
		/// Holds m_pnlTarget1 to m_pnlTarget8 in order, so index 0 is the first data row and the
		/// header is excluded; m_pnlTolerances follows the same order.
		/// </summary>
		private ArrayList m_pnlTargets;
		private ScalablePnl m_pnlTargetsVertical;
		private ScalablePnl m_pnlTolVertical;
		private ScalablePnl m_pnlTargetsHorizontal;
		private ScalablePnl m_pnlTolsHorizontal;

		private ArrayList m_pnlTolerances;
		private ScalablePanel _pnlLeftHeading;
		private ScalablePanel _pnlRightHeading;

		/// <summary>
		/// False until SetDensityOnlyApplication sets it; when true, SetLABTarget and SetDeltaE
		/// change nothing.
		/// </summary>
		private bool m_bDensityOnlyApplication;

		/// <summary>
		/// Raised whenever any of the eight target rows raises its own eModifiedSelectedTarget.
		/// </summary>
		public event GenericEventHandler eModifiedSelectedTarget;



		/// <summary>
		/// Runs neither InitializeComponent nor the list setup, so the row fields and lists stay
		/// null on an instance built this way.
		/// </summary>
		public PnlTarTolDetails()
		{
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlTarTolDetails));
			this.m_pnlTargetsVertical = new AlraLio.UI.Scalable.Control.ScalablePnl();
			this.m_pnlTolVertical = new AlraLio.UI.Scalable.Control.ScalablePnl();
			this.m_pnlTargetsHorizontal = new AlraLio.UI.Scalable.Control.ScalablePnl();
			this.m_pnlTolsHorizontal = new AlraLio.UI.Scalable.Control.ScalablePnl();
			this._pnlLeftHeading = new AlraLio.UI.Scalable.Control.ScalablePanel();
			this._pnlRightHeading = new AlraLio.UI.Scalable.Control.ScalablePanel();
			this.m_pnlTolerance8 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeData();
			this.m_pnlTarget8 = new ATSIICore.UI.TargetDetailPanels.PnlTargetDetailsAttributeData();
			this.m_pnlTolerance7 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeData();
			this.m_pnlTolerance6 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeData();
			this.m_pnlTolerance4 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeData();
			this.m_pnlTolerance5 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeData();
			this.m_pnlTolerance3 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeData();
			this.m_pnlTolerance1 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeData();
			this.m_pnlTolerance2 = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeData();
			this.m_pnlTarget5 = new ATSIICore.UI.TargetDetailPanels.PnlTargetDetailsAttributeData();
			this.m_pnlTarget6 = new ATSIICore.UI.TargetDetailPanels.PnlTargetDetailsAttributeData();
			this.m_pnlTarget4 = new ATSIICore.UI.TargetDetailPanels.PnlTargetDetailsAttributeData();
			this.m_pnlTarget7 = new ATSIICore.UI.TargetDetailPanels.PnlTargetDetailsAttributeData();
			this.m_pnlTarget3 = new ATSIICore.UI.TargetDetailPanels.PnlTargetDetailsAttributeData();
			this.m_pnlTarget2 = new ATSIICore.UI.TargetDetailPanels.PnlTargetDetailsAttributeData();
			this.m_pnlTarget1 = new ATSIICore.UI.TargetDetailPanels.PnlTargetDetailsAttributeData();
			this.m_pnlTargetHeader = new ATSIICore.UI.TargetDetailPanels.PnlTargetDetailsAttributeData();
			this.m_pnlTolerancesHeader = new ATSIICore.UI.TargetDetailPanels.PnlToleranceDetailsAttributeData();
			this.SuspendLayout();
			// 
			// m_pnlTargetsVertical
			// 
			resources.ApplyResources(this.m_pnlTargetsVertical, "m_pnlTargetsVertical");
			this.m_pnlTargetsVertical.BackColor = System.Drawing.Color.White;
			this.m_pnlTargetsVertical.Name = "m_pnlTargetsVertical";
			// 
			// m_pnlTolVertical
			// 
			resources.ApplyResources(this.m_pnlTolVertical, "m_pnlTolVertical");
			this.m_pnlTolVertical.BackColor = System.Drawing.Color.White;
			this.m_pnlTolVertical.Name = "m_pnlTolVertical";
			// 
			// m_pnlTargetsHorizontal
			// 
			resources.ApplyResources(this.m_pnlTargetsHorizontal, "m_pnlTargetsHorizontal");
			this.m_pnlTargetsHorizontal.BackColor = System.Drawing.Color.White;
			this.m_pnlTargetsHorizontal.Name = "m_pnlTargetsHorizontal";
			// 
			// m_pnlTolsHorizontal
			// 
			resources.ApplyResources(this.m_pnlTolsHorizontal, "m_pnlTolsHorizontal");
			this.m_pnlTolsHorizontal.BackColor = System.Drawing.Color.White;
			this.m_pnlTolsHorizontal.ForeColor = System.Drawing.Color.White;
			this.m_pnlTolsHorizontal.Name = "m_pnlTolsHorizontal";
			// 
			// _pnlLeftHeading
			// 
			resources.ApplyResources(this._pnlLeftHeading, "_pnlLeftHeading");
			this._pnlLeftHeading.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this._pnlLeftHeading.BackGroundImageSelected = null;
			this._pnlLeftHeading.BackGroundImageUnSelected = null;
			this._pnlLeftHeading.Name = "_pnlLeftHeading";
			this._pnlLeftHeading.Selected = false;
			// 
			// _pnlRightHeading
			// 
			resources.ApplyResources(this._pnlRightHeading, "_pnlRightHeading");
			this._pnlRightHeading.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this._pnlRightHeading.BackGroundImageSelected = null;
			this._pnlRightHeading.BackGroundImageUnSelected = null;
			this._pnlRightHeading.Name = "_pnlRightHeading";
			this._pnlRightHeading.Selected = false;
			// 
			// m_pnlTolerance8
			// 
			resources.ApplyResources(this.m_pnlTolerance8, "m_pnlTolerance8");
			this.m_pnlTolerance8.AttributeName = "";
			this.m_pnlTolerance8.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTolerance8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.m_pnlTolerance8.BackGroundImageSelected = null;
			this.m_pnlTolerance8.BackGroundImageUnSelected = null;
			this.m_pnlTolerance8.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTolerance8.Name = "m_pnlTolerance8";
			this.m_pnlTolerance8.Selected = false;
			this.m_pnlTolerance8.Tol1 = "";
			this.m_pnlTolerance8.Tol2 = "";
			this.m_pnlTolerance8.Tol3 = "";
			this.m_pnlTolerance8.Tol4 = "";
			// 
			// m_pnlTarget8
			// 
			resources.ApplyResources(this.m_pnlTarget8, "m_pnlTarget8");
			this.m_pnlTarget8.AttributeName = "";
			this.m_pnlTarget8.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTarget8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.m_pnlTarget8.BackGroundImageSelected = null;
			this.m_pnlTarget8.BackGroundImageUnSelected = null;
			this.m_pnlTarget8.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTarget8.Name = "m_pnlTarget8";
			this.m_pnlTarget8.Selected = false;
			this.m_pnlTarget8.Target1 = "";
			this.m_pnlTarget8.Target2 = "";
			this.m_pnlTarget8.Target3 = "";
			this.m_pnlTarget8.Target4 = "";
			// 
			// m_pnlTolerance7
			// 
			resources.ApplyResources(this.m_pnlTolerance7, "m_pnlTolerance7");
			this.m_pnlTolerance7.AttributeName = "";
			this.m_pnlTolerance7.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTolerance7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this.m_pnlTolerance7.BackGroundImageSelected = null;
			this.m_pnlTolerance7.BackGroundImageUnSelected = null;
			this.m_pnlTolerance7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTolerance7.Name = "m_pnlTolerance7";
			this.m_pnlTolerance7.Selected = false;
			this.m_pnlTolerance7.Tol1 = "";
			this.m_pnlTolerance7.Tol2 = "";
			this.m_pnlTolerance7.Tol3 = "";
			this.m_pnlTolerance7.Tol4 = "";
			// 
			// m_pnlTolerance6
			// 
			resources.ApplyResources(this.m_pnlTolerance6, "m_pnlTolerance6");
			this.m_pnlTolerance6.AttributeName = "";
			this.m_pnlTolerance6.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTolerance6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.m_pnlTolerance6.BackGroundImageSelected = null;
			this.m_pnlTolerance6.BackGroundImageUnSelected = null;
			this.m_pnlTolerance6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTolerance6.Name = "m_pnlTolerance6";
			this.m_pnlTolerance6.Selected = false;
			this.m_pnlTolerance6.Tol1 = "";
			this.m_pnlTolerance6.Tol2 = "";
			this.m_pnlTolerance6.Tol3 = "";
			this.m_pnlTolerance6.Tol4 = "";
			// 
			// m_pnlTolerance4
			// 
			resources.ApplyResources(this.m_pnlTolerance4, "m_pnlTolerance4");
			this.m_pnlTolerance4.AttributeName = "";
			this.m_pnlTolerance4.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTolerance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.m_pnlTolerance4.BackGroundImageSelected = null;
			this.m_pnlTolerance4.BackGroundImageUnSelected = null;
			this.m_pnlTolerance4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTolerance4.Name = "m_pnlTolerance4";
			this.m_pnlTolerance4.Selected = false;
			this.m_pnlTolerance4.Tol1 = "";
			this.m_pnlTolerance4.Tol2 = "";
			this.m_pnlTolerance4.Tol3 = "";
			this.m_pnlTolerance4.Tol4 = "";
			// 
			// m_pnlTolerance5
			// 
			resources.ApplyResources(this.m_pnlTolerance5, "m_pnlTolerance5");
			this.m_pnlTolerance5.AttributeName = "";
			this.m_pnlTolerance5.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTolerance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this.m_pnlTolerance5.BackGroundImageSelected = null;
			this.m_pnlTolerance5.BackGroundImageUnSelected = null;
			this.m_pnlTolerance5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTolerance5.Name = "m_pnlTolerance5";
			this.m_pnlTolerance5.Selected = false;
			this.m_pnlTolerance5.Tol1 = "";
			this.m_pnlTolerance5.Tol2 = "";
			this.m_pnlTolerance5.Tol3 = "";
			this.m_pnlTolerance5.Tol4 = "";
			// 
			// m_pnlTolerance3
			// 
			resources.ApplyResources(this.m_pnlTolerance3, "m_pnlTolerance3");
			this.m_pnlTolerance3.AttributeName = "";
			this.m_pnlTolerance3.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTolerance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this.m_pnlTolerance3.BackGroundImageSelected = null;
			this.m_pnlTolerance3.BackGroundImageUnSelected = null;
			this.m_pnlTolerance3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTolerance3.Name = "m_pnlTolerance3";
			this.m_pnlTolerance3.Selected = false;
			this.m_pnlTolerance3.Tol1 = "";
			this.m_pnlTolerance3.Tol2 = "";
			this.m_pnlTolerance3.Tol3 = "";
			this.m_pnlTolerance3.Tol4 = "";
			// 
			// m_pnlTolerance1
			// 
			resources.ApplyResources(this.m_pnlTolerance1, "m_pnlTolerance1");
			this.m_pnlTolerance1.AttributeName = "";
			this.m_pnlTolerance1.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTolerance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this.m_pnlTolerance1.BackGroundImageSelected = null;
			this.m_pnlTolerance1.BackGroundImageUnSelected = null;
			this.m_pnlTolerance1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTolerance1.Name = "m_pnlTolerance1";
			this.m_pnlTolerance1.Selected = false;
			this.m_pnlTolerance1.Tol1 = "";
			this.m_pnlTolerance1.Tol2 = "";
			this.m_pnlTolerance1.Tol3 = "";
			this.m_pnlTolerance1.Tol4 = "";
			// 
			// m_pnlTolerance2
			// 
			resources.ApplyResources(this.m_pnlTolerance2, "m_pnlTolerance2");
			this.m_pnlTolerance2.AttributeName = "";
			this.m_pnlTolerance2.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTolerance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.m_pnlTolerance2.BackGroundImageSelected = null;
			this.m_pnlTolerance2.BackGroundImageUnSelected = null;
			this.m_pnlTolerance2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTolerance2.Name = "m_pnlTolerance2";
			this.m_pnlTolerance2.Selected = false;
			this.m_pnlTolerance2.Tol1 = "";
			this.m_pnlTolerance2.Tol2 = "";
			this.m_pnlTolerance2.Tol3 = "";
			this.m_pnlTolerance2.Tol4 = "";
			// 
			// m_pnlTarget5
			// 
			resources.ApplyResources(this.m_pnlTarget5, "m_pnlTarget5");
			this.m_pnlTarget5.AttributeName = "";
			this.m_pnlTarget5.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTarget5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this.m_pnlTarget5.BackGroundImageSelected = null;
			this.m_pnlTarget5.BackGroundImageUnSelected = null;
			this.m_pnlTarget5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTarget5.Name = "m_pnlTarget5";
			this.m_pnlTarget5.Selected = false;
			this.m_pnlTarget5.Target1 = "";
			this.m_pnlTarget5.Target2 = "";
			this.m_pnlTarget5.Target3 = "";
			this.m_pnlTarget5.Target4 = "";
			// 
			// m_pnlTarget6
			// 
			resources.ApplyResources(this.m_pnlTarget6, "m_pnlTarget6");
			this.m_pnlTarget6.AttributeName = "";
			this.m_pnlTarget6.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTarget6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.m_pnlTarget6.BackGroundImageSelected = null;
			this.m_pnlTarget6.BackGroundImageUnSelected = null;
			this.m_pnlTarget6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTarget6.Name = "m_pnlTarget6";
			this.m_pnlTarget6.Selected = false;
			this.m_pnlTarget6.Target1 = "";
			this.m_pnlTarget6.Target2 = "";
			this.m_pnlTarget6.Target3 = "";
			this.m_pnlTarget6.Target4 = "";
			// 
			// m_pnlTarget4
			// 
			resources.ApplyResources(this.m_pnlTarget4, "m_pnlTarget4");
			this.m_pnlTarget4.AttributeName = "";
			this.m_pnlTarget4.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTarget4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.m_pnlTarget4.BackGroundImageSelected = null;
			this.m_pnlTarget4.BackGroundImageUnSelected = null;
			this.m_pnlTarget4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTarget4.Name = "m_pnlTarget4";
			this.m_pnlTarget4.Selected = false;
			this.m_pnlTarget4.Target1 = "";
			this.m_pnlTarget4.Target2 = "";
			this.m_pnlTarget4.Target3 = "";
			this.m_pnlTarget4.Target4 = "";
			// 
			// m_pnlTarget7
			// 
			resources.ApplyResources(this.m_pnlTarget7, "m_pnlTarget7");
			this.m_pnlTarget7.AttributeName = "";
			this.m_pnlTarget7.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTarget7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this.m_pnlTarget7.BackGroundImageSelected = null;
			this.m_pnlTarget7.BackGroundImageUnSelected = null;
			this.m_pnlTarget7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTarget7.Name = "m_pnlTarget7";
			this.m_pnlTarget7.Selected = false;
			this.m_pnlTarget7.Target1 = "";
			this.m_pnlTarget7.Target2 = "";
			this.m_pnlTarget7.Target3 = "";
			this.m_pnlTarget7.Target4 = "";
			// 
			// m_pnlTarget3
			// 
			resources.ApplyResources(this.m_pnlTarget3, "m_pnlTarget3");
			this.m_pnlTarget3.AttributeName = "";
			this.m_pnlTarget3.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTarget3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this.m_pnlTarget3.BackGroundImageSelected = null;
			this.m_pnlTarget3.BackGroundImageUnSelected = null;
			this.m_pnlTarget3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTarget3.Name = "m_pnlTarget3";
			this.m_pnlTarget3.Selected = false;
			this.m_pnlTarget3.Target1 = "";
			this.m_pnlTarget3.Target2 = "";
			this.m_pnlTarget3.Target3 = "";
			this.m_pnlTarget3.Target4 = "";
			// 
			// m_pnlTarget2
			// 
			resources.ApplyResources(this.m_pnlTarget2, "m_pnlTarget2");
			this.m_pnlTarget2.AttributeName = "";
			this.m_pnlTarget2.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTarget2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.m_pnlTarget2.BackGroundImageSelected = null;
			this.m_pnlTarget2.BackGroundImageUnSelected = null;
			this.m_pnlTarget2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTarget2.Name = "m_pnlTarget2";
			this.m_pnlTarget2.Selected = false;
			this.m_pnlTarget2.Target1 = "";
			this.m_pnlTarget2.Target2 = "";
			this.m_pnlTarget2.Target3 = "";
			this.m_pnlTarget2.Target4 = "";
			// 
			// m_pnlTarget1
			// 
			resources.ApplyResources(this.m_pnlTarget1, "m_pnlTarget1");
			this.m_pnlTarget1.AttributeName = "";
			this.m_pnlTarget1.AttributeNameFont = ((AlraLio.UI.EFontStyle)(2));
			this.m_pnlTarget1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this.m_pnlTarget1.BackGroundImageSelected = null;
			this.m_pnlTarget1.BackGroundImageUnSelected = null;
			this.m_pnlTarget1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTarget1.Name = "m_pnlTarget1";
			this.m_pnlTarget1.Selected = false;
			this.m_pnlTarget1.Target1 = "";
			this.m_pnlTarget1.Target2 = "";
			this.m_pnlTarget1.Target3 = "";
			this.m_pnlTarget1.Target4 = "";
			// 
			// m_pnlTargetHeader
			// 
			resources.ApplyResources(this.m_pnlTargetHeader, "m_pnlTargetHeader");
			this.m_pnlTargetHeader.AttributeName = "";
			this.m_pnlTargetHeader.AttributeNameFont = ((AlraLio.UI.EFontStyle)(0));
			this.m_pnlTargetHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.m_pnlTargetHeader.BackGroundImageSelected = null;
			this.m_pnlTargetHeader.BackGroundImageUnSelected = null;
			this.m_pnlTargetHeader.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTargetHeader.Name = "m_pnlTargetHeader";
			this.m_pnlTargetHeader.Selected = false;
			this.m_pnlTargetHeader.Target1 = "";
			this.m_pnlTargetHeader.Target2 = "";
			this.m_pnlTargetHeader.Target3 = "";
			this.m_pnlTargetHeader.Target4 = "";
			// 
			// m_pnlTolerancesHeader
			// 
			resources.ApplyResources(this.m_pnlTolerancesHeader, "m_pnlTolerancesHeader");
			this.m_pnlTolerancesHeader.AttributeName = "";
			this.m_pnlTolerancesHeader.AttributeNameFont = ((AlraLio.UI.EFontStyle)(0));
			this.m_pnlTolerancesHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.m_pnlTolerancesHeader.BackGroundImageSelected = null;
			this.m_pnlTolerancesHeader.BackGroundImageUnSelected = null;
			this.m_pnlTolerancesHeader.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(91)), ((System.Byte)(91)), ((System.Byte)(91)));
			this.m_pnlTolerancesHeader.Name = "m_pnlTolerancesHeader";
			this.m_pnlTolerancesHeader.Selected = false;
			this.m_pnlTolerancesHeader.Tol1 = "";
			this.m_pnlTolerancesHeader.Tol2 = "";
			this.m_pnlTolerancesHeader.Tol3 = "";
			this.m_pnlTolerancesHeader.Tol4 = "";
			// 
			// PnlTarTolDetails
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.m_pnlTolVertical);
			this.Controls.Add(this.m_pnlTargetsVertical);
			this.Controls.Add(this.m_pnlTolerance8);
			this.Controls.Add(this.m_pnlTarget8);
			this.Controls.Add(this._pnlRightHeading);
			this.Controls.Add(this._pnlLeftHeading);
			this.Controls.Add(this.m_pnlTolsHorizontal);
			this.Controls.Add(this.m_pnlTargetsHorizontal);
			this.Controls.Add(this.m_pnlTolerance7);
			this.Controls.Add(this.m_pnlTolerance6);
			this.Controls.Add(this.m_pnlTolerance4);
			this.Controls.Add(this.m_pnlTolerance5);
			this.Controls.Add(this.m_pnlTolerance3);
			this.Controls.Add(this.m_pnlTolerance1);
			this.Controls.Add(this.m_pnlTolerance2);
			this.Controls.Add(this.m_pnlTarget5);
			this.Controls.Add(this.m_pnlTarget6);
			this.Controls.Add(this.m_pnlTarget4);
			this.Controls.Add(this.m_pnlTarget7);
			this.Controls.Add(this.m_pnlTarget3);
			this.Controls.Add(this.m_pnlTarget2);
			this.Controls.Add(this.m_pnlTarget1);
			this.Controls.Add(this.m_pnlTargetHeader);
			this.Controls.Add(this.m_pnlTolerancesHeader);
			this.Name = "PnlTarTolDetails";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// InitializeComponent has to run before the lists are filled, because until then the row
		/// fields are null and null entries would be added.
		/// </summary>
		public PnlTarTolDetails(ATSIICore.Targets.IEditableTargetDeterminer editableTargetDeterminer)
		{
			m_editableTargetDeterminer = editableTargetDeterminer;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_pnlTargets = new ArrayList();
			m_pnlTolerances = new ArrayList();

			m_pnlTargets.Add(m_pnlTarget1);
			m_pnlTargets.Add(m_pnlTarget2);
			m_pnlTargets.Add(m_pnlTarget3);
			m_pnlTargets.Add(m_pnlTarget4);
			m_pnlTargets.Add(m_pnlTarget5);
			m_pnlTargets.Add(m_pnlTarget6);
			m_pnlTargets.Add(m_pnlTarget7);
			m_pnlTargets.Add(m_pnlTarget8);

			// Only target rows are subscribed; tolerance rows raise nothing through this panel.
			foreach (PnlTargetDetailsAttributeData objData in m_pnlTargets)
			{
				objData.eModifiedSelectedTarget+= new AlraLio.Utility.GenericEventHandler(OnModifiedSelectedTarget);
			}
		
			m_pnlTolerances.Add(m_pnlTolerance1);
			m_pnlTolerances.Add(m_pnlTolerance2);
			m_pnlTolerances.Add(m_pnlTolerance3);
			m_pnlTolerances.Add(m_pnlTolerance4);
			m_pnlTolerances.Add(m_pnlTolerance5);
			m_pnlTolerances.Add(m_pnlTolerance6);
			m_pnlTolerances.Add(m_pnlTolerance7);
			m_pnlTolerances.Add(m_pnlTolerance8);
		}

		/// <summary>
		/// True when the attribute type is in the editable list the determiner returns for that
		/// standard.
		/// </summary>
		protected bool IsTargetEditable(EAttributeType attributeType, ATSIICore.Targets.EStandardType standardType)
		{
			return m_editableTargetDeterminer.GetEditableTargets(standardType).Contains(attributeType);
		} 

		private void OnModifiedSelectedTarget()
		{
			GenericEventHandlerHelper.FireEvent(eModifiedSelectedTarget);
		}

		protected ArrayList PnlTargets
		{
			get
			{
				return m_pnlTargets;
			}
		}

		protected ArrayList PnlTolerances
		{
			get { return m_pnlTolerances; }
		}

		protected bool DensityOnlyApplication
		{
			get
			{
				return m_bDensityOnlyApplication;
			}
		}

		/// <summary>
		/// Same as the four-argument overload with editable set to true.
		/// </summary>
		protected void SetTarTolData(string strAttributeName,TarTolData ttd,int iIndex)
		{
			SetTarTolData(strAttributeName, ttd, iIndex, true);
		}

		/// <summary>
		/// iIndex must be 0 to 7, or the ArrayList indexer throws. Only the first tolerance slot
		/// gets the action and control tolerances.
		/// </summary>
		protected void SetTarTolData(string strAttributeName, TarTolData ttd, int iIndex, bool editable)
		{
			PnlTargetDetailsAttributeData pnlTarg = (PnlTargetDetailsAttributeData) this.PnlTargets[iIndex];
			PnlToleranceDetailsAttributeData pnlTol = (PnlToleranceDetailsAttributeData) this.PnlTolerances[iIndex];

			pnlTarg.AttributeName = strAttributeName;
			pnlTol.AttributeName = strAttributeName;
			pnlTarg.AttributeEditable = editable;
			pnlTarg.SetModifiableTarget1(ttd, editable);
			pnlTol.SetTol1(ttd.ActionTolerance,ttd.ControlTolerance);
		}

		/// <summary>
		/// Clears the target row and the tolerance row at the same index together.
		/// </summary>
		protected void ClearTarTolData(int iIndex)
		{
			PnlTargetDetailsAttributeData pnlTarg = (PnlTargetDetailsAttributeData) this.PnlTargets[iIndex];
			PnlToleranceDetailsAttributeData pnlTol = (PnlToleranceDetailsAttributeData) this.PnlTolerances[iIndex];

			pnlTarg.Clear();
			pnlTol.Clear();
		}

		/// <summary>
		/// Headings go on row iIndex and values on row iIndex+1. For example, iIndex 2 puts the L*,
		/// a* and b* headings in m_pnlTarget3 and the values in m_pnlTarget4, so iIndex can be at
		/// most 6. Each SetTarget call passes false.
		/// </summary>
		public void SetLABTarget(double lTarget,double aTarget,double bTarget,int iIndex)
		{
			if (!DensityOnlyApplication)
			{
				SetLabLabels(iIndex);
				PnlTargetDetailsAttributeData pnlTarget = GetTargetDataPanelForLab(iIndex);

				pnlTarget.SetTarget1(lTarget, false);
				pnlTarget.SetTarget2(aTarget, false);
				pnlTarget.SetTarget3(bTarget, false);
			}
		}

		private void SetLabLabels(int iIndex)
		{
			PnlTargetDetailsAttributeData pnlTarget = (PnlTargetDetailsAttributeData) PnlTargets[iIndex];
			pnlTarget.Target1 = ResourceBundleATSIICore.GetResourceBundle().GetString("L*");
			pnlTarget.Target2 = ResourceBundleATSIICore.GetResourceBundle().GetString("a*");
			pnlTarget.Target3 = ResourceBundleATSIICore.GetResourceBundle().GetString("b*");
		}

		/// <summary>
		/// Uses the row below iIndex and renames it with the "Color" resource string.
		/// </summary>
		private PnlTargetDetailsAttributeData GetTargetDataPanelForLab(int iIndex)
		{
			PnlTargetDetailsAttributeData pnlTarget = (PnlTargetDetailsAttributeData) PnlTargets[iIndex+1];
			pnlTarget.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("Color");

			return pnlTarget;
		}

		/// <summary>
		/// Overwrites the name and first tolerance slot of row iIndex, even one already filled by
		/// SetTarTolData.
		/// </summary>
		protected void SetDeltaE(TarTolData ttd,int iIndex)
		{
			if (!DensityOnlyApplication)
			{
				PnlToleranceDetailsAttributeData pnlTol = (PnlToleranceDetailsAttributeData) this.PnlTolerances[iIndex];
				pnlTol.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString("DE");
				pnlTol.SetTol1(ttd.ActionTolerance,ttd.ControlTolerance);
			}
		}

		/// <summary>
		/// Virtual, so derived panels can react to the flag; this base version only stores it.
		/// </summary>
		public virtual void SetDensityOnlyApplication(bool bDensityOnlyApplication)
		{
			m_bDensityOnlyApplication = bDensityOnlyApplication;
		}
	}
}
