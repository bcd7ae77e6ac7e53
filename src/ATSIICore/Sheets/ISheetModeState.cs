using ATSIICore.Sheets;


namespace ATSIICore.Sheets
{
    /// <summary>
    /// Interface for setting the sheet mode to different modi
    /// </summary>
    public interface ISheetModeState
    {
        /// <summary>
        /// Only make-ready and production have setters here. GetCurrentMode can still return any
        /// ESheetState.
        /// </summary>
        void SetCurrentModeAsMakeReady();
        void SetCurrentModeAsProduction();

        ESheetState GetCurrentMode();
    }
}
