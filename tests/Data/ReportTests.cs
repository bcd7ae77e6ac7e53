using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AlraLio.Utility.Collections;
using ATSIICore.Jobs;
using ATSIICore.Report;
using ATSIICore.Report.UI;
using ATSIICore.SheetReport;
using GenericGUI;
using NUnit.Framework;
using Rhino.Mocks;

namespace ATSIICore.Tests.Data
{
    /// <summary>
    /// The sheet report and the job report rendered once from job 84 (tests/Data/Data/Job84Sheets.xml, three measured
    /// sheets) through the shipped layouts and the report generator, and the density-only switch of the options dialog.
    /// </summary>
    [TestFixture]
    public class ReportTests
    {
        /// <summary>
        /// Root folder of the current test, set anew by each SetUp so that no output file outlives
        /// its test.
        /// </summary>
        private string _strFolder;

        [SetUp]
        public void SetUp()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each test gets a folder name
            // that no earlier or concurrent run uses.
            _strFolder = Path.Combine(Path.GetTempPath(), "ATSIICoreReports-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_strFolder);
        }

        [TearDown]
        public void TearDown()
        {
            // The recursive delete removes everything the test wrote, including the "out"
            // subfolder of the sheet test.
            Directory.Delete(_strFolder, true);
        }

        [Test]
        public void SheetReport_LocksTheJobAndRendersTheChosenSheetToPdf()
        {
            var jobs = new Jobs();
            // The export dialog of this shower always answers this path, so the test reads the PDF
            // back from here.
            var shower = new FileShower(Path.Combine(_strFolder, "out", "sheet.pdf"));
            // The same Jobs instance serves as data source and as the locker's source, so both
            // lock and unlock calls are recorded in jobs.Calls.
            var generator = new SheetReportGenerator(new ReportGenerator("SheetReport"), jobs, new JobLocker(jobs, shower),
                new MeasuredSheets(), new ResourceBundleATSIICore());
            var attributes = new Dictionary<EAttributeType, bool> { { EAttributeType.ATTRIBUTE_DENSITY, true }, { EAttributeType.ATTRIBUTE_DELTAE_CIE2000, false } };

            // Job id 84 reaches MeasuredSheets.Initialize, which asserts it, and 2 is the sheet
            // number that GetXmlReport then extracts. The report XML goes into the temp folder.
            generator.Generate(84, "Spring", "Brochures", 2, false, true, true, attributes, Layout("SheetReport.rdlx"),
                Path.Combine(_strFolder, "SheetReport.xml"), shower, true);

            Assert.IsNull(shower.Error);
            // Project, job and sheet number make up the suggested name: "Brochures", "Spring" and
            // 2 give "Brochures_Spring_Sheet2.pdf".
            Assert.AreEqual("Brochures_Spring_Sheet2.pdf", shower.DefaultName);
            Assert.AreEqual(shower.FileName, generator.ReportFileName);
            // Exactly one lock followed by one unlock. Each makes one GetJobName call, which
            // matches the Repeat.Twice expectation of the strict mock in GetIJobInfo.
            Assert.AreEqual("lock Spring, unlock Spring", string.Join(", ", jobs.Calls));
            // The asserts below read the raw PDF as text and look for its show-text operators of
            // the form "(text) Tj".
            string strPdf = File.ReadAllText(shower.FileName);
            StringAssert.StartsWith("%PDF-1.4", strPdf);
            StringAssert.Contains("(SheetReport) Tj", strPdf);
            StringAssert.Contains("(      Zone Number=1: 1.52) Tj", strPdf);
            // 1.41 is one of the Cyan readings of the data file, as the job test lists them, and
            // it must not appear in the PDF of this one sheet.
            StringAssert.DoesNotContain("1.41", strPdf);
        }

