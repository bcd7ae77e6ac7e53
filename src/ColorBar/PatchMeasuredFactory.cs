using ATSIICore;

namespace ColorBar
{
	/// <summary>
	/// Factory for creating <see cref="PatchMeasured"/> objects.
	/// </summary>
	public class PatchMeasuredFactory
	{
		/// <summary>
		/// Create a PatchMeasured object.
		/// </summary>
		/// <param name="patchExpected">The expected patch.</param>
		/// <param name="cdMeasured">The measured color data for the patch.</param>
		/// <param name="dXMeasuredLeftmostStartPos">The measured starting position for the patch.</param>
		/// <param name="dMeasuredWidth">The measured width of the patch.</param>
		/// <param name="bIsDud">Indicates if the patch is a dud.</param>
		/// <param name="iZoneNumber">The zone number of the patch.</param>
		/// <returns>A new instance of a <see cref="PatchMeasured"/> object.</returns>
		public virtual PatchMeasured Create(
			Patch patchExpected,
			ColorData cdMeasured,
			double dXMeasuredLeftmostStartPos,
			double dMeasuredWidth,
			bool bIsDud,
			int iZoneNumber)
		{
			// Passes every argument through unchanged and in order. The method is virtual so a
			// subclass can return its own PatchMeasured, as with the other factories here.
			return new PatchMeasured(patchExpected, cdMeasured, dXMeasuredLeftmostStartPos, dMeasuredWidth, bIsDud, iZoneNumber);
		}
	}
}
