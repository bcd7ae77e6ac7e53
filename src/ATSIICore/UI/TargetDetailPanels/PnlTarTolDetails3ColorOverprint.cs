/*
 * Shows the targets and tolerances of a three-colour overprint target in the slots of the base
 * panel. Initialize stores the target and two measurement conditions. Reload must come after it:
 * it reads density, hue error and grayness under the density condition, and L*, a*, b* and delta E
 * under the colour condition. Each density-side slot also gets an editable flag from the base
 * class's IsTargetEditable, which is asked about that attribute and the target's standard type.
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
	public class PnlTarTolDetails3ColorOverprint : PnlTarTolDetails, IReloadable
	{
		#region Member Variables

		/// <summary>
		/// Set only by Initialize; Reload dereferences it without a check, so calling Reload first
		/// throws a NullReferenceException.
		/// </summary>
		private Target3ColorOverprint m_target;
		/// <summary>
		/// The colour condition feeds the L*, a*, b* and delta E getters, and the density condition
		/// below feeds density, hue error and grayness; neither is null-checked here.
		/// </summary>
		private DeviceMeasurementCondition _colorMeasCond;
		private DeviceMeasurementCondition _densMeasCond;

		#endregion Member Variables

		#region Constructor

		public PnlTarTolDetails3ColorOverprint( IEditableTargetDeterminer editableTargetDeterminer )
			: base( editableTargetDeterminer )
		{
		}

		#endregion Constructor

		#region Methods

		public virtual void Initialize( Target3ColorOverprint target, DeviceMeasurementCondition colorMeasCond, DeviceMeasurementCondition densMeasCond )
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
			// The integer argument is the slot index: density fills slot 0, hue error slot 1 and
			// grayness slot 3, and slot 2 is not written by this method.
			SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Density" ), m_target.GetThreeColorOverprintDensityTarTol( _densMeasCond ), 0, IsTargetEditable( EAttributeType.ATTRIBUTE_DENSITY, m_target.TargetColor.StandardType ) );
			SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Hue Error" ), m_target.GetThreeColorOverprintHueErrorTarTol( _densMeasCond ), 1, IsTargetEditable( EAttributeType.ATTRIBUTE_HUE_ERROR, m_target.TargetColor.StandardType ) );
			SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Grayness" ), m_target.GetThreeColorOverprintGraynessTarTol( _densMeasCond ), 3, IsTargetEditable( EAttributeType.ATTRIBUTE_GRAYNESS, m_target.TargetColor.StandardType ) );

			// Only the Target part of each L*, a*, b* result is passed on, and both the LAB
			// targets and delta E go into slot 4.
			SetLABTarget( m_target.GetThreeColorOverprintLTarTol( _colorMeasCond ).Target, m_target.GetThreeColorOverprintATarTol( _colorMeasCond ).Target, m_target.GetThreeColorOverprintBTarTol( _colorMeasCond ).Target, 4 );
			SetDeltaE( m_target.GetThreeColorOverprintTarTolDeltaE( _colorMeasCond ), 4 );
		}

		#endregion Methods
	}
}
