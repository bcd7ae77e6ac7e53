namespace ATSIICore.TargetTolerance
{
	/// <summary>
	/// Responsible to determine tolerance status (action exceeded, control exceeded or OK).
	/// </summary>
	public class ToleranceStatusEvaluator
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ToleranceStatusEvaluator()
		{
		}

		/// <summary>
		/// Adjust tolerance status according to values given.
		/// </summary>
		/// <param name="dDiffVal">The difference value.</param>
		/// <param name="dControlMax">The control maximum.</param>
		/// <param name="dControlMin">The control minimum.</param>
		/// <param name="dActionMax">The action maximum.</param>
		/// <param name="dActionMin">The action minimum.</param>
		/// <returns>The tolerance status (action/control exceeded or ok).</returns>
		public virtual EToleranceStatus EvaluateToleranceStatus( double dDiffVal,
														 double dControlMax,
														 double dControlMin,
														 double dActionMax,
														 double dActionMin )
		{
			// Both control limits at exactly 0 mean tolerances are off. The status is then OK for
			// any difference, even when action limits are set.
			if( dControlMin == 0 && dControlMax == 0 )
			{
				// If neither tolerance buttons on a property sheet are on, 
				// then the target tolerance info is not valid anymore.					
				return EToleranceStatus.StatusOK;
			}

			// Control is checked first, so a value outside both ranges reports control exceeded,
			// not action exceeded.
			if( IsStatusControlExceeded( dDiffVal, dControlMax, dControlMin ) )
			{
				// Evaluate control tolerance
				return EToleranceStatus.StatusControlExceeded;
			}

			if( IsStatusActionExceeded( dDiffVal, dActionMax, dActionMin ) )
			{
				// Evaluate action tolerance
				return EToleranceStatus.StatusActionExceeded;
			}

			return EToleranceStatus.StatusOK;
		}

		private bool IsStatusActionExceeded( double dDiffVal,
											 double dActionMax,
											 double dActionMin )
		{
			// Limits are inclusive: with max 1.0, a difference of exactly 1.0 is not exceeded.
			if( dDiffVal > dActionMax || dDiffVal < dActionMin )
				return true;
			return false;
		}

		private bool IsStatusControlExceeded( double dDiffVal,
											  double dControlMax,
											  double dControlMin )
		{
			if( dDiffVal > dControlMax || dDiffVal < dControlMin )
				return true;
			return false;
		}

		/// <summary>
		/// Check if status action exceeded.
		/// </summary>
		/// <param name="dDiffVal">The difference value.</param>
		/// <param name="dActionMax">The action maximum.</param>
		/// <returns>True if action exceeded, false otherwise.</returns>
		public virtual bool IsStatusActionExceeded( double dDiffVal,
													double dActionMax )
		{
			// The range is symmetric. A max of 2.0 allows [-2.0, 2.0], and -2.5 is exceeded.
			return IsStatusActionExceeded( dDiffVal, dActionMax, -dActionMax );
		}

		/// <summary>
		/// Check if status control exceeded.
		/// </summary>
		/// <param name="dDiffVal">The difference value.</param>
		/// <param name="dControlMax">The control maximum.</param>
		/// <returns>True if control exceeded, false otherwise.</returns>
		public virtual bool IsStatusControlExceeded( double dDiffVal,
													 double dControlMax )
		{
			// The range is symmetric, so a max of 3.0 allows differences from -3.0 to 3.0.
			return IsStatusControlExceeded( dDiffVal, dControlMax, -dControlMax );
		}
	}
}
