using System;

namespace ATSIICore.TargetTolerance
{
	/// <summary>
	/// Holds a wide/narrow tolerance factor and a wide/narrow tolerance mode .
	/// </summary>
	public class ToleranceFactor : IWideToleranceMode, IWideToleranceFactor
	{
		private const double DEFAULT_FACTOR = 1.0;

		private double m_dFactor;
		private Boolean m_bIsWide;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dFactor">The factor value.</param>
		public ToleranceFactor( double dFactor )
		{
			// A new factor starts narrow, so GetFactor returns 1.0 whatever dFactor is, until wide
			// mode is switched on.
			SetWideTolerance( dFactor );
			SetWideToleranceMode( false );
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected ToleranceFactor()
		{
		}

		/// <summary>
		/// Get the factor.
		/// </summary>
		/// <returns>
		/// factor = a value in [WIDE TOLERANCE MIN (between 0 and 1) , WIDE TOLERANCE MAX (>1)] if is wide
		/// or
		/// factor = DEFAULT_FACTOR (1) if is narrow.
		/// </returns>
		public virtual double GetFactor()
		{
			// The stored factor matters only in wide mode, and no range check is applied to it.
			if( m_bIsWide )
			{
				return GetWideTolerance();
			}
			return DEFAULT_FACTOR;
		}

		/// <summary>
		/// Set wide/narrow tolerance mode.
		/// </summary>
		/// <param name="bIsWide">The wide tolerance mode flag.</param>
		public virtual void SetWideToleranceMode( Boolean bIsWide )
		{
			m_bIsWide = bIsWide;
		}

		/// <summary>
		/// Set wide tolerance.
		/// </summary>
		/// <param name="dFactor">A tolerance wide factor.</param>
		public virtual void SetWideTolerance( double dFactor )
		{
			// Changing the factor leaves the wide/narrow mode unchanged.
			m_dFactor = dFactor;
		}

		/// <summary>
		/// Get wide tolerance.
		/// </summary>
		/// <returns>The tolerance wide factor.</returns>
		public virtual double GetWideTolerance()
		{
			return m_dFactor;
		}
	}
}
