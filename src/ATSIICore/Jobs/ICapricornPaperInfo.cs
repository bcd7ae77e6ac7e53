using ATSIICore.CapricornPaperInfo;

namespace ATSIICore.Jobs
{
    /// <summary>
    /// Interface for allowing to keep track of the paper info structure that came from the capricorn or gemini device
    /// </summary>
    public interface ICapricornPaperInfo
    {
        /// <summary>
        /// Get/Set pair for the paper info read from the Capricorn or Gemini device.
        /// </summary>
        TCapricornPaperInfo GetCapricornPaperInfo();
        void SetCapricornPaperInfo(TCapricornPaperInfo paperInfo);
    }
}
