namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// Interface for Tvf FileHandlers requiring a Reset.
    /// </summary>
    public interface ITVFFileHandlerReset
    {
        /// <summary>
        /// Resets an explicit side, with true for front and false for back. ResetCurrentSide
        /// chooses the side itself.
        /// </summary>
        void ResetSide(bool bFront);

        /// <Summary> Resets the Data for the Current JobSheetSide
        /// </Summary>
        void ResetCurrentSide();
    }
}
