using ATSIICore.CapricornPaperInfo;
using ATSIICore.Measurement.Capricorn;

namespace ATSIICore
{
	/// <summary>
	/// Result of a paper measurement: the paper data the instrument returned and whether the user cancelled the measurement.
	/// </summary>
	public class CapricornPaperMeasurement
	{
		public TCapricornPaperMeasurement MeasurementData { get; set; }

		/// <summary>
		/// True when the user cancelled the measurement instead of letting it complete.
		/// </summary>
		public bool IsCancelled { get; set; }
	}
}
