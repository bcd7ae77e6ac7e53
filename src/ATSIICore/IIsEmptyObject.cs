/*
 * A single IsEmpty check for objects that can be empty.
 */
using ATSIICore.Jobs;
using ATSIICore.Targets;
using ATSIICore.Inks;
using ATSIICore.Sheets;

namespace ATSIICore
{
    public interface IIsEmptyObject
    {
        bool IsEmpty();
    }
}
