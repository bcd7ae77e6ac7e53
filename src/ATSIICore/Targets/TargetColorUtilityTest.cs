/*
 * NUnit tests for TargetColorUtility.GetTintPercentages that cover the three result lengths: a
 * solid yields none, a tint yields one, and a gray balance yields three in slot order. Each test
 * builds its color through a TargetColor factory. It uses an empty template group name and
 * ColorData holding 31 zero reflectance values, then checks the returned array's length and
 * contents. SetUp creates a fresh utility before every test, so nothing carries over between
 * cases.
 */
using System.Collections.Generic;
using NUnit.Framework;
using AlraLio.ColorEnumerations;
using AlraLio.ColorLibIII.TargetColors;

namespace ATSIICore.Targets
{
    [TestFixture]
    public class TargetColorUtilityTest
    {
        #region Setup and TearDown
        [SetUp]
        public void SetUp()
        {
            m_tcUtil = new TargetColorUtility();
        }
        #endregion // Setup and TearDown

        #region Test Cases
        [Test]
        public void testGetTintPercentagesSolid()
        {
            TemplateColorGroup tcLibSolidTemplate = new TemplateColorGroup {Name = string.Empty};
            // A solid carries no tint percentage, so slot 1 is unsupported and the utility should
            // return at once.
            var targetColorSolid = TargetColor.CreateSolid(
                "",
                tcLibSolidTemplate,
                values: new List<ColorData> {
                    new ColorData(new double[31], EIllumObs.ILLUMA_OBSTWO, EDensityStatus.STATUS_T, ECalSpaceType.CALSPACE_INTENSITYRELATIVE, null)
                }
            );

            int[] tints = m_tcUtil.GetTintPercentages(targetColorSolid);
            // The empty case must still be a real array rather than null, so callers can read
            // Length without a null check.
            Assert.IsNotNull(tints);
            Assert.AreEqual(0, tints.Length);
        }

        [Test]
        public void test_GetTintPercentageTint()
        {
            TemplateColorGroup tcLibTintTemplate = new TemplateColorGroup { Name = string.Empty };
            // tintPercentage 50 fills only the first slot, so the second check stops the walk and
            // the expected result is {50}.
            var targetColorTint = TargetColor.CreateTint(
                "",
                tcLibTintTemplate,
                values: new List<ColorData> {
                    new ColorData(new double[31], EIllumObs.ILLUMA_OBSTWO, EDensityStatus.STATUS_T, ECalSpaceType.CALSPACE_INTENSITYRELATIVE, null)
                },
                tintPercentage: 50
            );

            int[] tints = m_tcUtil.GetTintPercentages(targetColorTint);
            Assert.AreEqual(1, tints.Length);
            Assert.AreEqual(50, tints[0]);
        }

        [Test]
        public void test_GetTintPercentagesGrayBalance() 
        {
            TemplateColorGroup tcLibGreenTemplate = new TemplateColorGroup { Name = string.Empty };
            // Three strips with tints 20, 40 and 60 fill every slot, and the same template group
            // is passed for each library argument.
            var targetColor = TargetColor.CreateGrayBalance(
                tcLibGreenTemplate,
                "",
                tcLibGreenTemplate,
                values: new List<ColorData> {
                    new ColorData(new double[31], EIllumObs.ILLUMA_OBSTWO, EDensityStatus.STATUS_T, ECalSpaceType.CALSPACE_INTENSITYRELATIVE, null)
                },
                tintPercent1: 20,
                stripName2:"",
                tcLib2: tcLibGreenTemplate,
                values2: new List<ColorData> {
                    new ColorData(new double[31], EIllumObs.ILLUMA_OBSTWO, EDensityStatus.STATUS_T, ECalSpaceType.CALSPACE_INTENSITYRELATIVE, null)
                },
                tintPercent2: 40,
                stripName3:"",
                tcLib3: tcLibGreenTemplate,
                values3: new List<ColorData> {
                    new ColorData(new double[31], EIllumObs.ILLUMA_OBSTWO, EDensityStatus.STATUS_T, ECalSpaceType.CALSPACE_INTENSITYRELATIVE, null)
                },
                tintPercent3: 60);

            int[] tints = m_tcUtil.GetTintPercentages(targetColor);
            // Expects all three values back in slot order, 20, 40 and 60, which follows the order
            // of the utility's checks.
            Assert.AreEqual(3, tints.Length);
            Assert.AreEqual(20, tints[0]);
            Assert.AreEqual(40, tints[1]);
            Assert.AreEqual(60, tints[2]);
        }
        #endregion // Test Cases

        #region Variables
        /// <summary>
        /// Replaced in SetUp before each test.
        /// </summary>
        private TargetColorUtility m_tcUtil;
        #endregion // Variables
    }
}
