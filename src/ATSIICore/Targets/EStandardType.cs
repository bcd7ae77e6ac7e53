namespace ATSIICore.Targets
{
    /// <summary>
    /// Represents the list of industry standards we support (in some way)
    /// </summary>
    public enum EStandardType
    {
        /// <summary>
        /// NONE is 0, so a default-initialized value means no standard.
        /// </summary>
        NONE,
        G7,
        ISO,
        ColorCert
    }
}
