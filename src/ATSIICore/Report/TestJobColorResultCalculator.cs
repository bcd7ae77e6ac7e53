/*
 * Tests JobColorResultCalculator, which fills a JobColorResult's minimum, maximum, average and
 * standard deviation in place from its ActualValues. TotalKeys and KeysOut are left as AddResult
 * set them, and an empty result keeps every field at zero.
 */
using System;
using System.Linq;
using NUnit.Framework;

namespace ATSIICore.Report
{
    [TestFixture]
    public class TestJobColorResultCalculator
    {
        private JobColorResultCalculator instance;

        [SetUp]
        public void SetUp()
        {
            instance = new JobColorResultCalculator();
        }

        [Test]
        public void test_CalculateJobColorResultValuesFromActualValues_empty()
        {
            JobColorResult jobResult = new JobColorResult();
            // With no values the calculation leaves everything at zero.
            instance.CalculateJobColorResultValuesFromActualValues(jobResult);

            Assert.AreEqual(0, jobResult.ActualValues.Count);
            Assert.AreEqual(0.0, jobResult.MaximumActualValue);
            Assert.AreEqual(0.0, jobResult.MinimumActualValue);
            Assert.AreEqual(0.0, jobResult.AverageValue);
            Assert.AreEqual(0.0, jobResult.StandardDeviation);
            Assert.AreEqual(0, jobResult.TotalKeys);
            Assert.AreEqual(0, jobResult.KeysOut);

        }

        [Test]
        public void test_CalculateJobColorResultValuesFromActualValues()
        {
            JobColorResult jobResult = new JobColorResult();
            jobResult.AddResult(1.1, false);
            jobResult.AddResult(1.2, false);
            jobResult.AddResult(1.4, true);
            jobResult.AddResult(1.5, true);
            
            // The calculator changes the passed object; it has no return value.
            instance.CalculateJobColorResultValuesFromActualValues(jobResult);

            Assert.AreEqual(4, jobResult.ActualValues.Count);
            Assert.AreEqual(1.5, jobResult.MaximumActualValue);
            Assert.AreEqual(1.1, jobResult.MinimumActualValue);
            // The mean is (1.1 + 1.2 + 1.4 + 1.5) / 4 = 5.2 / 4 = 1.3. A tolerance is used because
            // of floating-point rounding.
            Assert.AreEqual(1.3, jobResult.AverageValue, 0.001);
            // This is the sample (n − 1) deviation. The deviations −0.2, −0.1, 0.1 and 0.2 have
            // squares summing to 0.1, and sqrt(0.1 / 3) ≈ 0.18257. Dividing by n instead would
            // give about 0.158.
            Assert.AreEqual(0.182574, jobResult.StandardDeviation, 0.001);
            Assert.AreEqual(4, jobResult.TotalKeys);
            // KeysOut is 2 from the two true flags, unchanged by the calculation.
            Assert.AreEqual(2, jobResult.KeysOut);

        }
    }
}
