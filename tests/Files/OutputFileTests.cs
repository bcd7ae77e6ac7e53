/*
 * Each test writes output files for a MeasuredJob and reads them back. SetUp copies ATSII.ini into
 * a fresh folder, wraps it as the job's INI file and builds the job, so every test starts from
 * unchanged settings. A test switches output kinds on or off through the INI wrapper and builds a
 * FileWriterVisitor whose output folder is that same folder. It then triggers the writing, either
 * with OnMeasurementDoneEvent(3, 4) or through TVFFileHandler for a job load, and checks the text
 * the files contain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using ATSIICore.FileWriters;
using ATSIICore.OutputGenerator;
using ATSIICore.Sheets;
using NUnit.Framework;

namespace ATSIICore.Tests.Files
{
    [TestFixture]
    public class OutputFileTests
    {
        /// <summary>
        /// A plain settings holder; the CLC test reads CLCFile back after the run to see what the
        /// writer put there.
        /// </summary>
        private class ClcOptions : ICLCOutputOptions
        {
            public string CLCFile { get; set; }
            public bool ProduceCLCFile { get; set; }
            public string CLCExecutablePath { get; set; }
        }

        private class OutputFolder : FileLocationHelper
        {
            private readonly string m_strDir;

            public OutputFolder(string strDir)
                : base(false, EApplicationType.None, false)
            {
                m_strDir = strDir;
            }

            /// <summary>
            /// Writers that have no directory of their own write here, which the last test depends
            /// on for its TVF file.
            /// </summary>
            public override string GetFileWriterDirectory()
            {
                return m_strDir;
            }
        }

        private string m_strDir;
        private ATS2IniFile m_iniFile;
        private MeasuredJob m_measured;

        [SetUp]
        public void SetUp()
        {
            // The folder holding the ATSII.ini copy also becomes the output folder.
            m_strDir = Path.GetDirectoryName(FilesTestData.CopyToNewFolder("ATSII.ini"));
            m_iniFile = new ATS2IniFile(new FilesTestData.FolderINIFileFactory(m_strDir));
            m_measured = new MeasuredJob(m_iniFile);
        }

        private FileWriterVisitor CreateVisitor()
        {
            return CreateVisitor(new ClcOptions(), false);
        }

        private FileWriterVisitor CreateVisitor(ClcOptions clcOptions, bool bBelrero)
        {
            // The same density map is passed for both density arguments.
            return new FileWriterVisitor(m_measured.Job, bBelrero, false, clcOptions, new CLCProcess(clcOptions), m_measured.Densities, m_measured.Densities,
                new FileWriterCLFFactory(), new JobAndDensityInfoHolderFactory(), m_iniFile, new FileWriterCLFUtility(), false,
                new SVFLastSheetColorbarSegmentGetter(), new Util.PressToolOptionsFromIniFile(new AlraLio.Utility.IniFile.TestingINIFileFactory()),
                new OutputFolder(m_strDir));
        }

        [Test]
        public void AfterScan_WritesTheSdfSvfAndXmlFilesTheIniSwitchesOn()
        {
            // CLF output is off, so this run writes only the SDF, SVF and XML files.
            m_iniFile.SetIsCLFOnAfterScan(false);
            m_iniFile.SetSDFFileName(Path.Combine(m_strDir, "scan.sdf"));
            m_iniFile.SetIsSVFOnAfterScan(true);
            m_iniFile.SetSVFFileDirectory(m_strDir);
            m_iniFile.SetIsXMLOnAfterScan(true);
            m_iniFile.SetXMLFileDirectory(m_strDir);

            FileWriterVisitor visitor = CreateVisitor();
            // per ink and zone: a density that SheetAverages averages for the sheet, a best match and a CTV
            ZoneAverages zoneAverages = new ZoneAverages();
            List<BestMatchDataForZone> bestMatches = new List<BestMatchDataForZone>();
            List<CTVDataForZone> ctvs = new List<CTVDataForZone>();
            foreach (string strInk in new[] { "Cyan", "Magenta" })
            {
                AveragedCalculationItem density = new AveragedCalculationItem(EAttributeType.ATTRIBUTE_DENSITY, new ColorKey(strInk, "Process"));
                density.Reset();
                // The means are (1.36 + 1.42 + 1.33) / 3 = 1.37 for cyan and (1.30 + 1.35 + 1.40)
                // / 3 = 1.35 for magenta, the averages the XML must hold.
                double[] arrDensity = strInk == "Cyan" ? new[] { 1.36, 1.42, 1.33 } : new[] { 1.30, 1.35, 1.40 };
                for (int iZone = 2; iZone <= 4; iZone++)
                {
                    double dDensity = arrDensity[iZone - 2];
                    density.NewCalculatedZoneEvent(iZone, new AverageCalculatedValue(dDensity));
                    // The fourth argument, density × 2, is what appears as DeltaE: cyan in zone 2
                    // gives 1.36 × 2 = 2.72.
                    bestMatches.Add(new BestMatchDataForZone(strInk, "Process", iZone, dDensity * 2, 4.0, dDensity + 0.1, 0.5));
                    // The CTV for the 50 % tint is density × 30: cyan 1.36 × 30 = 40.80, and
                    // magenta 1.40 × 30 = 42.00.
                    ctvs.Add(new CTVDataForZone(strInk, "Process", iZone, 50, dDensity * 30));
                }
                zoneAverages.AddAveragedCalculationItem(density);
            }
            visitor.SetBestMatchData(bestMatches);
            visitor.SetCTVData(ctvs);
            // Averages are taken over zones 2 to 4 under M1.
            visitor.SetSheetAverages(new SheetAverages().GetSheetAverages(m_measured.Job.GetTarTolsWrapper(), DeviceMeasurementCondition.M1,
                zoneAverages, 2, 4, m_measured.Job));

            // 3 and 4 are the zones in which MeasuredJob's sheet was measured.
            visitor.OnMeasurementDoneEvent(3, 4);

            string[] sdf = File.ReadAllLines(Path.Combine(m_strDir, "scan.sdf"));
            Assert.AreEqual(new[] { "Brochure", "Run 1" }, new[] { sdf[0], sdf[1] });
            // Patch 0, the cyan solid S1, in zone 3 at 3 × 32.5 = 97.5 mm.
            Assert.Contains("0         0.227     0.596     0.125     0.075     S1        3         97.500    ", sdf);
            // Patch 2, the overprint O12 of wells 1 and 2, in zone 4 at 4 × 32.5 + 2 × 5 = 140 mm.
            Assert.Contains("2         0.600     0.953     0.506     0.308     O12       4         140.000   ", sdf);
            // The SVF file is named after the job and the run name: "Brochure_Run 1.svf".
            string strSvf = File.ReadAllText(Path.Combine(m_strDir, "Brochure_Run 1.svf"));
            StringAssert.Contains("PressName:\tSM 74", strSvf);
            StringAssert.Contains("\n2\t4\t140.00\tOverprint\t1+2\tFALSE\t", strSvf);
            XDocument xml = XDocument.Load(Path.Combine(m_strDir, "Run 1_Brochure_001.xml"));
            Assert.AreEqual("Run 1", (string)xml.Root.Element("Sheet").Attribute("JobName"));
            // The third Patch element of the first colour bar is the 50 % tint.
            XElement tint = xml.Root.Element("ColorBars").Elements("ColorBar").First().Elements("Patch").ElementAt(2);
            Assert.AreEqual("Tint50", (string)tint.Attribute("Type"));
            Assert.AreEqual("0.343", (string)tint.Element("Density").Attribute("M"));
            // The inks are sorted, so the check does not depend on the order in which they are
            // written.
            Assert.AreEqual(new[] { "Cyan 1.37", "Magenta 1.35" }, xml.Root.Element("Averages").Element("Density").Elements("Ink")
                .Select(ink => (string)ink.Element("InkName") + " " + (string)ink.Element("Average")).OrderBy(str => str).ToArray());
            // Turns each Ink element of a section into "name zone:value ..." in document order.
            Func<string, string, string[]> perInk = (strSection, strValue) => xml.Root.Element(strSection).Elements("Ink").Select(ink => (string)ink.Element("InkName")
                + string.Concat(ink.Elements("Zone").Select(zone => " " + (string)zone.Element("ZoneNum") + ":" + (string)zone.Element(strValue)))).ToArray();
            // Magenta's values appear without trailing zeros, while the SCTV values below always
            // have two decimals.
            Assert.AreEqual(new[] { "Cyan 2:2.72 3:2.84 4:2.66", "Magenta 2:2.6 3:2.7 4:2.8" }, perInk("BestMatchInformation", "DeltaE"));
            Assert.AreEqual(new[] { "Cyan 2:40.80 3:42.60 4:39.90", "Magenta 2:39.00 3:40.50 4:42.00" }, perInk("SCTVInformation", "SCTV"));
        }

        [Test]
        public void AfterScan_PatchesWithoutADensityInTheirZone_GetDashesForTheMeasuredDensitiesInTheSvf()
        {
            m_iniFile.SetSDFPrintOnAfterScan(false);
            m_iniFile.SetIsCLFOnAfterScan(false);
            m_iniFile.SetIsSVFOnAfterScan(true);
            m_iniFile.SetSVFFileDirectory(m_strDir);
            // Emptying the density map leaves no measured density for any patch.
            m_measured.Densities.ClearValues();

            CreateVisitor().OnMeasurementDoneEvent(3, 4);

            string strSvf = File.ReadAllText(Path.Combine(m_strDir, "Brochure_Run 1.svf"));
            // density difference, colour difference, target density and colour, then the measured densities: none known
            StringAssert.Contains("\n0\t3\t97.50\tSolid\t1\tFALSE\t--" + string.Concat(Enumerable.Repeat("\t--", 22)) + "\t84.11\t", strSvf);
        }

        [Test]
        public void AfterScan_WritesTheClfFileOfTheSheet()
        {
            m_iniFile.SetSDFPrintOnAfterScan(false);
            // Only the CLF file name is set here; SDF printing is off.
            m_iniFile.SetCLFFileName(Path.Combine(m_strDir, "press.clf"));

            CreateVisitor().OnMeasurementDoneEvent(3, 4);

            string strClf = File.ReadAllText(Path.Combine(m_strDir, "press.clf"));
            // The header lines end in "\r\r\n", while the unit and data lines below end in "\r\n".
            StringAssert.Contains("ProjectName=Brochure\r\r\nJobName=Run 1\r\r\nSheetID=1\r\r\n", strClf);
            StringAssert.Contains("Unit1 = Cyan, 84.109 -30.180 -16.354 Cyan\r\n", strClf);
            // The zone 3 row has the same four densities as the SDF's first patch row.
            StringAssert.Contains("\r\n3     0.227  0.596  0.125  0.075  ", strClf);
            StringAssert.Contains("\r\n4     83.907  -28.419  -15.952  ", strClf);
        }

        [Test]
        public void AfterScan_OnBelreroWithClcOn_LaunchesTheClcProgramForTheClfFile()
        {
            m_iniFile.SetSDFPrintOnAfterScan(false);
            m_iniFile.SetCLFFileName(Path.Combine(m_strDir, "press.clf"));
            // CLC output is on, but the program path points to a file that does not exist in the
            // folder, so the launch must fail.
            ClcOptions clcOptions = new ClcOptions { ProduceCLCFile = true, CLCExecutablePath = Path.Combine(m_strDir, "no-clc-here") };

            // Assert.Throws needs the exact type, System.Exception, which wraps the launch error.
            System.Exception launchError = Assert.Throws<System.Exception>(() => CreateVisitor(clcOptions, true).OnMeasurementDoneEvent(3, 4));

            Assert.IsInstanceOf<System.ComponentModel.Win32Exception>(launchError.InnerException);
            // The CLF file was written and recorded as CLCFile before the launch failed.
            Assert.AreEqual(Path.Combine(m_strDir, "press.clf"), clcOptions.CLCFile);
            Assert.IsTrue(File.Exists(clcOptions.CLCFile));
        }

        [Test]
        public void LoadingTheJob_WritesTheSetupTvfFile()
        {
            // The TVF file goes into a "tvf" subfolder of the output folder.
            m_iniFile.SetTVFFileDirectory(Path.Combine(m_strDir, "tvf"));
            Jobs.Job job = m_measured.Job;
            TVFFileHandler handler = new TVFFileHandler(job, CreateVisitor(),
                new SheetStateController(job.GetSheetsModelVisitor(), false, job.GetSheetStateMode()));

            // The first LoadJob call writes the file and returns true.
            Assert.IsTrue(handler.Handle(ETVFStartActivity.LoadJob, true));

            string strTvf = File.ReadAllText(Path.Combine(m_strDir, "tvf", "Brochure_Run 1.tvf"));
            StringAssert.Contains("Mode:\tSetup", strTvf);
            // The row for well 2 holds Magenta, M and its target density of 1.40.
            StringAssert.Contains("\n2\tMagenta\tM\t--\t--\t1.40\t--\t", strTvf);
            // A second LoadJob call for the same job returns false.
            Assert.IsFalse(handler.Handle(ETVFStartActivity.LoadJob, true));
        }

        [Test]
        public void LoadingTheJob_WithoutATvfDirectory_WritesTheTvfFileIntoTheOutputFolder()
        {
            // With an empty TVF directory, the file lands in the folder that OutputFolder returns.
            m_iniFile.SetTVFFileDirectory("");
            Jobs.Job job = m_measured.Job;
            TVFFileHandler handler = new TVFFileHandler(job, CreateVisitor(),
                new SheetStateController(job.GetSheetsModelVisitor(), false, job.GetSheetStateMode()));

            Assert.IsTrue(handler.Handle(ETVFStartActivity.LoadJob, true));

            StringAssert.Contains("Mode:\tSetup", File.ReadAllText(Path.Combine(m_strDir, "Brochure_Run 1.tvf")));
        }
    }
}
