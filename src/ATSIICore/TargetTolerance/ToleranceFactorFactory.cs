namespace ATSIICore.TargetTolerance
{
	/// <summary>
	/// A tolerance factor factory class which has the capabilities of creating various kinds of tolerance factor.
	/// </summary>
	public class ToleranceFactorFactory : IToleranceFactorFactory
	{
		/// <summary>
		/// Constructor
		/// </summary>		
		public ToleranceFactorFactory()
		{
		}


		/// <summary>
		/// Creates a tolerance factor object.
		/// </summary>
		/// <param name="factor">A tolerance factor.</param>
		/// <returns>A tolerance factor.</returns>
		public ToleranceFactor CreateToleranceFactor ( double factor )
		{
			// Every call returns a separate instance in narrow mode. Mode changes affect only
			// holders of that same object.
			return new ToleranceFactor( factor );
		}
	}
}
