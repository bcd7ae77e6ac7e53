/*
 * Fills a JobColorResult's result values from its actual values.
 */
using ATSIICore.Report;

namespace ATSIICore
{
	public interface IJobColorResultCalculator
	{
        void CalculateJobColorResultValuesFromActualValues(JobColorResult colorResult);
	}
}
