/*
 * Tests the TCapricornSpotMeasurement constructors and its typed Equals. Five-value arrays are
 * enough because neither the constructors nor Equals check the length against the 31-value layout.
 */
using System;
using NUnit.Framework;

namespace ATSIICore.SpotMeasurement
{
    [TestFixture]
    public class TestTCapricornSpotMeasurement
    {
        /// <summary>
        /// Each ...Same array is a separate instance with the same values, so passing tests show
        /// Equals compares contents rather than references; refls3 and refls4 differ from each
        /// other in every element.
        /// </summary>
        private readonly double[] refls1 = new double[] { 1, 2, 3, 4, 5 };
        private readonly double[] refls1Same = new double[] { 1, 2, 3, 4, 5 };
        private readonly double[] refls2 = new double[] { 1, 2, 9, 4, 5 };
        private readonly double[] refls2Same = new double[] { 1, 2, 9, 4, 5 };
        private readonly double[] refls3 = new double[] { 9, 9, 9, 9, 9 };
        private readonly double[] refls4 = new double[] { 8, 8, 8, 8, 8 };

        [Test]
        public void test_defaultConstructor()
        {
            // The parameterless struct constructor leaves both arrays null and the position 0;
            // Equals and GetHashCode both accept null arrays.
            TCapricornSpotMeasurement measurement = new TCapricornSpotMeasurement();
            Assert.IsNull(measurement.MeasuredRefls);
            Assert.IsNull(measurement.MeasuredPolarizedRefls);
            Assert.AreEqual(0d, measurement.XPosMM);
        }

        [Test]
        public void test_constructorEverything()
        {
            // NUnit's Assert.AreEqual compares arrays element by element, so these assertions
            // check contents as well as assignment.
            TCapricornSpotMeasurement measurement = new TCapricornSpotMeasurement(refls1, refls2, 45.4);
            Assert.AreEqual(refls1, measurement.MeasuredRefls);
            Assert.AreEqual(refls2, measurement.MeasuredPolarizedRefls);
            Assert.AreEqual(45.4, measurement.XPosMM);
        }

        [Test]
        public void test_constructorNonPol()
        {
            TCapricornSpotMeasurement measurement = new TCapricornSpotMeasurement(refls1, 45.4);
            Assert.AreEqual(refls1, measurement.MeasuredRefls);
            Assert.IsNull(measurement.MeasuredPolarizedRefls);
            Assert.AreEqual(45.4, measurement.XPosMM);
        }

        [Test]
        public void test_constructorNonPolNoPosition()
        {
            TCapricornSpotMeasurement measurement = new TCapricornSpotMeasurement(refls1);
            Assert.AreEqual(refls1, measurement.MeasuredRefls);
            Assert.IsNull(measurement.MeasuredPolarizedRefls);
            Assert.AreEqual(0d, measurement.XPosMM);
        }

        [Test]
        public void test_Equals()
        {
            TCapricornSpotMeasurement first = new TCapricornSpotMeasurement(refls1, refls2, 45.4);
            TCapricornSpotMeasurement second = new TCapricornSpotMeasurement(refls1Same, refls2Same, 45.4);
            Assert.IsTrue(first.Equals(second));

            // Changing only the polarized array (refls2 against refls3) must make the values
            // unequal; the next pair changes only the non-polarized array.
            first = new TCapricornSpotMeasurement(refls1, refls2, 50);
            second = new TCapricornSpotMeasurement(refls1Same, refls3, 50);
            Assert.IsFalse(first.Equals(second));

            first = new TCapricornSpotMeasurement(refls1, refls2, 50);
            second = new TCapricornSpotMeasurement(refls3, refls2Same, 50);
            Assert.IsFalse(first.Equals(second));
        }

        [Test]
        public void test_EqualsPosDifferent()
        {
            // Positions 45.5 and 45.4 with identical arrays: XPosMM is compared exactly with !=,
            // so any difference fails.
            TCapricornSpotMeasurement first = new TCapricornSpotMeasurement(refls1, refls2, 45.5);
            TCapricornSpotMeasurement second = new TCapricornSpotMeasurement(refls1Same, refls2Same, 45.4);
            Assert.IsFalse(first.Equals(second));
        }

        [Test]
        public void test_EqualsNoPolData()
        {
            // The two-argument constructor leaves the polarized arrays null on both sides, which
            // AreArraysEqual treats as equal.
            TCapricornSpotMeasurement first = new TCapricornSpotMeasurement(refls1, 45.4);
            TCapricornSpotMeasurement second = new TCapricornSpotMeasurement(refls1Same, 45.4);
            Assert.IsTrue(first.Equals(second));

            first = new TCapricornSpotMeasurement(refls3, 45.4);
            second = new TCapricornSpotMeasurement(refls4, 45.4);
            Assert.IsFalse(first.Equals(second));
        }

        [Test]
        public void test_EqualsNoPositionData()
        {
            // Without a position both sides get XPosMM 0, so equality rests on the arrays alone.
            TCapricornSpotMeasurement first = new TCapricornSpotMeasurement(refls1, refls2);
            TCapricornSpotMeasurement second = new TCapricornSpotMeasurement(refls1Same, refls2Same);
            Assert.IsTrue(first.Equals(second));
        }
    }
}
