using System;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
	/// <summary>
	/// This class holds a set of tolerance values + ok sheet state + wide/narrow factor.
	/// </summary>
	public class TarTolWideTolerance : TarTol
	{
		private readonly ToleranceFactor m_wtFactor;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dDefaultTarget">Default Target.</param>
		/// <param name="dActionTolerance">Action Tolerance.</param>
		/// <param name="dControlTolerance">Control Tolerance.</param>
		/// <param name="okSheetState">OK Sheet State.</param>
		/// <param name="wtFactor">Tolerance Factor.</param>
		/// <param name="measCond">The measurement condition.</param>
		public TarTolWideTolerance( double dDefaultTarget,
									double dActionTolerance,
									double dControlTolerance,
									OKSheetState okSheetState,
									ToleranceFactor wtFactor,
									DeviceMeasurementCondition measCond)
			: base( dDefaultTarget, dActionTolerance, dControlTolerance, okSheetState , measCond)
		{
			// The factor is required because every tolerance read multiplies by it.
			if( wtFactor == null )
			{
				throw new ArgumentNullException( "wtFactor" );
			}

			m_wtFactor = wtFactor;
		}

		/// <summary>
		/// Gets action tolerance stored.
		/// </summary>
		/// <returns>The tolerance value.</returns>
		protected override double GetActionTolerance(DeviceMeasurementCondition measCond)
		{
			// The factor is applied at read time, so switching wide mode on a shared
			// ToleranceFactor changes the tolerance without rebuilding it. For example, action 2.0
			// with a wide factor of 1.5 reads as 3.0, and in narrow mode as 2.0.
			return base.GetActionTolerance( measCond ) * m_wtFactor.GetFactor();
		}

		/// <summary>
		/// Gets control tolerance stored.
		/// </summary>
		/// <returns>The tolerance value.</returns>
		protected override double GetControlTolerance(DeviceMeasurementCondition measCond)
		{
			// Scaled the same way as the action tolerance, with the same factor.
			return base.GetControlTolerance(measCond) * m_wtFactor.GetFactor();
		}
	}
}
