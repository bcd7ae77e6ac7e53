using System.Drawing;

namespace ATSIICore.TargetTolerance
{
	/// <summary>
	/// Only static members; the protected constructor blocks direct instances but allows
	/// subclassing.
	/// </summary>
	public class TarTolUtility
	{
		protected TarTolUtility()
		{
		}

		/// <summary>
		/// Translates attribute status to a color.
		/// </summary>
		/// <param name="eStatus">The attribute status.</param>
		/// <returns>The color for the status.</returns>
		public static Color AttributeStatusToDisplayColor( EToleranceStatus eStatus )
		{
			// Any status other than the three listed, including future values, shows as light
			// steel blue.
			switch( eStatus )
			{
				case EToleranceStatus.StatusOK:
					return Color.Lime;
				case EToleranceStatus.StatusActionExceeded:
					return Color.Yellow;
				case EToleranceStatus.StatusControlExceeded:
					return Color.Red;
				default:
					return Color.LightSteelBlue;
			}
		}
	}
}
