namespace ATSIICore.Profiling
{
    /// <summary> Aperture types used for profile targets </summary>
    public enum eApertureType
    {
        /// <summary>
        /// Values are explicit, so reordering members does not change their numbers.
        /// </summary>
        Small = 0,
        Medium = 1,
        DP = 2,
        Custom = 3
    }
}
