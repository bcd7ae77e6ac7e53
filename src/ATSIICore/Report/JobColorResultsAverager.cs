/*
 * Builds one job-wide result per attribute type from a JobColorResults. Each colour's values are
 * first shifted by that colour's own mean, then pooled across all colours. The pooled deviations
 * go to the injected calculator, which fills in the summary figures. The working dictionary is an
 * instance field and is rebuilt at the start of each AverageAttributeResults call.
 */
using System.Collections.Generic;

namespace ATSIICore.Report
{
    public class JobColorResultsAverager : IJobColorResultsAverager
    {
        private readonly IJobColorResultCalculator jobColorResultCalculator;
        private Dictionary<EAttributeType, JobColorResult> attributeToResultsSum;

        /// <summary>
        /// Uses the default JobColorResultCalculator; the other constructor lets a different
        /// calculator be supplied.
        /// </summary>
        public JobColorResultsAverager()
            : this(new JobColorResultCalculator())
        {
        }

        public JobColorResultsAverager(IJobColorResultCalculator jobColorResultCalculator)
        {
            this.jobColorResultCalculator = jobColorResultCalculator;
        }

        public JobAttributeColorResults AverageAttributeResults(JobColorResults jobColorResults)
        {
            var jobAttributeColorResults = new JobAttributeColorResults();
            // Reset on every call so that pooled values from an earlier job never mix into this
            // one.
            attributeToResultsSum = new Dictionary<EAttributeType, JobColorResult>();

            foreach (var colorKey in jobColorResults.ColorKeys)
            {
                var attributeColorResults = jobColorResults.GetJobAttributeColorResultsFor(colorKey);
                foreach (var attributeType in attributeColorResults.AttributeTypes)
                {
                    AddColorResultToAttributeColorResultsSum(attributeColorResults, attributeType);
                }
            }

            // The keys are unique dictionary keys, so SetJobColorResult never sees a duplicate
            // attribute type here and does not throw.
            foreach (var attributeType in new List<EAttributeType>(attributeToResultsSum.Keys))
            {
                var jobColorResult = attributeToResultsSum[attributeType];
                jobColorResultCalculator.CalculateJobColorResultValuesFromActualValues(jobColorResult);
                jobAttributeColorResults.SetJobColorResult(attributeType, jobColorResult);
            }

            return jobAttributeColorResults;
        }

        private void AddColorResultToAttributeColorResultsSum(JobAttributeColorResults attributeColorResults, EAttributeType attributeType)
        {
            double sum = 0.0;

            // a copy: the colour's own results keep their values and average
            var loJobColorResult = new JobColorResult() + attributeColorResults.GetColorResultFor(attributeType);
            foreach (var actualValue in loJobColorResult.ActualValues)
            {
                sum += actualValue;
            }
            // The count is never zero here, because an attribute entry only exists after at least
            // one value was added. Example: values 2 and 4 give a mean of 3.
            loJobColorResult.AverageValue = sum / loJobColorResult.ActualValues.Count;

            for (var i = 0; i < loJobColorResult.ActualValues.Count; i++ )
            {
                // Turns each value into its deviation from this colour's mean. Example: 2 and 4
                // become -1 and +1, and a colour with the single value 10 becomes 0.
                loJobColorResult.ActualValues[i] -= loJobColorResult.AverageValue;
            }

            if (attributeToResultsSum.ContainsKey(attributeType))
            {
                // Merging through + appends this colour's deviations and adds its KeysOut. The
                // per-colour mean set above is not carried into the merged result; only the first
                // colour stored for an attribute keeps it until the calculator runs. Example:
                // [-1,+1] merged with [0] gives [-1,+1,0].
                attributeToResultsSum[attributeType] += loJobColorResult;
            }
            else
            {
                attributeToResultsSum[attributeType] = loJobColorResult;
            }
        }
    }
}
