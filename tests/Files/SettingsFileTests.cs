/*
 * Reads and writes INI-backed settings files copied from FilesTestData: ATS2IniFile with its
 * reader, G7TolerancesIniFile and TVICurvesIniFile. FolderINIFileFactory is given the folder of
 * the copied file, so the INI objects built on it work on that copy.
 */
using System.IO;
using NUnit.Framework;

namespace ATSIICore.Tests.Files
{
    [TestFixture]
    public class SettingsFileTests
    {
        [Test]
        public void Ats2IniFile_ReadsTheSwitchesOfAnIniFileAndWritesTheSdfPathIntoIt()
        {
            string strIni = FilesTestData.CopyToNewFolder("ATSII.ini");
            ATS2IniFile iniFile = new ATS2IniFile(new FilesTestData.FolderINIFileFactory(Path.GetDirectoryName(strIni)));
            // The reader takes its switches from iniFile, so both work on the same copied
            // ATSII.ini.
            ATS2IniFileReader reader = new ATS2IniFileReader(iniFile);

            Assert.IsTrue(reader.IsSDFPrintOnAfterScan());
            Assert.IsFalse(reader.IsSVFPrintOnAfterScan());
            Assert.IsTrue(reader.GetIsTVFOnAfterScan());
            Assert.IsTrue(reader.IsContinuousMeasurementModeOn());
            Assert.AreEqual("/tmp/press/job.clf", reader.GetCLFFileName());

            // Setting the path writes it into the file itself. Both the raw text and a new
            // ATS2IniFile on the same folder see it, so nothing held in memory by iniFile is what
            // gets read.
            iniFile.SetSDFJobPath("/srv/sdf");
            StringAssert.Contains("SdfPath=/srv/sdf", File.ReadAllText(strIni));
            Assert.AreEqual("/srv/sdf", new ATS2IniFile(new FilesTestData.FolderINIFileFactory(Path.GetDirectoryName(strIni))).GetSDFJobPath());
        }

        [Test]
        public void G7ToleranceAndTviCurveIniFiles_GiveTheirValuesAndDefaultsForMissingKeys()
        {
            string strG7 = FilesTestData.CopyToNewFolder("G7Custom.ini");
            FilesTestData.FolderINIFileFactory factory = new FilesTestData.FolderINIFileFactory(Path.GetDirectoryName(strG7));
            G7TolerancesIniFile g7Tolerances = new G7TolerancesIniFile(factory);
            // Here the custom file is named after construction; g7Named gets the same file through
            // its constructor, and both must give 4.25 for cyan.
            g7Tolerances.InitCustomIniFile("G7Custom.ini");
            // the tolerance file named to the constructor is the custom file too
            G7TolerancesIniFile g7Named = new G7TolerancesIniFile(factory, "G7Custom.ini");
            TVICurvesIniFile tviCurves = new TVICurvesIniFile(new AlraLio.Utility.IniFile.TestingINIFileFactory());
            // The TVI object is built on TestingINIFileFactory but pointed at the full path of the
            // copied TVICurves.ini.
            tviCurves.SetIniFileName(FilesTestData.CopyToNewFolder("TVICurves.ini"));

            Assert.IsFalse(g7Tolerances.ErrorsInIniFile());
            Assert.AreEqual(4.25, g7Tolerances.GetCyanSolidDE());
            Assert.AreEqual(3.5, g7Tolerances.GetMagentaSolidDE());
            Assert.AreEqual(4.25, g7Named.GetCyanSolidDE());
            Assert.AreEqual(16.5, tviCurves.Get50PercentTVI());
            // Get50PercentTVI reads 16.5 from the file, while Get75PercentTVI is expected to fall
            // back to Default_TVI75.
            Assert.AreEqual(TVICurvesIniFile.Default_TVI75, tviCurves.Get75PercentTVI());
        }
    }
}
