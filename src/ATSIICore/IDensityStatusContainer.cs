/*
 * Returns the current EDensityStatus through a single method.
 */
using AlraLio.ColorEnumerations;

namespace ATSIICore
{
    public interface IDensityStatusContainer
    {
        EDensityStatus GetCurrentDensityStatus();
    }
}
