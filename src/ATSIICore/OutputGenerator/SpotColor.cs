namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// Positions (1-based) of the inks of a patch, as FileWriterUtil.GetPrintingUnit takes them: a solid or tint
    /// has its ink at Cyan, an overprint or gray patch its second and third inks at Magenta and Yellow.
    /// </summary>
    public static class SpotColor
    {
        /// <summary>
        /// These are positions, not inks: a solid spot colour still reads its ink at Cyan.
        /// </summary>
        public const int Cyan = 1;
        public const int Magenta = 2;
        public const int Yellow = 3;
    }
}
