/*
 * Gets and sets the press sheet alignment with an offset in millimetres, and reports the sheet
 * width. ESheetAlignment numbers left, center and right from 0 to 2.
 */
using ATSIICore.Sheets;

namespace ATSIICore
{
	public interface IPressSheetAlignment
	{
		ESheetAlignment GetPressSheetAlignment();
		double GetAlignmentOffsetMM();

		void SetPressSheetAlignment(ESheetAlignment eSheetLay, double dAlignOffsetMM);
		double GetSheetWidth();
	}
    public enum ESheetAlignment
    {
        ESheetLay_LEFT = 0,
        ESheetLay_CENTER,
        EsheetLay_RIGHT
    }
}
