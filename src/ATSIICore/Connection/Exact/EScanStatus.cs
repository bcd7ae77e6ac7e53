namespace ATSIICore.Connection.Exact
{
    /// <summary>
    /// Specifies the status of the scan
    /// </summary>
    public enum EScanStatus
    {
        /// <summary>
        /// ScanError is the only negative value. default(EScanStatus) is Idle, not an error state.
        /// </summary>
        ScanError = -1,
        Idle = 0,
        ReadyToScan = 1,
        ScanInProgress = 2,
        ScanComplete = 3,
        PaperInProgress = 4,
        PaperComplete = 5,
        ScanCancelled = 6,              //! A scan in progress was cancelled
    }
}
