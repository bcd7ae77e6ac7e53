namespace ATSIICore.Profiling
{
    /// <summary> Black generation types used for profiling </summary>
    public enum eBlackGenerationType
    {
        /// <summary>
        /// Values are explicit, so reordering members does not change their numbers.
        /// </summary>
        UCR = 0,
        GCR = 1
    }
}
