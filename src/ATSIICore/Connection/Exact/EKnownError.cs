namespace ATSIICore.Connection.Exact
{
    /// <summary>
    /// Defines that list of know errors for that device
    /// </summary>
    public enum EKnownError
    {
        /// <summary>
        /// Values are explicit and not contiguous: 20488–20506 form one range and 21249–21254
        /// another. Codes must be matched by exact number, not by position. An int such as
        /// LastErrorCode cast to this enum with an unlisted value gives a member with no name
        /// rather than an error.
        /// </summary>
        INCORRECT_MODEL             = 20488,    //! The instrument doesn't match the instrument type configured for this application in either instrument mode type (Absolute, Relative) or bandpass.
        MEASURE_NEEDS_CAL           = 20489,    //! A device needs to be calibrated before it can accept a measure command.
        CALIBRATION_ERROR           = 20491,    //! The instrument received an error while trying to communicate with the iColorDisplay.
        INVALID_MEASUREMENT         = 20498,    //! The spectrophotometer has received a Valid command but the iColor Optical system was unable to take a reading.
        INVALID_DATA                = 20506,    //! The instrument detected a mismatch between the Serial Number of the instrument and the Calibration data stored in memory on the instrument.
        USER_ABORTED                = 20508,    //! Indicates that the user chose Cancel from an instrument user-window.
        INVALID_PATCH_WIDTH         = 21249,    //! The Scan Configuration Command resulted in an overflow of patches or patch sizes.
        TRACK_COMMUNICATIONS_ERROR  = 21250,    //! The instrument lost communication with the internal components.
        INVALID_SCAN_DATA           = 21251,    //! A problem with the proprietary method to transmit the data from device to host.
        HEAD_NOT_HOME               = 21252,    //! The instrument head failed to move to a Home position.
        BATTERY_LACKS_CHARGE        = 21253,    //! The internal voltages were below the required threshold. Charge until the display turns off.
        BAD_CONFIGURATION           = 21254     //! The Scan Configuration Command submitted has an error with the width and patches configured.
    }
}
