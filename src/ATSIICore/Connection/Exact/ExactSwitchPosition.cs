namespace ATSIICore.Connection.Exact
{
    /// <summary>
    /// Enumerator for the current switch position
    /// </summary>
    public enum ExactSwitchPosition
    {
        /// <summary>
        /// default(ExactSwitchPosition) is Position0, so an unset position reads as switch position
        /// 0.
        /// </summary>
        Position0 = 0,
        Position1 = 1,
    }
}
