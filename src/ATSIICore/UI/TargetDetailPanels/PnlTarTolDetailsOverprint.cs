using System;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using AlraLio.AUI.XtraLib.Controls.XtraPanel;

namespace ATSIICore.UI.TargetDetailPanels
{
	/// <summary>
	/// PnlTarTolDetailsOverprint displays the target and tolerance values for an overprint target. Includes 5 columns:
	/// Density, Hue Error, Trap, Grayness, Lab/E
	/// </summary>
	public class PnlTarTolDetailsOverprint : PnlTarTolDetails, IReloadable
	{
		#region Variables
		TargetOverprint m_target;
		#endregion


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="editableTargetDeterminer"></param>
		public PnlTarTolDetailsOverprint( IEditableTargetDeterminer editableTargetDeterminer )
			: 
			base( editableTargetDeterminer )
		{
		}

		/// <summary>
		/// Once constructed, the presenter must be initialized.
		/// </summary>
		public virtual void Initialize( TargetOverprint target )
		{
			// Reload reads m_target without a check, so a null target is rejected here.
			if( target == null )
				throw new ArgumentNullException( "target" );

			m_target = target;
		}

		/// <summary>
		/// Reload the panel.
		/// </summary>
		public void Reload()
		{
			// Only element 0 of each overprint array is shown, so each array must hold at least
			// one entry. Rows are 0 density, 1 hue error, 2 trap, 3 grayness.
			SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Density" ), m_target.OverprintDensityTarTol[0], 0, IsTargetEditable( EAttributeType.ATTRIBUTE_DENSITY, m_target.TargetColor.StandardType ) );
			SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Hue Error" ), m_target.OverprintHueErrorTarTol[0], 1, IsTargetEditable( EAttributeType.ATTRIBUTE_HUE_ERROR, m_target.TargetColor.StandardType ) );
			SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Trap" ), m_target.OverprintTrapTarTol[0], 2, IsTargetEditable( EAttributeType.ATTRIBUTE_TRAPPING, m_target.TargetColor.StandardType ) );
			SetTarTolData( ResourceBundleATSIICore.GetResourceBundle().GetString( "Grayness" ), m_target.OverprintGraynessTarTol[0], 3, IsTargetEditable( EAttributeType.ATTRIBUTE_GRAYNESS, m_target.TargetColor.StandardType ) );

			// The Lab targets and delta E share row 4.
			SetLABTarget( m_target.OverprintLTarTol[0].Target, m_target.OverprintATarTol[0].Target, m_target.OverprintBTarTol[0].Target, 4 );

			SetDeltaE( m_target.OverprintDeltaETarTol[0], 4 );
		}

	}
}
