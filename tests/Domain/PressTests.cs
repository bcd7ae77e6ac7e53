/*
 * Reads a press from the [Press] section of Domain/Data/Press.ini through PressFactory and checks
 * its name and zone geometry. It also checks how PressUtility divides the press's ten ink units
 * into top and bottom wells. A second test parses the mock's ink wells with
 * PnlPressInkWellsUtility and expects no bottom wells.
 */
using System.IO;
using AlraLio.Utility.IniFile;
using ATSIICore;
using ATSIICore.Inks;
using NUnit.Framework;
using PressInterface;

namespace ATSIICore.Tests.Domain
{
    /// <summary>A press read from the [Press] section of an INI file, its ink units split at the tumbler.</summary>
    [TestFixture]
    public class PressTests
    {
        [Test]
        public void Create_PerfectingPressFromIni_SplitsTenUnitsAtTheTumbler()
        {
            // The INI file is read from the Domain/Data folder under the test assembly's
            // directory.
            string strIni = Path.Combine(TestContext.CurrentContext.TestDirectory, "Domain", "Data", "Press.ini");

            Press press = PressFactory.Create(new FormattedINIFile(strIni));
            PressUtility utility = new PressUtility(press, 16, false, new TestableApplicationOptions());

            Assert.IsInstanceOf<PressPerfected>(press);
            Assert.AreEqual("Heidelberg XL 106", press.GetPressName());
            // The zone count is put in the same double array as the two widths, so 32 is compared
            // as 32.0.
            Assert.AreEqual(new[] { 32.5, 40, 32 }, new[] { press.ZoneWidth, press.AlleyZoneWidth, press.ZoneCount });
            // Ten units split as 4 on top and 6 at the bottom.
            Assert.AreEqual(4, utility.GetNumTopInkWells());
            Assert.AreEqual(6, utility.GetNumBottomInkWells());
            // The bottom wells start at location 5, the first place after the 4 top wells.
            Assert.AreEqual(5, utility.GetStartLocationForInkWells(false));
        }

        [Test]
        public void ParsePressAndInkWells_NoBottomInkWells_CountsNoBottomInkWells()
        {
            PnlPressInkWellsUtility utility = new PnlPressInkWellsUtility();

            // The mock's wells are passed with null as the second argument.
            utility.ParsePressAndInkWells(new InkWellsMock(), null);

            Assert.AreEqual(0, utility.GetPressInkWellAmountBottom());
        }
    }
}
