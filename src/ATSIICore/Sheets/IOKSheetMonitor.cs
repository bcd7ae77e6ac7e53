namespace ATSIICore.Sheets
{
    /// <summary>
    /// OK Sheet Monitor interface; responsible for represinting current Job Sheet Mode
    /// </summary>
    public interface IOKSheetMonitor
    {
        /// <summary>
        /// Answers if the current job is in a mode for delta calculations
        /// </summary>
        bool HasOKSheet();
    }
}
