/*
 * Mutable value pairing an ink-well number with a flag telling whether it is on the front side of
 * the sheet.
 */
namespace ATSIICore
{
    /// <summary>
    /// Summary description for TInkWellNumberAndSheetSide.
    /// </summary>
	public struct TInkWellNumberAndSheetSide
    {
		public int InkWellNumber;
		public bool IsFront;

		public TInkWellNumberAndSheetSide(int iInkWellNumber, bool bIsFront)
		{
			this.InkWellNumber = iInkWellNumber;
			this.IsFront = bIsFront;
		}
    }
}
