using ColorBar;

using ATSIICore.Inks;
using ATSIICore.Targets;

using AlraLio.ColorEnumerations;
using AlraLio.Utility;

namespace ATSIICore.Standards
{
    /// <summary>
    /// Interface for determining standards
    /// </summary>
    public interface IJobStandardDeterminer
    {
        /// <summary>
        /// Determines if the given job meets the standard
        /// </summary>
        /// <param name="inkWells">the ink wells in use</param>
        /// <param name="colorBar">the color bar in use</param>
        /// <param name="paper">the paper in use</param>
        bool IsStandard(InkWellsInterface inkWells, ColorBarDefinition colorBar, TargetColor paper);

        /// <summary>
        /// Standard type for algorithm. Used to determine which quality factors to report
        /// </summary>
        EStandardType StandardType { get; }
    }
}
