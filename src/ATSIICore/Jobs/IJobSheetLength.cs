namespace ATSIICore.Jobs {
    /// <summary>
    /// interface to access the sheet length of a job
    /// </summary>
    public interface IJobSheetLength {
        /// <summary>
        /// Length as a double. IJobUpdater.UpdateSheetLength takes the same type.
        /// </summary>
        void SetSheetLength(double dSheetLength);
        double GetSheetLength();
    }
}
