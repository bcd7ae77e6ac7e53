namespace ATSIICore
{
    /// <summary>
    /// Indicates the ColorKey and the side of an ColorPatchAction
    /// </summary>
    public struct TColorKeyAndLocation
    {
        public ColorKey m_ColorKey;
        public bool m_Side;
        public int m_InkWellNumber;
        public TColorKeyAndLocation(ColorKey ck, bool bSide, int iInkWellNumber)
        {
            m_ColorKey = ck;
            m_Side = bSide;
            m_InkWellNumber = iInkWellNumber;
        }
        /// <summary>
        /// -1 stands for "no inkwell number given".
        /// </summary>
        public TColorKeyAndLocation(ColorKey ck, bool bSide)
            : this(ck, bSide, -1)
        {
        }
    }
}