        [Test]
        public void JobReport_RendersTheStatisticsOfTheJobsMeasuredSheetsToPdf()
        {
            var results = new JobColorResults();
            var job = new XmlDocument();
            job.Load(DataFile("Job84Sheets.xml"));
            // Each Zone sits in a DENSITY element that carries Target. That element's parent is
            // the colour element with Library and Name, and the colour's parent holds a Sheet
            // child with a Number attribute.
            foreach (XmlElement zone in job.SelectNodes("//DENSITY/Zone"))
            {
                var color = (XmlElement)zone.ParentNode.ParentNode;
                int iSheet = int.Parse(((XmlElement)color.ParentNode.SelectSingleNode("Sheet")).GetAttribute("Number"));
                double dTarget = double.Parse(((XmlElement)zone.ParentNode).GetAttribute("Target"), CultureInfo.InvariantCulture);
                double dValue = double.Parse(zone.InnerText, CultureInfo.InvariantCulture);
                // A reading counts as out when it lies more than 0.06 from its target, the same
                // 0.06 that is passed as the last tolerance.
                results.AddColorResult(iSheet, color.GetAttribute("Library"), color.GetAttribute("Name"), EAttributeType.ATTRIBUTE_DENSITY,
                    dValue, Math.Abs(dValue - dTarget) > 0.06, 0.03, 0.06, dTarget);
            }
            // The generator calls this with the set of selected attributes, so the XML is built
            // only when the report is rendered.
            GetReportDelegate getter = setAttributes => JobReportXml(results, setAttributes);
            var shower = new FileShower(Path.Combine(_strFolder, "job.pdf"));
            var attributes = new Dictionary<EAttributeType, bool> { { EAttributeType.ATTRIBUTE_DENSITY, true } };

            new ReportGenerator("JobSummaryReport").GenerateReport("Brochures_Spring.pdf", "JobSummaryReport", attributes, getter,
                Layout("JobSummaryReport.rdlx"), Path.Combine(_strFolder, "JobSummaryReport.xml"), shower);

            string strPdf = File.ReadAllText(shower.FileName);
            StringAssert.Contains("(  Job Sheets=3: ) Tj", strPdf);
            // A worked example with the six Cyan readings: they sum to 8.76, and 8.76 / 6 = 1.460.
            // The squared deviations sum to 0.008, and the square root of 0.008 / 5 is 0.040, a
            // sample deviation. Exactly one reading was flagged out.
            StringAssert.Contains("(  Color Name=Cyan Attribute=ATTRIBUTE_DENSITY Average=1.460 Minimum=1.410 Maximum=1.520 StdDev=0.040 KeysOut=1: ) Tj", strPdf);
            StringAssert.Contains("(  Color Name=Magenta Attribute=ATTRIBUTE_DENSITY Average=1.397 Minimum=1.360 Maximum=1.440 StdDev=0.030 KeysOut=0: ) Tj", strPdf);
            StringAssert.Contains("(  Job Attribute=ATTRIBUTE_DENSITY StdDev=0.034: ) Tj", strPdf);
            // the job's statistics leave each colour's readings as they were measured
            Assert.AreEqual(new[] { 1.41, 1.43, 1.52, 1.49, 1.46, 1.45 }, results.GetJobAttributeColorResultsFor(new ColorKey("Cyan", "Process"))
                .GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues);
        }

        [Test]
        public void DensityOnlyController_ShowsTheDialogForTheJobsMeasurement()
        {
            // Only job 84 is marked density-only, because IsJobDensityOnlyJob compares ids and so
            // answers false for 85.
            var jobs = new Jobs { DensityOnlyJobID = 84 };
            var view = new DensityOnlyView();
            // The controller reaches the data source through the factory, which returns this same
            // Jobs instance.
            var controller = new ReportDensityOnlyController(view, new JobsFactory(jobs));

            controller.UpdateDensityOnlyView(84);
            // DensityOnly is null until SetDensityOnly is called, so a true or false here also
            // proves the controller pushed a value into the view.
            Assert.AreEqual(true, view.DensityOnly);
            controller.UpdateDensityOnlyView(85);
            Assert.AreEqual(false, view.DensityOnly);
        }

