/*
 * Read-only settings: IsDensityOnly, IsCapricorn, IsBelrero, two profiling flags and the
 * EApplicationType.
 */
using AlraLio.Utility.Application;

namespace ATSIICore
{
    public interface IApplicationTypeSettings
    {
        bool IsDensityOnly { get; }
        bool IsCapricorn { get; }
        bool IsBelrero { get; }
        bool IsProfilingAUIEnabled { get; }
        EApplicationType ApplicationType { get; }
        bool IsProfilingEnabled { get; }
    }
}
