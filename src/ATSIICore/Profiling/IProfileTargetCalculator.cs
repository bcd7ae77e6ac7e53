namespace ATSIICore.Profiling
{
    /// <summary>
    /// Interface for handling calculation for a profile targets
    /// </summary>
    public interface IProfileTargetCalculator
    {
        /// <summary> Gets the number of patches per row </summary>
        int NumberOfPatchesPerRow { get;}

        /// <summary> Gets the number of pages </summary>
        int PageCount { get; }

        /// <summary> The Patch width </summary>
        double PatchWidth { get; }

        /// <summary> The Patch Height </summary>
        double PatchHeight { get; }

        /// <summary> The number of rows </summary>
        int RowCount { get; }

        /// <summary> The page width </summary>
        double PageWidth { get; }

        /// <summary> The number of Patches </summary>
        int PatchCount { get; }

        /// <summary> Initializes the calculations </summary>
        void Initialize(int iNumberOfPatchesTotal, eApertureType apertureType, double dTargetLength, 
            double dCustomPatchWidth, double dCustomPatchHeight, int IMaxTargetHeight);

        /// <summary> Gets the Number of rows for a given page</summary>
        int RowsOnPage(int pageIndex);

        /// <summary> Gets the number of patches on a given page</summary>
        int PatchCountOnPage(int pageIndex);

        /// <summary> Gets the number of patches on a given page and on a given row</summary>
        int PatchCountOnRow(int pageIndex, int rowIndex);
    }
}