        [Test]
        public void AttributesPanel_DeltaEBoxTogglesEveryDeltaEOfTheMap()
        {
            var map = new Dictionary<EAttributeType, bool>
            {
                { EAttributeType.ATTRIBUTE_DENSITY, true }, { EAttributeType.ATTRIBUTE_DELTAE_LAB, true }, { EAttributeType.ATTRIBUTE_DELTAE_CMC, true },
                { EAttributeType.ATTRIBUTE_DELTAE_CIE94, true }, { EAttributeType.ATTRIBUTE_DELTAE_CIE2000, true }
            };
            using (var panel = new PnlAttributes())
            {
                int iToggled = 0;
                // Counts the toggle notifications, so the test can check that one click raises
                // exactly one.
                panel.eCheckBoxSelectionToggledDelegate += () => iToggled++;
                panel.InitForm(map);
                // Searching all children finds the box even when it is nested. Indexing [0] throws
                // if no control has that name.
                Control deltaE = panel.Controls.Find("m_cbxDeltaE", true)[0];

                // OnClick is protected on Control, so it is called through reflection to raise
                // Click as a user click would, without showing the panel.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(deltaE, new object[] { EventArgs.Empty });

                Assert.AreEqual(1, iToggled);
                // The values are compared in the map's enumeration order: density, then the four
                // DeltaE types. One click on the DeltaE box clears all four DeltaE entries and
                // leaves density true.
                Assert.AreEqual(new[] { true, false, false, false, false }, new List<bool>(panel.AttributeTypesToSelectionMap.Values).ToArray());
            }
        }

        // A job report document the way a layout reads it: per colour and selected attribute its statistics, then the job's.
        private static XmlDocument JobReportXml(JobColorResults results, Set setAttributes)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Report");
            doc.AppendChild(root);
            // The Job element with a Sheets attribute is the first child, and the per-colour
            // elements follow it.
            root.AppendChild(doc.CreateElement("Job")).Attributes.Append(doc.CreateAttribute("Sheets")).Value = results.NumberSheets.ToString();
            var calculator = new JobColorResultCalculator();
            foreach (ColorKey key in results.ColorKeys)
            {
                foreach (EAttributeType attribute in setAttributes)
                {
                    JobColorResult result = results.GetJobAttributeColorResultsFor(key).GetColorResultFor(attribute);
                    // This is called before any statistic is read from result on the next line.
                    // The test's last assert shows that ActualValues stay as they were measured.
                    calculator.CalculateJobColorResultValuesFromActualValues(result);
                    AddElement(root, "Color", "Name", key.ColorName, "Attribute", attribute.ToString(), "Average", F(result.AverageValue),
                        "Minimum", F(result.MinimumActualValue), "Maximum", F(result.MaximumActualValue), "StdDev", F(result.StandardDeviation),
                        "KeysOut", result.KeysOut.ToString());
                }
            }
            // Combines the per-colour results into one result per attribute for the whole job. The
            // layout reads this as the Job line with StdDev.
            JobAttributeColorResults job = new JobColorResultsAverager().AverageAttributeResults(results);
            foreach (EAttributeType attribute in job.AttributeTypes)
            {
                AddElement(root, "Job", "Attribute", attribute.ToString(), "StdDev", F(job.GetColorResultFor(attribute).StandardDeviation));
            }
            return doc;
        }

