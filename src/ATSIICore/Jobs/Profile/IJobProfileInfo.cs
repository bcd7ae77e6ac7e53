/*
 * Holds a job's profiling target, environment and options items, and reports the job's
 * illuminant/observer.
 */
using ATSIICore.Profiling;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Jobs.Profile
{
    /// <summary>
    /// Interface of profile info
    /// </summary>
    public interface IJobProfileInfo
   {
		  ProfilingTargetItem ProfilingTarget { get; set; }
		  ProfilingEnvironmentItem ProfilingEnvironment { get; set; }
		  ProfilingOptionsItem ProfilingOptions { get; set; }

      EIllumObs GetIllumOBS();
    }
}
