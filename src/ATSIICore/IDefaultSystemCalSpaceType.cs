/*
 * Returns the default system ECalSpaceType through a single method.
 */
using AlraLio.ColorEnumerations;

namespace ATSIICore
{
    public interface IDefaultSystemCalSpaceType
    {
        ECalSpaceType GetDefaultSystemCalSpaceType();
   }
}
