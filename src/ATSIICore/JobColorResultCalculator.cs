/*
 * Fills a JobColorResult's average, maximum, minimum and sample standard deviation from its
 * ActualValues, using one pass for sum, minimum and maximum and a second pass for squared
 * deviations from the average. An empty list sets all four to zero.
 */
using System;
using System.Linq;
using ATSIICore.Report;

namespace ATSIICore
{
    /// <summary>
    /// Calculates the statistics of a job color result.
    /// </summary>
    public class JobColorResultCalculator : IJobColorResultCalculator
    {
        /// <summary>
        /// Sets average, maximum, minimum and standard deviation from the actual values.
        /// </summary>
        /// <param name="colorResult">Job color result whose actual values are evaluated.</param>
        public void CalculateJobColorResultValuesFromActualValues(JobColorResult colorResult)
        {
            // Min and max start at the opposite extremes, so the first value replaces both;
            // double.MinValue is the most negative double, not the smallest positive one.
            var min = double.MaxValue;
            var max = double.MinValue;
            double sum = 0;

            if(colorResult.ActualValues.Count>0)
            {
                foreach (double value in colorResult.ActualValues)
                {
                    sum += value;
                    if (value > max)
                    {
                        max = value;
                    }

                    if (value < min)
                    {
                        min = value;
                    }
                }

                var average = sum/colorResult.ActualValues.Count;

                double sumOfSquaredDeviations = 0;
                foreach (double value in colorResult.ActualValues)
                {
                    sumOfSquaredDeviations += (value - average)*
                                              (value - average);
                }

                // Divides by count minus one, giving the sample deviation; a single value gives 0
                // instead of dividing by zero. Example: for 2, 4, 6 the average is 4, the squared
                // deviations are 4+0+4=8, 8/2=4, and the deviation is 2.
                var standardDeviation = colorResult.ActualValues.Count > 1
                    ? Math.Sqrt(sumOfSquaredDeviations/
                                (colorResult.ActualValues.Count - 1))
                    : 0;

                colorResult.AverageValue = average;
                colorResult.MaximumActualValue = max;
                colorResult.MinimumActualValue = min;
                colorResult.StandardDeviation = standardDeviation;
                
            }
	        else
	        {
		        colorResult.AverageValue = 0;
		        colorResult.MaximumActualValue = 0;
		        colorResult.MinimumActualValue = 0;
		        colorResult.StandardDeviation = 0;
	        }
        }
    }
}
