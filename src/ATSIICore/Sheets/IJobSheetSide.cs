namespace ATSIICore.Sheets
{
    /// <summary>
    /// Interface describing the sheet sides
    /// </summary>
    public interface IJobSheetSide: ICurrentJobSheetSide
    {
        /// <summary>
        /// IsPerfecting tells whether the job has two printed sides. ToggleSheetFrontBack flips the
        /// value IsSheetFront reports.
        /// </summary>
        bool IsPerfecting();

        void ToggleSheetFrontBack();
    }
}
