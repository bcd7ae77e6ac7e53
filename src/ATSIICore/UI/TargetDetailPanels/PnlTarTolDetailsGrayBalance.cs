/*
 * Shows the targets and tolerances of a gray balance target in the slots of the base panel.
 * Initialize stores the target and the two measurement conditions. From the density condition,
 * Reload fills three density slots and a range slot; from the colour condition it fills LAB and
 * delta E. For a G7 gray balance it also fills a neutral density slot and a DEab tolerance. The
 * range and DEab entries are written straight into the base class's PnlTargets and PnlTolerances
 * panels instead of going through SetTarTolData.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using AlraLio;
using AlraLio.Localization;
using AlraLio.UI.TigerStudio;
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
using ATSIICore.Standards;
using AlraLio.ColorEnumerations;
using ATSIICore.Standards.G7;
using AlraLio.XdsIII.XUP.Accessor;
using AlraLio.XdsIII.XUP.XML;
using AlraLio.XdsIII.XML.XupCommonStruc;
using AlraLio.XdsIII.XML;
using AlraLio.XdsIII.XUP.XUPParameterTemplate.XML;
using AlraLio.XdsIII.XUP.XUPParameterTemplate.XML.XCD.Targets;
using AlraLio.XdsIII.XUP.Forms;
using AlraLio.XdsIII.XML.TargetsCommonStruc;
using AlraLio.XdsIII.XUP.XCD.XML.TestParameters;
using AlraLio.XdsIII.XUP.Forms.XCD;
using AlraLio.XdsIII.XUP.API;
using AlraLio.XdsIII.XML.Forms;
using AlraLio.XdsIII.XUP.PLS;
using AlraLio.XdsIII.XCD.PLS.PLSAddress;

namespace ATSIICore.UI.TargetDetailPanels
{
	public class PnlTarTolDetailsGrayBalance : PnlTarTolDetails, IReloadable
	{
		#region Member Variables

		/// <summary>
		/// Set only by Initialize; Reload dereferences it without a check, so Initialize must run
		/// first.
		/// </summary>
		private TargetGrayBalance m_target;
		private DeviceMeasurementCondition _colorMeasCond;
		private DeviceMeasurementCondition _densMeasCond;

		#endregion Member Variables

		#region Constructor

		public PnlTarTolDetailsGrayBalance( IEditableTargetDeterminer editableTargetDeterminer )
			: base( editableTargetDeterminer )
		{
		}

		#endregion Constructor

		#region Methods

		public virtual void Initialize( TargetGrayBalance target, DeviceMeasurementCondition colorMeasCond, DeviceMeasurementCondition densMeasCond )
		{
			if( target == null )
			{
				throw new ArgumentNullException( "target" );
			}

		    m_target = target;
		    _colorMeasCond = colorMeasCond;
		    _densMeasCond = densMeasCond;
		}

		public void Reload()
		{
			// Each density label is the localized Density string followed by a space and the
			// number, for example "Density 1" for slot 0.
			string suffix = ResourceBundleATSIICore.GetResourceBundle().GetString( "Density" );
			SetTarTolData( suffix + " 1", m_target.GetGrayBalanceDensity1TarTol( _densMeasCond ), 0, IsTargetEditable( EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1, m_target.TargetColor.StandardType ) );
			SetTarTolData( suffix + " 2", m_target.GetGrayBalanceDensity2TarTol( _densMeasCond ), 1, IsTargetEditable( EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2, m_target.TargetColor.StandardType ) );
			SetTarTolData( suffix + " 3", m_target.GetGrayBalanceDensity3TarTol( _densMeasCond ), 2, IsTargetEditable( EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3, m_target.TargetColor.StandardType ) );

			// Slot 3 is filled by hand; these casts throw InvalidCastException if the base panel
			// holds other panel types at index 3.
			PnlTargetDetailsAttributeData pnlTarGetAttributeData = (PnlTargetDetailsAttributeData)PnlTargets[3];
			PnlToleranceDetailsAttributeData pnlTolAttributeData = (PnlToleranceDetailsAttributeData)PnlTolerances[3];

			string range = ResourceBundleATSIICore.GetResourceBundle().GetString( "Range" );
			pnlTarGetAttributeData.AttributeName = range;
			pnlTolAttributeData.AttributeName = range;
			// Since it's displayed as a range, Control tolerance is displayed as Tol1. Action Tolerance isn't displayed.
			pnlTolAttributeData.Tol1 = m_target.GetGrayBalanceTarTol( _densMeasCond ).ControlTolerance.ToString( "N" );

			// Only the Target part of each L*, a*, b* result is passed on, and LAB and delta E
			// share slot 4.
			SetLABTarget( m_target.GetGrayBalanceLTarTol( _colorMeasCond ).Target, m_target.GetGrayBalanceATarTol( _colorMeasCond ).Target, m_target.GetGrayBalanceBTarTol( _colorMeasCond ).Target, 4 );
			SetDeltaE( m_target.GetGrayBalanceTarTolDeltaE( _colorMeasCond ), 4 );

			// For a G7 gray balance, slot 6 shows neutral density and is never editable. The
			// tolerance panel at index 5 is relabelled DEab and given the action and control
			// tolerances of the delta Eab tar/tol. Any other gray balance clears slot 6 instead.
			if( G7Utility.IsG7GrayBalance( m_target.TargetColor ) )
			{
				SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Neutral Density" ), m_target.GetGrayBalanceNeutralDensityTarTol( _densMeasCond ), 6, false );

				PnlToleranceDetailsAttributeData pnlNeutralDensityTol = (PnlToleranceDetailsAttributeData)PnlTolerances[5];
				pnlNeutralDensityTol.AttributeName = ResourceBundleATSIICore.GetResourceBundle().GetString( "DEab" );
				pnlNeutralDensityTol.SetTol1( m_target.GetGrayBalanceDeltaEABTarTol( _colorMeasCond ).ActionTolerance, m_target.GetGrayBalanceDeltaEABTarTol( _colorMeasCond ).ControlTolerance );
			}
			else
			{
				ClearTarTolData( 6 );
			}
		}

		#endregion Methods
	}
}
