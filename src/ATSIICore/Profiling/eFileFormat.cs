namespace ATSIICore.Profiling
{
    /// <summary> Data formats of profiling files </summary>
    public enum eFileFormat
    {
        /// <summary>
        /// Values are powers of two, so formats combine as bits. For example, Fmt_Lab |
        /// Fmt_Spectral is 17.
        /// </summary>
        Fmt_Lab = 1,
        Fmt_Lch = 2,
        Fmt_XYZ = 4,
        Fmt_Density = 8,
        Fmt_Spectral = 16
    }
}
