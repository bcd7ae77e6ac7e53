namespace ATSIICore.Connection.Exact
{
    /// <summary>
    /// Whether the Exact is ready to take measurements and if not
    /// why not
    /// </summary>
    public enum EMeasureable
    {
        /// <summary>
        /// Yes is zero, so default(EMeasureable) reads as ready to measure rather than as a reason
        /// not to.
        /// </summary>
        Yes = 0,
        NotConnected = 1,
        M3NotSupported = 2,
        M1P2NotSupported = 3,
        NeedsM0Position = 4,
        NeedsM1Position = 5
    }
}
