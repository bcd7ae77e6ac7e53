/*
 * Supplies the fixed ATSIIConstants.EDENSITYSTATUS value as the current density status.
 */
using AlraLio.ColorEnumerations;
using ATSIICore;

namespace ATSIICore
{
    public class DefaultDensityStatusContainer : IDensityStatusContainer
    {
        public EDensityStatus GetCurrentDensityStatus()
        {
            return ATSIIConstants.EDENSITYSTATUS;
        }
    }
}
