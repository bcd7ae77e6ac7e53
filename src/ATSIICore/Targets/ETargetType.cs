namespace ATSIICore.Targets
{
    /// <summary>
    /// Describes different target types currently support
    /// </summary>
    public enum ETargetType
    {
        /// <summary>
        /// INK is 0, so a default-initialized value reads as an ink target.
        /// </summary>
        INK,
        PAPER,
        TWO_COLOR_OVERPRINT,
        THREE_COLOR_OVERPRINT,
        GRAY_BALANCE
    }
}
