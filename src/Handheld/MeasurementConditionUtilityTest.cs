/*
 * NUnit tests that pin down how MeasurementConditionUtility.CompareListsEqual judges arrays of
 * DeviceMeasurementCondition values, in calls with two arrays and with three. Each test builds
 * small literal arrays and asserts only the returned boolean. The passing cases expect arrays
 * holding the same members to match whatever their order. The failing cases expect any extra,
 * missing or swapped member, or an empty array, to give false. Tests share no state: each
 * reassigns its own locals between asserts, so the cases can be reordered or split freely.
 */
using NUnit.Framework;
using AlraLio.ColorEnumerations;

namespace Handheld
{
    /// <summary>
    /// Groups the comparison cases. There is no setup or teardown, since every case builds its own
    /// arrays.
    /// </summary>
    [TestFixture]
    public class MeasurementConditionUtilityTest
    {
        /// <summary>
        /// Simplest matching case: two one-element arrays holding the same value, repeated for
        /// None, M1 and M0.
        /// </summary>
        [Test]
        public void TestListComparisonsTwoListsSameOneCondition()
        {
            // None is checked as an ordinary member, so it counts like M0 or M1 in the comparison.
            DeviceMeasurementCondition[] first = new[] { DeviceMeasurementCondition.None };
            DeviceMeasurementCondition[] second = new[] { DeviceMeasurementCondition.None };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second));

