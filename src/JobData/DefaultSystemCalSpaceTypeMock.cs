using AlraLio.ColorEnumerations;
using ATSIICore;

namespace JobData
{
    /// <summary>
    /// Default calibration space of the system for the tests of the project data sources: the standard (XRGA)
    /// calibration space.
    /// </summary>
    public class DefaultSystemCalSpaceTypeMock : IDefaultSystemCalSpaceType
    {
        /// <summary>
        /// Always returns the standard space, so callers get the same value on every call.
        /// </summary>
        public ECalSpaceType GetDefaultSystemCalSpaceType()
        {
            return ECalSpaceType.ECalSpaceTypeStandard;
        }
    }
}
