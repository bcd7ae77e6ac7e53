/*
 * Parses a CGATS colour-certification text file and checks the job, colour bar and substrate
 * names, the calibration space, one ink's name, Lab and density, the substrate's values and the
 * patches. The other two tests first copy the file and edit the copy's text. One adds two header
 * keys, and the other writes one tint value with a decimal point.
 */
using System.IO;
using AlraLio.ColorEnumerations;
using ATSIICore.Editors;
using NUnit.Framework;

namespace ATSIICore.Tests.Files
{
    [TestFixture]
    public class ColorCertCgatsTests
    {
        [Test]
        public void ColorCertCgats_GivesTheJobInksPaperAndPatches()
        {
            ColorCertCGATSParser parser = new ColorCertCGATSParser(Path.Combine(TestContext.CurrentContext.TestDirectory, "Files", "Data", "SWOP2006_Coated5.txt"));

            Assert.AreEqual("SWOP2006_Coated5", parser.GetJobName());
            Assert.AreEqual("SWOP_Bar", parser.GetColorbarName());
            Assert.AreEqual("Coated Paper", parser.GetSubstrateName());
            Assert.AreEqual(ECalSpaceType.XRGA, parser.GetCalSpaceType());
            Assert.AreEqual("M", parser.GetInkName(1));
            Assert.AreEqual(48.0, parser.GetInkLab(1).L, 1e-9);
            Assert.AreEqual(1.45, parser.GetInkDensity(1), 1e-9);
            Assert.AreEqual(93.0, parser.GetSubstrateLab().L, 1e-9);
            Assert.AreEqual(0.07, parser.GetSubstrateDensity(), 1e-9);
            // Seven patches are read; at indices 4 and 6 they are a tint and a gray solid.
            Assert.AreEqual(7, parser.GetNumberPatches());
            Assert.AreEqual(ColorBar.EPatchType.TINT, parser.GetPatches()[4].PatchType);
            Assert.AreEqual(ColorBar.EPatchType.GRAYSOLID, parser.GetPatches()[6].PatchType);
        }

        [Test]
        public void ColorCertCgats_WithPantoneLiveColorsOfNoSpot_IsParsed()
        {
            // The file is copied to a fresh folder, so rewriting it leaves the shared data file
            // unchanged for the other tests.
            string strFile = FilesTestData.CopyToNewFolder("SWOP2006_Coated5.txt");
            // The two new keys are inserted by plain text replacement just before the CC_PROFILE
            // key; each quoted value holds an id followed by a colour name.
            File.WriteAllText(strFile, File.ReadAllText(strFile).Replace("CC_PROFILE",
                "PANTONELIVE_GUID_1\t'13ef5c92-555a-4fb4-b004-8102bf5f0156 PANTONE 300 C'\nPANTONELIVE_GUID_2\t'23ef5c92-555a-4fb4-b004-8102bf5f0156 PANTONE 301 C'\nCC_PROFILE"));

            ColorCertCGATSParser parser = new ColorCertCGATSParser(strFile);

            // The lookup uses only the colour name that follows the id in the second key.
            Assert.IsTrue(parser.IsPantoneLIVE("PANTONE 301 C"));
            // The extra keys leave the patch count unchanged at 7.
            Assert.AreEqual(7, parser.GetNumberPatches());
        }

        [Test, SetCulture("de-DE")]
        public void ColorCertCgats_UnderACommaDecimalCulture_ReadsDecimalTints()
        {
            string strFile = FilesTestData.CopyToNewFolder("SWOP2006_Coated5.txt");
            // The tint row's 50 becomes 50.00, so the value now has a decimal point that a comma
            // culture would misread.
            File.WriteAllText(strFile, File.ReadAllText(strFile).Replace("6\t50\t0", "6\t50.00\t0"));

            ColorCertCGATSParser parser = new ColorCertCGATSParser(strFile);

            Assert.AreEqual(ColorBar.EPatchType.TINT, parser.GetPatches()[4].PatchType);
            // The tint is still read as the whole percent 50.
            Assert.AreEqual(new[] { 50 }, parser.GetPatches()[4].TintPercents);
        }
    }
}
