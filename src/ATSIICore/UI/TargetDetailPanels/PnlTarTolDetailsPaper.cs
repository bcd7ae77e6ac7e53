/*
 * Shows the target and tolerances of a paper target. Initialize stores the target and two
 * measurement conditions, and Reload then writes paper density to row 0, brightness to row 1
 * unless the application is density-only, and the Lab target with its delta E to row 2. Density
 * uses the density condition; brightness, L, a, b and delta E use the color condition.
 */
using System;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using AlraLio.AUI.XtraLib.Controls.XtraPanel;
using AlraLio.ColorEnumerations;

namespace ATSIICore.UI.TargetDetailPanels
{
	/// <summary>
	/// PnlTarTolDetailsPaper displays the target and tolerance values for an paper target. Includes three columns:
	/// Density, Brightness, Lab/E
	/// </summary>
	public class PnlTarTolDetailsPaper : PnlTarTolDetails, IReloadable
	{
		#region Variables
		/// <summary>
		/// Set by Initialize; calling Reload before Initialize fails on the first dereference.
		/// </summary>
		TargetPaper m_target;
		DeviceMeasurementCondition _colorMeasCond;
		DeviceMeasurementCondition _densMeasCond;
		#endregion


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="editableTargetDeterminer"></param>
		public PnlTarTolDetailsPaper( IEditableTargetDeterminer editableTargetDeterminer )
			:
			base( editableTargetDeterminer )
		{
		}

		/// <summary>
		/// Once constructed, the presenter must be initialized.
		/// </summary>
		public virtual void Initialize( 
			TargetPaper target,
			DeviceMeasurementCondition colorMeasCond,
			DeviceMeasurementCondition densMeasCond )		
		{
			// Only the target is required; the measurement conditions are stored as given.
			if( target == null )
				throw new ArgumentNullException( "target" );

			m_target = target;

			_colorMeasCond = colorMeasCond;
			_densMeasCond = densMeasCond;
		}

		/// <summary>
		/// Reload the panel.
		/// </summary>
		public void Reload()
		{
			SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Density" ), m_target.GetPaperDensityTarTol(_densMeasCond), 0, IsTargetEditable( EAttributeType.ATTRIBUTE_DENSITY, m_target.TargetColor.StandardType ) );

			// In a density-only application this method does not write row 1.
			if( !DensityOnlyApplication )
			{
				SetTarTolData(ResourceBundleATSIICore.GetResourceBundle().GetString("Brightness"), m_target.GetPaperBrightnessTarTol(_colorMeasCond), 1, IsTargetEditable(EAttributeType.ATTRIBUTE_BRIGHTNESS, m_target.TargetColor.StandardType));
			}
			// Only the Target part of L, a and b is shown; row 2 also receives the delta E data.
			TarTolData tarTolL, tarTolA, tarTolB;
			tarTolL = m_target.GetPaperLTarTol(_colorMeasCond);
			tarTolA = m_target.GetPaperATarTol(_colorMeasCond);
			tarTolB = m_target.GetPaperBTarTol(_colorMeasCond);
			SetLABTarget( tarTolL.Target, tarTolA.Target, tarTolB.Target, 2 );

			SetDeltaE( m_target.GetPaperTarTolDeltaE(_colorMeasCond), 2 );
		}

	}
}