            first = new[] { DeviceMeasurementCondition.M1 };
            second = new[] { DeviceMeasurementCondition.M1 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second));

            first = new[] { DeviceMeasurementCondition.M0 };
            second = new[] { DeviceMeasurementCondition.M0 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second));
        }

        /// <summary>
        /// Two-element arrays that should match both in the same order and in swapped order.
        /// </summary>
        [Test]
        public void TestListComparisonsTwoListsSameTwoConditions()
        {
            DeviceMeasurementCondition[] first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M0 };
            DeviceMeasurementCondition[] second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M0 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second));

            // The same two values in reversed positions must still compare equal, so the
            // comparison is expected to ignore order.
            first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1 };
            second = new[] { DeviceMeasurementCondition.M1, DeviceMeasurementCondition.None };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second));

            first = new[] { DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M1 };
            second = new[] { DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second));

            // Same order again, but starting from M1, so the order-insensitive cases above are not
            // the only path that passes.
            first = new[] { DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            second = new[] { DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second));
        }

        /// <summary>
        /// A three-element pair where the last two positions are swapped. It extends the
        /// order-insensitivity rule to longer arrays.
        /// </summary>
        [Test]
        public void TestListComparisonsTwoListsSameThreeConditions()
        {
            DeviceMeasurementCondition[] first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            DeviceMeasurementCondition[] second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M1 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second));
        }

        /// <summary>
        /// Two-array cases that must return false: one member replaced, one member missing, and one
        /// member extra.
        /// </summary>
        [Test]
        public void TestListComparisonsTwoListsDifferent()
        {
            DeviceMeasurementCondition[] first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            // Same length of three, but Undefined takes M0's place. Equal counts alone must not be
            // enough to pass.
            DeviceMeasurementCondition[] second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.Undefined, DeviceMeasurementCondition.M1 };
            Assert.IsFalse(MeasurementConditionUtility.CompareListsEqual(first, second));

            first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            // The second array is the first with its last member dropped. Sharing every member it
            // has is still not equal.
            second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1 };
            Assert.IsFalse(MeasurementConditionUtility.CompareListsEqual(first, second));

            // The longer array is now second. This checks that the length mismatch fails in either
            // argument position.
            first = new[] { DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M1 };
            second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            Assert.IsFalse(MeasurementConditionUtility.CompareListsEqual(first, second));
        }

        /// <summary>
        /// Three-argument form with identical one-element arrays, again for None, M1 and M0.
        /// </summary>
        [Test]
        public void TestListComparisonsThreeListsSameOneCondition()
        {
            DeviceMeasurementCondition[] first = new[] { DeviceMeasurementCondition.None };
            DeviceMeasurementCondition[] second = new[] { DeviceMeasurementCondition.None };
            DeviceMeasurementCondition[] third = new[] { DeviceMeasurementCondition.None };

            // All three arrays must agree for true. Here they trivially do.
            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second, third));

            first = new[] { DeviceMeasurementCondition.M1 };
            second = new[] { DeviceMeasurementCondition.M1 };
            third = new[] { DeviceMeasurementCondition.M1 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second, third));

            first = new[] { DeviceMeasurementCondition.M0 };
            second = new[] { DeviceMeasurementCondition.M0 };
            third = new[] { DeviceMeasurementCondition.M0 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second, third));
        }

        /// <summary>
        /// Three two-element arrays where one or more differ in order from the rest. Each call is
        /// expected to match.
        /// </summary>
        [Test]
        public void TestListComparisonsThreeListsSameTwoConditions()
        {
            DeviceMeasurementCondition[] first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1 };
            // Only the middle array is reversed. The first and third agree positionally, so mixed
            // orderings within one call must pass.
            DeviceMeasurementCondition[] second = new[] { DeviceMeasurementCondition.M1, DeviceMeasurementCondition.None };
            DeviceMeasurementCondition[] third = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second, third));

            first = new[] { DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            second = new[] { DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            third = new[] { DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M1 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second, third));

            first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M0 };
            second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M0 };
            third = new[] { DeviceMeasurementCondition.M0, DeviceMeasurementCondition.None };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second, third));
        }

        /// <summary>
        /// Three arrays of three members, each in a different order, expected to match.
        /// </summary>
        [Test]
        public void TestListComparisonsThreeListsSameThreeConditions()
        {
            DeviceMeasurementCondition[] first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            DeviceMeasurementCondition[] second = new[] { DeviceMeasurementCondition.M1, DeviceMeasurementCondition.None, DeviceMeasurementCondition.M0 };
            DeviceMeasurementCondition[] third = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M1 };

            Assert.IsTrue(MeasurementConditionUtility.CompareListsEqual(first, second, third));
        }

        /// <summary>
        /// Three-argument cases that must return false. A single odd array in any position should
        /// spoil the whole comparison.
        /// </summary>
        [Test]
        public void TestListComparisonsThreeListsDifferent()
        {
            DeviceMeasurementCondition[] first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            // The middle array lacks M1 while the outer two are identical. Two agreeing arrays
            // cannot outvote the third.
            DeviceMeasurementCondition[] second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M0 };
            DeviceMeasurementCondition[] third = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };

            Assert.IsFalse(MeasurementConditionUtility.CompareListsEqual(first, second, third));

            first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            // The last array is short by M0. This checks that the final argument is compared too.
            third = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1 };

            Assert.IsFalse(MeasurementConditionUtility.CompareListsEqual(first, second, third));

            first = new[] { DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            // The first array lacks None. This checks a short array in the first position.
            second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            third = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };

            Assert.IsFalse(MeasurementConditionUtility.CompareListsEqual(first, second, third));

            // The first array holds only None. The other two both contain it plus more, and that
            // must still fail.
            first = new[] { DeviceMeasurementCondition.None };
            second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            third = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };

            Assert.IsFalse(MeasurementConditionUtility.CompareListsEqual(first, second, third));

            first = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            // All lengths are equal, but the middle array has Undefined instead of M0. Equal
            // counts across three arrays must not pass on their own.
            second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.Undefined };
            third = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };

            Assert.IsFalse(MeasurementConditionUtility.CompareListsEqual(first, second, third));

            // Three arrays of lengths 1, 2 and 3, each a prefix of the next. No two of them are
            // equal.
            first = new[] { DeviceMeasurementCondition.None };
            second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1 };
            third = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };

            Assert.IsFalse(MeasurementConditionUtility.CompareListsEqual(first, second, third));

            // An empty first array against two full ones must give false, so emptiness is not
            // treated as matching anything.
            first = new DeviceMeasurementCondition[0];
            second = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };
            third = new[] { DeviceMeasurementCondition.None, DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M0 };

            Assert.IsFalse(MeasurementConditionUtility.CompareListsEqual(first, second, third));
        }

    }
}
