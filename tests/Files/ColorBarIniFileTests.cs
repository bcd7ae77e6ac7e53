/*
 * Loads Files/Data/ColorBar.ini into a colour bar definition and checks each of its three patches.
 * It checks the solid's type and width, the ink well and tint of the 50 % patch, and the wells and
 * disabled flag of the overprint.
 */
using System.IO;
using ColorBar;
using NUnit.Framework;

namespace ATSIICore.Tests.Files
{
    [TestFixture]
    public class ColorBarIniFileTests
    {
        [Test]
        public void ColorBarIni_GivesThePatchesItDefines()
        {
            ColorBarDefinition colorBar = new ColorbarDefinitionFromIniFile(Path.Combine(TestContext.CurrentContext.TestDirectory, "Files", "Data", "ColorBar.ini"));

            Assert.AreEqual(3, colorBar.PatchCount);
            Assert.AreEqual(EPatchType.SOLID, colorBar.GetPatch(0).Type);
            Assert.AreEqual(5.5, colorBar.GetPatch(0).WidthMM);
            // Patch indices start at zero, so patch 1 is the second patch, on well 2 at 50 %.
            CollectionAssert.AreEqual(new[] { 2 }, colorBar.GetPatch(1).GetInkwellsForPatch());
            CollectionAssert.AreEqual(new[] { 50 }, colorBar.GetPatch(1).GetTintsForPatch());
            Assert.AreEqual(EPatchType.OVERPRINT, colorBar.GetPatch(2).Type);
            // The overprint lists both of its wells, 1 and 2, in that order, and is disabled.
            CollectionAssert.AreEqual(new[] { 1, 2 }, colorBar.GetPatch(2).GetInkwellsForPatch());
            Assert.IsFalse(colorBar.GetPatch(2).Enabled);
        }
    }
}
