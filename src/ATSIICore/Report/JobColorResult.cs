/*
 * Accumulates the measured values for one colour and attribute, and counts how many of them
 * exceeded the control limit. The average, standard deviation, minimum and maximum are not worked
 * out here: they stay 0 until a caller assigns them. The + operator merges two results into a new
 * one and leaves both inputs unchanged.
 */
using System.Collections.Generic;

namespace ATSIICore.Report
{
    public class JobColorResult
    {
        private readonly List<double> actualValues;
        /// <summary>
        /// Counts the added values whose controlExceeded flag was true; it only changes through
        /// AddResult or the + operator.
        /// </summary>
        private int keysOut;
        private double averageValue;
        private double standardDeviation;
        private double minimumActualValue;
        private double maximumActualValue;

        public JobColorResult()
        {
            actualValues = new List<double>();
        }

        public List<double> ActualValues
        {
            // Exposes the live list, not a copy, so callers can read and change the stored values
            // in place.
            get { return actualValues; }
        }

        public int TotalKeys
        {
            // Equals the number of values added, so every AddResult call counts as one key,
            // whether or not it exceeded the control limit.
            get { return actualValues.Count; }
        }

        public int KeysOut
        {
            get { return keysOut; }
        }

        public virtual double AverageValue
        {
            get { return averageValue; }
            set { averageValue = value; }
        }

        public double StandardDeviation
        {
            get { return standardDeviation; }
            set { standardDeviation = value; }
        }

        public virtual double MinimumActualValue
        {
            get { return minimumActualValue; }
            set { minimumActualValue = value; }
        }

        public virtual double MaximumActualValue
        {
            get { return maximumActualValue; }
            set { maximumActualValue = value; }
        }

        public void AddResult (double actualValue, bool controlExceeded)
        {
            actualValues.Add(actualValue);
            if (controlExceeded)
            {
                keysOut++;
            }
        }

        /// <summary>
        /// Builds a new result from both value lists, result1's values first, and adds the two
        /// KeysOut counts together. Average, deviation, minimum and maximum are not copied and stay
        /// 0 on the new result. Example: values [1,2] with 1 out plus [3] with 0 out gives [1,2,3]
        /// with 1 out.
        /// </summary>
        public static JobColorResult operator + (JobColorResult result1, JobColorResult result2)
        {
            var jobColorResult = new JobColorResult();
            jobColorResult.actualValues.AddRange(result1.ActualValues);
            jobColorResult.actualValues.AddRange(result2.ActualValues);
            jobColorResult.keysOut = result1.KeysOut + result2.KeysOut;

            return jobColorResult;
        }
    }
}
