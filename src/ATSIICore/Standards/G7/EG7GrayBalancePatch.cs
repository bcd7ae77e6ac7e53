namespace ATSIICore.Standards.G7
{
    /// <summary>
    /// Enum representation of the various patches used in G7 to determine
    /// overall conformity to the standard
    /// </summary>
    public enum EG7GrayBalancePatch
    {
        /// <summary>
        /// Provided by gray balance patch identified by name Highlight or Delta 
        /// </summary>
        HIGHLIGHT_RANGE,

        /// <summary>
        /// Patch not a gray balance patch but other attribute named shadow contrast
        /// </summary>
        SHADOW_CONTRAST,

        /// <summary>
        /// Patch not a gray balance patch but other attribute named Highlight Contrast
        /// </summary>
        HIGHLIGHT_CONTRAST,

        /// <summary>
        /// everything else.
        /// </summary>
        INVALID
    }
}
