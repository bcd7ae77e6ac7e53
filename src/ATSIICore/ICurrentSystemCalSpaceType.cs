/*
 * Exposes the current ECalSpaceType as a read-only property.
 */
using AlraLio.ColorEnumerations;

namespace ATSIICore
{
    public interface ICurrentSystemCalSpaceType
    {
        ECalSpaceType CurrentCalSpace { get; }
   }
}
