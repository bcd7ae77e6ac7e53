/*
 * NUnit tests that run CompensateLabTargets on spectra read from a CSV beside the test binaries
 * and check the resulting Lab against fixed values within 0.001. Row 0 holds measured paper, row 1
 * stored paper, and rows 4 and 5 the black and cyan inks; each row's first field is skipped.
 * Passing null for the black CMY spectrum exercises the fixed-floor path.
 */
using NUnit.Framework;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraLio.ColorEnumerations;

namespace ATSIICore.PaperComp
{
    [TestFixture]
    public class TestLabPaperComp
    {
        private PaperLabComp _paperLabComp;
        /// <summary>
        /// Built on each access from the test directory, so the CSV must be copied to Colour/Data
        /// under the output folder.
        /// </summary>
        private static string Testfile { get { return Path.Combine(TestContext.CurrentContext.TestDirectory, "Colour", "Data", "PaperCompTest.csv"); } }
         

        [SetUp]
        public void SetUp()
        {
            // A fresh instance per test; PaperLabComp keeps no state.
            _paperLabComp = new PaperLabComp();
        }

        [Test]
        public void TestCompensateLabTargets_Black()
        {
            var lines = File.ReadAllLines(Testfile);
            var measPaperRefls = ToDoubles(lines[0].Split(',').Skip(1)).ToArray();
            var targetPaperRefls = ToDoubles(lines[1].Split(',').Skip(1)).ToArray();

            var inkColorData = new ColorData(ToDoubles(lines[4].Split(',').Skip(1)).ToArray(),
                EIllumObs.ED50_2, 
                EDensityStatus.EDENSITY_STATUS_T,
                ECalSpaceType.ECALSPACE_RELATIVE_COLORIMETRIC, DeviceMeasurementCondition.Handheld0DIFF,
                null, 0, null);

            var compLab = _paperLabComp.CompensateLabTargets(inkColorData, measPaperRefls, targetPaperRefls, null);

            Assert.AreEqual(3.006, compLab.L, 0.001);
            Assert.AreEqual(0.358, compLab.a, 0.001);
            Assert.AreEqual(-0.627, compLab.b, 0.001);
        }

        [Test]
        public void TestCompensateLabTargets_Cyan()
        {
            var lines = File.ReadAllLines(Testfile);
            var measPaperRefls = ToDoubles(lines[0].Split(',').Skip(1)).ToArray();
            var targetPaperRefls = ToDoubles(lines[1].Split(',').Skip(1)).ToArray();

            var inkColorData = new ColorData(ToDoubles(lines[5].Split(',').Skip(1)).ToArray(),
                EIllumObs.ED50_2,
                EDensityStatus.EDENSITY_STATUS_T,
                ECalSpaceType.ECALSPACE_RELATIVE_COLORIMETRIC, DeviceMeasurementCondition.Handheld0DIFF,
                null,0,null);

            var compLab = _paperLabComp.CompensateLabTargets(inkColorData,measPaperRefls,targetPaperRefls,null);

            Assert.AreEqual(50.103, compLab.L, 0.001);
            Assert.AreEqual(-39.581, compLab.a, 0.001);
            Assert.AreEqual(-46.625, compLab.b, 0.001);
        }

        /// <summary>
        /// double.Parse uses the current culture, so the CSV's decimal separator must match it; any
        /// non-numeric field throws FormatException.
        /// </summary>
        private static List<double> ToDoubles(IEnumerable<string> strArray)
        {
            return strArray.Select(str => double.Parse(str)).ToList();
        }
    }
}
