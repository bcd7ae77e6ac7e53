/*
 * Checks that a production scan writes a PCPO svf file that carries the sheet's barcode while a
 * make-ready scan writes none, and that an old SOAP paper target imports as a TargetPaper while a
 * SOAP file holding another type is refused.
 */
using System.Collections.Specialized;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using ATSIICore.Data.ImportPreprocessor;
using ATSIICore.OutputGenerator;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using ColorBar;
using NUnit.Framework;

namespace ATSIICore.Tests.Files
{
    [TestFixture]
    public class ScanAndLegacyFileTests
    {
        /// <summary>
        /// Option stub whose properties stay null or false, so no CLC file is requested.
        /// </summary>
        private class ClcOff : ICLCOutputOptions
        {
            public string CLCFile { get; set; }
            public bool ProduceCLCFile { get; set; }
            public string CLCExecutablePath { get; set; }
        }

        [Test]
        public void AfterProductionScan_WritesThePcpoSvfFileWithTheSheetBarcode()
        {
            // Copies the ini file into a fresh folder. The PCPO directory is set to that same
            // folder, so the svf file lands there.
            string strDir = Path.GetDirectoryName(FilesTestData.CopyToNewFolder("ATSII.ini"));
            ATS2IniFile iniFile = new ATS2IniFile(new FilesTestData.FolderINIFileFactory(strDir));
            // Only the PCPO output is switched on after a scan; SDF printing and CLF are switched
            // off.
            iniFile.SetSDFPrintOnAfterScan(false);
            iniFile.SetIsCLFOnAfterScan(false);
            iniFile.SetIsPCPOOnAfterScan(true);
            iniFile.SetPCPODirectory(strDir);
            MeasuredJob measured = new MeasuredJob(iniFile);
            ((Sheets.Sheet)measured.Job.GetSheetsModelVisitor().GetElement(0)).Barcode = "4006381333931";
            ClcOff clcOptions = new ClcOff();
            // The same density object is passed for both density arguments.
            FileWriterVisitor visitor = new FileWriterVisitor(measured.Job, false, false, clcOptions, new CLCProcess(clcOptions), measured.Densities, measured.Densities,
                new FileWriterCLFFactory(), new JobAndDensityInfoHolderFactory(), iniFile, new FileWriterCLFUtility(), false,
                new SVFLastSheetColorbarSegmentGetter(), new Util.PressToolOptionsFromIniFile(new AlraLio.Utility.IniFile.TestingINIFileFactory()),
                new FileLocationHelper(false, EApplicationType.None, false));
            string strFile = Path.Combine(strDir, "Run 1_Brochure_001.svf");

            // The job still starts in make-ready mode, which the assert message below relies on.
            visitor.OnMeasurementDoneEvent(3, 4);
            Assert.IsFalse(File.Exists(strFile), "no PCPO file for a make-ready scan");
            // Only after the switch to production does the same event write the file.
            measured.Job.GetSheetStateMode().SetCurrentMode(Sheets.ESheetState.EProduction);
            visitor.OnMeasurementDoneEvent(3, 4);

            string strPcpo = File.ReadAllText(strFile);
            // A leading "\n" pins the tab-separated key to the start of a line.
            StringAssert.Contains("\nSheetNumber:\t1", strPcpo);
            StringAssert.Contains("\nBarcode:\t4006381333931", strPcpo);
            StringAssert.Contains("\n2\t4\t140.00\tOverprint\t1+2\tFALSE\t", strPcpo);
        }

        private class PlainImportPreProcessor : ITargetImportPreProcessor
        {
            public IStream GetProcessedStream(Stream fStream)
            {
                // Wraps the stream unchanged, so the legacy serializer reads the file exactly as
                // it is stored.
                return new TestableStream(fStream);
            }
        }

        [Test]
        public void OldSoapPaperTarget_IsImportedAsTheCurrentPaperTarget()
        {
            ATSIICore.Data.TargetSerializer<Target, object> serializer = new ATSIICore.Data.TargetSerializer<Target, object>(
                new LegacyImport.TargetSerializer<object, object>(new PlainImportPreProcessor()));

            TargetPaper paper = (TargetPaper)serializer.Deserialize(Path.Combine(TestContext.CurrentContext.TestDirectory, "Files", "Data", "OldPaperTarget.xml"));

            Assert.AreEqual("Coated paper", paper.TargetColor.ColorName);
            Assert.AreEqual(EPatchType.PAPER, paper.TargetColor.ColorType);
            Assert.AreEqual(92.5, paper.TargetColor.ColorData.GetLab().L);
            Assert.AreEqual(80.3, paper.TargetColor.ColorData.GetRefls()[1]);
            TarTolData paperL = paper.GetPaperLTarTol(DeviceMeasurementCondition.M1);
            // Target, action tolerance and control tolerance of the paper L value. The target
            // equals the Lab L asserted above.
            Assert.AreEqual(new[] { 92.5, 2, 4 }, new[] { paperL.Target, paperL.ActionTolerance, paperL.ControlTolerance });
            Assert.AreEqual(5, paper.GetPaperTarTolDeltaE(DeviceMeasurementCondition.M1).ControlTolerance);

            // an old SOAP file that holds no target but a list of names: its type is not built
            string strList = Path.Combine(Path.GetDirectoryName(FilesTestData.CopyToNewFolder("ATSII.ini")), "List.xml");
            using (FileStream stream = File.Create(strList))
            {
                // Writes a real SOAP file, but one that holds a StringCollection rather than a
                // target.
                new SoapFormatter().Serialize(stream, new StringCollection { "Coated paper" });
            }
            // The serializer rejects it with SerializationException instead of returning an
            // object.
            Assert.Throws<SerializationException>(() => serializer.Deserialize(strList));
        }
    }
}
