using NUnit.Framework;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.Calculations
{
    /// <summary>
    /// Tests for the CTV (Cell Tone Value) calculator.
    /// </summary>
    [TestFixture]
    public class TestCTV
    {
        private CTV _ctv;

        /// <summary>
        /// A new CTV is built for every test, so no state is carried between cases.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            _ctv = new CTV();
        }

        /// <summary>
        /// Checks CTV of a 25% cyan tint
        /// </summary>
        [Test]
        public void TestCalculateCTV_Cyan_25()
        {
            var ctvInputL = new CIELABCOORD(85.83, -8.53, -8.73);
            // The arguments are ordered solid, tint, then paper, and all three are full Lab
            // values.
            var actual = _ctv.CalculateCTV(_cyanSolidLab, ctvInputL, _paperLab);
            // The expected values are measured results, not the nominal tint. Here 25% gives
            // 20.013, within 0.001.
            Assert.AreEqual(20.013, actual, 0.001);
        }

        /// <summary>
        /// Checks CTV of a 50% cyan tint
        /// </summary>
        [Test]
        public void TestCalculateCTV_Cyan_50()
        {
            var ctvInputL = new CIELABCOORD(73.31, -21.4, -24.12);
            var actual = _ctv.CalculateCTV(_cyanSolidLab, ctvInputL, _paperLab);
            Assert.AreEqual(51.034, actual, 0.001);
        }

        /// <summary>
        /// Checks CTV of a 75% cyan tint
        /// </summary>
        [Test]
        public void TestCalculateCTV_Cyan_75()
        {
            var ctvInputL = new CIELABCOORD(61.3, -36.44, -37.38);
            var actual = _ctv.CalculateCTV(_cyanSolidLab, ctvInputL, _paperLab);
            Assert.AreEqual(81.802, actual, 0.001);
        }

        /// <summary>
        /// Checks CTV of a 25% yellow tint
        /// </summary>
        [Test]
        public void TestCalculateCTV_Yellow_25()
        {
            var ctvInputL = new CIELABCOORD(91.28, -1.27, 16.89);
            var actual = _ctv.CalculateCTV(_yellowSolidLab, ctvInputL, _paperLab);
            Assert.AreEqual(20.493, actual, 0.001);
        }

        /// <summary>
        /// Checks CTV of a 50% yellow tint
        /// </summary>
        [Test]
        public void TestCalculateCTV_Yellow_50()
        {
            var ctvInputL = new CIELABCOORD(89.21, -2.97, 43.21);
            var actual = _ctv.CalculateCTV(_yellowSolidLab, ctvInputL, _paperLab);
            Assert.AreEqual(48.328, actual, 0.001);
        }

        /// <summary>
        /// Checks CTV of a 75% yellow tint
        /// </summary>
        [Test]
        public void TestCalculateCTV_Yellow_75()
        {
            var ctvInputL = new CIELABCOORD(87.85, -4.57, 72.43);
            var actual = _ctv.CalculateCTV(_yellowSolidLab, ctvInputL, _paperLab);
            Assert.AreEqual(77.402, actual, 0.001);
        }

        /// <summary>
        /// The paper and solids are shared by all tests. Cyan tints fall in L from paper 93.73
        /// toward 54.05. Yellow L only drops to 86.52, while b rises from -0.26 to 94.66 through
        /// 16.89, 43.21 and 72.43.
        /// </summary>
        private readonly CIELABCOORD _paperLab = new CIELABCOORD(93.73, 0.34, -0.26);
        private readonly CIELABCOORD _cyanSolidLab = new CIELABCOORD(54.05, -44.15, -45.41);
        private readonly CIELABCOORD _yellowSolidLab = new CIELABCOORD(86.52, -2.88, 94.66);
    }
}
