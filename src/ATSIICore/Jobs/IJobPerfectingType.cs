/*
 * Reports whether a job is not perfected, perfecting or super perfector.
 */
namespace ATSIICore.Jobs
{ 
    public interface IJobPerfectingType
    {
		  EJobPerfectingType GetJobPerfectingType();
    }
}
