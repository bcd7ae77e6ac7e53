namespace ATSIICore.Sheets
{
    /// <summary>
    /// Implicit values are EMakeReady 0, EOKSheet 1, EProduction 2 and EInvalid 3. SetSheetModeInDB
    /// passes them to the sheet data source, so append new states only.
    /// </summary>
    public enum ESheetState
    {
        /// <summary>
        /// set if current sheet was used to make ink adjustments
        /// </summary>
        EMakeReady,
        /// <summary>
        /// set if current sheet is the one and only OK Sheet
        /// </summary>
        EOKSheet,
        /// <summary>
        /// set if current sheet is a sheet in production
        /// </summary>
        EProduction,
        /// <summary>
        /// set to an invalid mode, does not affect current sheet 
        /// (e.g. no mode defined during remeasurements)
        /// </summary>
        EInvalid
    }
}
