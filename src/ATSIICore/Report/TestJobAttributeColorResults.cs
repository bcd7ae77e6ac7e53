/*
 * Tests JobAttributeColorResults, which holds one JobColorResult per attribute type.
 * AddColorResult creates the entry for a type on first use and appends to it afterwards.
 * SetJobColorResult installs a prebuilt result, and only once per type. GetColorResultFor throws
 * for a type that has no entry. After adds, only counts and raw values change; the four statistics
 * stay 0.0 until something sets them.
 */
using NUnit.Framework;

namespace ATSIICore.Report
{
    [TestFixture]
    public class TestJobAttributeColorResults
    {
        private JobAttributeColorResults instance;

        [SetUp]
        public void SetUp()
        {
            instance = new JobAttributeColorResults();
        }

        [Test]
        public void test_constructor()
        {
            // A new object has no attribute types.
            Assert.AreEqual(0, instance.AttributeTypes.Count);

            try
            {
                // No entry exists yet, so the lookup is expected to throw; any exception type is
                // accepted.
                instance.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN);
                Assert.Fail("Should have thrown");
            }
            catch (System.Exception ex)
            {
                Assert.IsNotNull(ex);
            }
        }

        [Test]
        public void test_AddColorResult()
        {
            instance.AddColorResult(EAttributeType.ATTRIBUTE_DOT_GAIN, 1.34, false);
            // The second DOT_GAIN call appends to the same entry. TotalKeys becomes 2, and KeysOut
            // becomes 1 from the single true flag.
            instance.AddColorResult(EAttributeType.ATTRIBUTE_DOT_GAIN, 1.55, true);
            instance.AddColorResult(EAttributeType.ATTRIBUTE_HUE_ERROR, 33.33, true);

            JobColorResult result = instance.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN);
            Assert.AreEqual(2, result.TotalKeys);
            Assert.AreEqual(2, result.ActualValues.Count);
            Assert.AreEqual(1, result.KeysOut);
            // AddColorResult does not compute statistics, so average, max, min and standard
            // deviation remain at their 0.0 defaults.
            Assert.AreEqual(0.0, result.AverageValue);
            Assert.AreEqual(0.0, result.MaximumActualValue);
            Assert.AreEqual(0.0, result.MinimumActualValue);
            Assert.AreEqual(0.0, result.StandardDeviation);
            Assert.IsTrue(result.ActualValues.Contains(1.34));
            Assert.IsTrue(result.ActualValues.Contains(1.55));

            result = instance.GetColorResultFor(EAttributeType.ATTRIBUTE_HUE_ERROR);
            // HUE_ERROR has its own entry: one value, which was flagged out, so both TotalKeys and
            // KeysOut are 1.
            Assert.AreEqual(1, result.TotalKeys);
            Assert.AreEqual(1, result.ActualValues.Count);
            Assert.AreEqual(1, result.KeysOut);
            Assert.AreEqual(0.0, result.AverageValue);
            Assert.AreEqual(0.0, result.MaximumActualValue);
            Assert.AreEqual(0.0, result.MinimumActualValue);
            Assert.AreEqual(0.0, result.StandardDeviation);
            Assert.IsTrue(result.ActualValues.Contains(33.33));

            try
            {
                // DENSITY was never added, so even a populated object throws for it.
                instance.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY);
                Assert.Fail("Should have thrown");
            }
            catch (System.Exception ex)
            {
                Assert.IsNotNull(ex);
            }

            // Two add calls for one type plus one for another give two distinct attribute types.
            Assert.AreEqual(2, instance.AttributeTypes.Count);
            Assert.IsTrue(instance.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DOT_GAIN));
            Assert.IsTrue(instance.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_HUE_ERROR));
        }

        [Test]
        public void test_SetJobColorResult()
        {
            JobColorResult jobColorResult1 = new JobColorResult();

            instance.SetJobColorResult(EAttributeType.ATTRIBUTE_DELTAE_CMC, jobColorResult1);
            Assert.AreEqual(1, instance.AttributeTypes.Count);
            Assert.IsTrue(instance.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CMC));
            // The lookup is expected to return the result that was set for this type.
            Assert.AreEqual(jobColorResult1, instance.GetColorResultFor(EAttributeType.ATTRIBUTE_DELTAE_CMC));

            JobColorResult jobColorResult2 = new JobColorResult();

            // A second, different type is accepted, and the first mapping is kept.
            instance.SetJobColorResult(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY, jobColorResult2);
            Assert.AreEqual(2, instance.AttributeTypes.Count);
            Assert.IsTrue(instance.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DELTAE_CMC));
            Assert.IsTrue(instance.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY));
            Assert.AreEqual(jobColorResult1, instance.GetColorResultFor(EAttributeType.ATTRIBUTE_DELTAE_CMC));
            Assert.AreEqual(jobColorResult2, instance.GetColorResultFor(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY));

            JobColorResult jobColorResult3 = new JobColorResult();

            try
            {
                // Setting a type that already has an entry is rejected rather than replacing it.
                // Assert.Fail's exception is not an ApplicationException, so it escapes this catch
                // and fails the test if no exception is thrown.
                instance.SetJobColorResult(EAttributeType.ATTRIBUTE_DELTAE_CMC, jobColorResult3);
                Assert.Fail("Should have thrown");
            }
            catch (System.ApplicationException ex)
            {
                // The message embeds the enum name through string concatenation, for example "The
                // EAttributeType ATTRIBUTE_DELTAE_CMC has already been added to this object".
                Assert.AreEqual("The EAttributeType " + EAttributeType.ATTRIBUTE_DELTAE_CMC + " has already been added to this object", ex.Message);
            }
        }
    }
}