        private static void AddElement(XmlElement parent, string strName, params string[] nameValues)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(strName);
            // nameValues holds name and value pairs. An odd length makes nameValues[i + 1] go out
            // of range on the last name.
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                element.SetAttribute(nameValues[i], nameValues[i + 1]);
            }
            parent.AppendChild(element);
        }

        private static string F(double dValue)
        {
            // Always three decimals with a "." separator, whatever the culture of the machine:
            // 1.46 becomes "1.460", the form the PDF asserts expect.
            return dValue.ToString("0.000", CultureInfo.InvariantCulture);
        }

        private static string DataFile(string strName)
        {
            // The data files lie in Data/Data below the test output directory.
            return Path.Combine(TestContext.CurrentContext.TestDirectory, "Data", "Data", strName);
        }

        // The layout shipped with the library: in the report styles folder of the output once the library copies it there, else in src/.
        private static string Layout(string strName)
        {
            string strBeside = Path.Combine(TestContext.CurrentContext.TestDirectory, "Reports", "ReportStyles", strName);
            // If the copy beside the tests is missing, the path climbs four levels up from the
            // test directory into src.
            return File.Exists(strBeside) ? strBeside
                : Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "src", "Reports", "ReportStyles", strName));
        }

        // The sheets of job 84 as the sheet report data source gives one of them: the sheet the generator initialises.
        private class MeasuredSheets : ISheetReportXmlBuilder
        {
            /// <summary>
            /// Set by Initialize, which must run before GetXmlReport. Until then it is 0.
            /// </summary>
            private int _iSheetNumber;

            public void Initialize(int jobId, bool front, int sheetNumber, bool actualModel)
            {
                Assert.AreEqual(84, jobId);
                _iSheetNumber = sheetNumber;
            }

            public XmlDocument GetXmlReport(Set attributes)
            {
                var job = new XmlDocument();
                job.Load(DataFile("Job84Sheets.xml"));
                var doc = new XmlDocument();
                // The XPath picks the Report whose Sheet child has this Number. The file is
                // reloaded on each call, and the attribute set is not used.
                doc.AppendChild(doc.ImportNode(job.SelectSingleNode("/Job/Report[Sheet/@Number='" + _iSheetNumber + "']"), true));
                return doc;
            }
        }

        private class Jobs : DBJobDataSource
        {
            public readonly List<string> Calls = new List<string>();
            /// <summary>
            /// Read only by IsJobDensityOnlyJob. Left at 0 unless a test sets it.
            /// </summary>
            public int DensityOnlyJobID;

            public override IJobInfoDB GetIJobInfo(string strJobName, string strProjectName)
            {
                // CreateMock gives a strict Rhino mock, so a third GetJobName call, or any other
                // call, throws instead of answering.
                var mocks = new MockRepository();
                IJobInfoDB job = mocks.CreateMock<IJobInfoDB>();
                Expect.Call(job.GetJobName()).Return(strJobName).Repeat.Twice();
                mocks.ReplayAll();
                return job;
            }

            public override void LockJob(IJobInfoDB job)
            {
                Calls.Add("lock " + job.GetJobName());
            }

            public override void UnlockJob(IJobInfoDB job)
            {
                Calls.Add("unlock " + job.GetJobName());
            }

            public override bool IsJobDensityOnlyJob(int iJobID)
            {
                return iJobID == DensityOnlyJobID;
            }
        }

        private class JobsFactory : JobDataSourceFactory
        {
            private readonly Jobs _jobs;

            public JobsFactory(Jobs jobs)
            {
                _jobs = jobs;
            }

            public override DBJobDataSource CreateDBJobDataSource()
            {
                return _jobs;
            }
        }

        private class DensityOnlyView : IDensityOnlyAttributes
        {
            /// <summary>
            /// Nullable, so that an untouched view stays distinguishable from one that was set to
            /// false.
            /// </summary>
            public bool? DensityOnly;

            public void SetDensityOnly(bool bDensityOnly)
            {
                DensityOnly = bDensityOnly;
            }
        }

        // Answers the export dialog with a chosen file and runs the long task in place; keeps an error it is shown.
        private class FileShower : ShowerWaitDialog
        {
            public readonly string FileName;
            public string DefaultName;
            public Exception Error;

            public FileShower(string strFileName)
            {
                FileName = strFileName;
            }

            public override string PopupExportFileDialogWithDefaultFileName(string strFilter, string strDefaultFileName)
            {
                DefaultName = strDefaultFileName;
                // Ignores the filter and always answers the same fixed path.
                return FileName;
            }

            public override void ShowWaitDialog(ILongTask task, object obj, string strText)
            {
                // Runs the task at once on the calling thread, so the PDF is complete by the time
                // Generate returns.
                task.DoTask(obj);
            }

            public override void PopupErrorMessageBox(Exception ex)
            {
                // Keeps the exception instead of showing a box. The sheet test asserts that it
                // stays null.
                Error = ex;
            }
        }
    }
}
