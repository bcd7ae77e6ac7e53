/*
 * Reduces a job's color results to averaged per-attribute results.
 */
namespace ATSIICore.Report
{
    public interface IJobColorResultsAverager
    {
        JobAttributeColorResults AverageAttributeResults(JobColorResults jobColorResults);
    }
}
