/*
 * Tells whether a job uses only density measurements.
 */
namespace ATSIICore.Jobs
{
    public interface IJobDensityInformation
    {
        bool DensityOnlyJob { get; }
    }
}
