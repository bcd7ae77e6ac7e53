/*
 * Gives the maximum inkwell count for a press type, and the maximum inkwells per side for
 * perfecting.
 */
namespace ATSIICore
{
    public interface IApplicationOptions
    {
        int MaximumNumberOfSupportedInkwells(PressInterface.EPressType pressType);
        int MaximumInkWellsPerSideForPerfecting();
    }
}
