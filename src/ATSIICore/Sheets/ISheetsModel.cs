namespace ATSIICore.Sheets
{
    /// <summary>
    /// Interface for returning sheets for certain sheet numbers and sides
    /// </summary>
    public interface ISheetsModel: IModel
    {
        Sheet GetOKSheet();

        Sheet GetSheet(int iSheetIndex);

        /// <summary>
        /// Names the side explicitly with isFront. The one-argument overload takes no side.
        /// </summary>
        Sheet GetSheet(int iSheetIndex, bool isFront);

        bool HasValidLastObject(bool bIsFrontSide);
    }
}
