/*
 * Tests JobColorResult, which gathers raw readings for one attribute. AddResult appends the value
 * to ActualValues, increments TotalKeys, and increments KeysOut only when the flag is true.
 * Minimum, maximum, average and standard deviation are plain settable properties that AddResult
 * never touches. The + operator builds a new result with the counts and value lists of both
 * operands combined. Its four statistics come back as 0.0 whatever the operands held, so they have
 * to be computed again after merging.
 */
using NUnit.Framework;

namespace ATSIICore.Report
{
    [TestFixture]
    public class TestJobColorResult
    {
        private JobColorResult instance;

        [SetUp]
        public void SetUp()
        {
            instance = new JobColorResult();
        }

        [Test]
        public void test_constructor()
        {
            // Every count and statistic starts at zero, and ActualValues starts empty.
            Assert.AreEqual(0, instance.KeysOut);
            Assert.AreEqual(0.0, instance.MinimumActualValue);
            Assert.AreEqual(0.0, instance.MaximumActualValue);
            Assert.AreEqual(0.0, instance.StandardDeviation);
            Assert.AreEqual(0.0, instance.AverageValue);
            Assert.AreEqual(0, instance.TotalKeys);
            Assert.AreEqual(0, instance.ActualValues.Count);
        }

        [Test]
        public void test_AddResult()
        {
            // Trace: flag true gives KeysOut 1 and TotalKeys 1.
            instance.AddResult(1.34, true);
          
            Assert.AreEqual(1, instance.KeysOut);
            Assert.AreEqual(1, instance.TotalKeys);
            Assert.AreEqual(1, instance.ActualValues.Count);
            Assert.IsTrue(instance.ActualValues.Contains(1.34));
            // The statistics remain 0.0 even though a value is present.
            Assert.AreEqual(0.0, instance.MinimumActualValue);
            Assert.AreEqual(0.0, instance.MaximumActualValue);
            Assert.AreEqual(0.0, instance.StandardDeviation);
            Assert.AreEqual(0.0, instance.AverageValue);

            // Flag false: TotalKeys becomes 2 while KeysOut stays 1.
            instance.AddResult(1.55, false);

            Assert.AreEqual(1, instance.KeysOut);
            Assert.AreEqual(2, instance.TotalKeys);
            Assert.AreEqual(2, instance.ActualValues.Count);
            Assert.IsTrue(instance.ActualValues.Contains(1.34));
            Assert.IsTrue(instance.ActualValues.Contains(1.55));
            Assert.AreEqual(0.0, instance.MinimumActualValue);
            Assert.AreEqual(0.0, instance.MaximumActualValue);
            Assert.AreEqual(0.0, instance.StandardDeviation);
            Assert.AreEqual(0.0, instance.AverageValue);

            // Flag true again: KeysOut is 2 of 3 total.
            instance.AddResult(1.24, true);

            Assert.AreEqual(2, instance.KeysOut);
            Assert.AreEqual(3, instance.TotalKeys);
            Assert.AreEqual(3, instance.ActualValues.Count);
            Assert.IsTrue(instance.ActualValues.Contains(1.34));
            Assert.IsTrue(instance.ActualValues.Contains(1.55));
            Assert.IsTrue(instance.ActualValues.Contains(1.24));
            Assert.AreEqual(0.0, instance.MinimumActualValue);
            Assert.AreEqual(0.0, instance.MaximumActualValue);
            Assert.AreEqual(0.0, instance.StandardDeviation);
            Assert.AreEqual(0.0, instance.AverageValue);
        }

        [Test]
        public void test_plusOperator_emptyResults()
        {
            JobColorResult result1 = new JobColorResult();
            JobColorResult result2 = new JobColorResult();

            // Adding two empty results gives an empty result with all zeros.
            JobColorResult newResult = result1 + result2;

            Assert.AreEqual(0, newResult.KeysOut);
            Assert.AreEqual(0.0, newResult.MinimumActualValue);
            Assert.AreEqual(0.0, newResult.MaximumActualValue);
            Assert.AreEqual(0.0, newResult.StandardDeviation);
            Assert.AreEqual(0.0, newResult.AverageValue);
            Assert.AreEqual(0, newResult.TotalKeys);
            Assert.AreEqual(0, newResult.ActualValues.Count);
        }

        [Test]
        public void test_GettersSetters()
        {
            // The statistic properties keep whatever value is assigned to them.
            instance.AverageValue = 1.11;
            instance.MinimumActualValue = 2.22;
            instance.MaximumActualValue = 3.33;
            instance.StandardDeviation = 4.44;
            Assert.AreEqual(1.11, instance.AverageValue);
            Assert.AreEqual(2.22, instance.MinimumActualValue);
            Assert.AreEqual(3.33, instance.MaximumActualValue);
            Assert.AreEqual(4.44, instance.StandardDeviation);
        }

        [Test]
        public void test_plusOperator()
        {
            JobColorResult result1 = new JobColorResult();
            result1.AddResult(1.11, false);
            result1.AddResult(2.22, true);
            result1.AddResult(3.33, false);

            // Non-zero statistics are set on both operands so the test can show that + discards
            // them.
            result1.AverageValue = 123.456;
            result1.MaximumActualValue = 9.99;
            result1.MinimumActualValue = 8.88;
            result1.StandardDeviation = 7.77;

            JobColorResult result2 = new JobColorResult();
            result2.AddResult(0.33, true);
            result2.AddResult(0.55, true);
            result2.AddResult(0.77, false);
            result2.AddResult(0.99, false);

            result2.AverageValue = 543.21;
            result2.MaximumActualValue = 6.66;
            result2.MinimumActualValue = 5.55;
            result2.StandardDeviation = 4.44;

            // + returns a new JobColorResult built from both operands.
            JobColorResult newResult = result1 + result2;

            // KeysOut is 1 from result1 (2.22) plus 2 from result2 (0.33 and 0.55), giving 3.
            Assert.AreEqual(3, newResult.KeysOut);
            // The operator does not carry over or combine the four statistics, so each one is 0.0.
            Assert.AreEqual(0.0, newResult.MinimumActualValue);
            Assert.AreEqual(0.0, newResult.MaximumActualValue);
            Assert.AreEqual(0.0, newResult.StandardDeviation);
            Assert.AreEqual(0.0, newResult.AverageValue);
            // TotalKeys is 3 + 4 = 7, and ActualValues holds all seven readings from both sides.
            Assert.AreEqual(7, newResult.TotalKeys);
            Assert.AreEqual(7, newResult.ActualValues.Count);
            Assert.IsTrue(newResult.ActualValues.Contains(1.11));
            Assert.IsTrue(newResult.ActualValues.Contains(2.22));
            Assert.IsTrue(newResult.ActualValues.Contains(3.33));
            Assert.IsTrue(newResult.ActualValues.Contains(0.33));
            Assert.IsTrue(newResult.ActualValues.Contains(0.55));
            Assert.IsTrue(newResult.ActualValues.Contains(0.77));
            Assert.IsTrue(newResult.ActualValues.Contains(0.99));

        }
    }
}
