namespace ATSIICore.Sheets
{
    /// <summary>
    /// Interface description for retrieving information about the jobs sheets.
    /// </summary>
    public interface IJobSheetInfo
    {
        /// <summary>
        /// Get the sheet contoller.
        /// </summary>
        IteratorLoaderController SheetController { get; }

        /// <summary>
        /// Get the sheet mondel.
        /// </summary>
        ISheetsModel SheetsModel { get; }
    }
}
