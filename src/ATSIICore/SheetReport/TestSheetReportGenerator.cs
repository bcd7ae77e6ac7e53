/*
 * Tests SheetReportGenerator.Generate against strict Rhino mocks, covering the locked, unlocked,
 * perfecting top and bottom, failed lock and failing generation paths. Each test records the calls
 * it expects, then runs Generate inside ReplayAndVerify and checks ReportFileName. Because the
 * mocks are strict, an unrecorded call, such as reading IsLocked when locking is off, fails the
 * test just as a missing call does.
 */
namespace ATSIICore.SheetReport
{
    using System;
    using System.Collections.Generic;

    using GenericGUI;
    using NUnit.Framework;
    using Rhino.Mocks;

    using AlraLio.Localization;
    using AlraLio.Utility.Rhino;

    using ATSIICore.Jobs;
    using ATSIICore.Report;

    [TestFixture]
    public class TestSheetReportGenerator : MockTestClass
    {
        private SheetReportGenerator target;
        private IJobLocker jobLocker;
        private IJobDataSource jobDataSource;
        private IReportGenerator generator;
        private IJobLock jobLock;
        private IJobInfo jobInfo;
        private IResourceBundle resources;
        private Dictionary<EAttributeType, bool> attributes;
        private ISheetReportXmlBuilder xmlBuilder;
        private ShowerWaitDialog shower;

        /// <summary>
        /// All collaborators are strict mocks created by CreateMock. The attributes dictionary is a
        /// real, empty instance, so the recorded GenerateReport call matches it by reference.
        /// </summary>
        protected override void SetupImpl()
        {
            generator = Mocks.CreateMock<IReportGenerator>();
            jobDataSource = Mocks.CreateMock<IJobDataSource>();
            jobLocker = Mocks.CreateMock<IJobLocker>();
            resources = Mocks.CreateMock<IResourceBundle>();
            xmlBuilder = Mocks.CreateMock<ISheetReportXmlBuilder>();

            target = new SheetReportGenerator(generator, jobDataSource, jobLocker, xmlBuilder, resources);

            jobLock = Mocks.CreateMock<IJobLock>();
            jobInfo = Mocks.CreateMock<IJobInfo>();

            shower = Mocks.CreateMock<ShowerWaitDialog>();

            attributes = new Dictionary<EAttributeType, bool>();
        }

        /// <summary>
        /// The main success path: the lock is requested and obtained, for the non-perfecting front
        /// side of sheet 5 of job 84 in non-actual mode.
        /// </summary>
        [Test]
        public void test_Generate_nonPerfecting_front_locked()
        {
            Expect.Call(jobDataSource.GetIJobInfo("jobName", "projectName")).Return(jobInfo);
            Expect.Call(jobLocker.Lock(jobInfo, true)).Return(jobLock);
            Expect.Call(jobLock.IsLocked).Return(true);
            // The translated format takes project, job and sheet in that order. With projectName,
            // jobName and 5, the expected name is filename_projectName_jobName_5, and the
            // non-perfecting key is the one requested.
            Expect.Call(resources.GetTranslatedString("{0}_{1}_Sheet{2}.pdf")).Return("filename_{0}_{1}_{2}");

            xmlBuilder.Initialize(84, true, 5, false);
            // The GetXmlReport delegate matches because delegate equality compares target and
            // method, and Generate builds the delegate from the same mock builder.
            generator.GenerateReport("filename_projectName_jobName_5", "SheetReport", attributes,
                xmlBuilder.GetXmlReport, "xslFilespec", "dataPath", shower);
            // The generator's file name is read after generation and must come back through
            // target.ReportFileName.
            Expect.Call(generator.ReportFileName).Return("reportFilename");

            // Dispose is expected in every test because the using block releases the lock on each
            // path.
            jobLock.Dispose();

            ReplayAndVerify(() =>
            {
                target.Generate(84, "jobName", "projectName", 5, false, true, false, attributes, "xslFilespec", "dataPath", shower, true);
                Assert.AreEqual("reportFilename", target.ReportFileName);
            });
        }

        [Test]
        public void test_Generate_nonPerfecting_front_noLocking()
        {
            Expect.Call(jobDataSource.GetIJobInfo("jobName", "projectName")).Return(jobInfo);
            Expect.Call(jobLocker.Lock(jobInfo, false)).Return(jobLock);
            // There is no IsLocked expectation here: with lockJob false the condition
            // short-circuits, and any read would fail the strict mock.
            Expect.Call(resources.GetTranslatedString("{0}_{1}_Sheet{2}.pdf")).Return("filename_{0}_{1}_{2}");

            xmlBuilder.Initialize(84, true, 5, false);
            generator.GenerateReport("filename_projectName_jobName_5", "SheetReport", attributes,
                xmlBuilder.GetXmlReport, "xslFilespec", "dataPath", shower);
            Expect.Call(generator.ReportFileName).Return("reportFilename");

            jobLock.Dispose();

            ReplayAndVerify(() =>
            {
                target.Generate(84, "jobName", "projectName", 5, false, true, false, attributes, "xslFilespec", "dataPath", shower, false);
                Assert.AreEqual("reportFilename", target.ReportFileName);
            });
        }

        [Test]
        public void test_Generate_perfecting_front_locked()
        {
            Expect.Call(jobDataSource.GetIJobInfo("jobName", "projectName")).Return(jobInfo);
            Expect.Call(jobLocker.Lock(jobInfo, true)).Return(jobLock);
            Expect.Call(jobLock.IsLocked).Return(true);
            // Perfecting with front set to true selects the _Top translation key.
            Expect.Call(resources.GetTranslatedString("{0}_{1}_Sheet{2}_Top.pdf")).Return("filename_{0}_{1}_{2}");

            xmlBuilder.Initialize(84, true, 5, false);
            generator.GenerateReport("filename_projectName_jobName_5", "SheetReport", attributes,
                xmlBuilder.GetXmlReport, "xslFilespec", "dataPath", shower);
            Expect.Call(generator.ReportFileName).Return("reportFilename");

            jobLock.Dispose();

            ReplayAndVerify(() =>
            {
                target.Generate(84, "jobName", "projectName", 5, true, true, false, attributes, "xslFilespec", "dataPath", shower, true);
                Assert.AreEqual("reportFilename", target.ReportFileName);
            });
        }

        [Test]
        public void test_Generate_perfecting_back_locked()
        {
            Expect.Call(jobDataSource.GetIJobInfo("jobName", "projectName")).Return(jobInfo);
            Expect.Call(jobLocker.Lock(jobInfo, true)).Return(jobLock);
            Expect.Call(jobLock.IsLocked).Return(true);
            // For the back side, the _Bottom key is used and Initialize receives false for the
            // side.
            Expect.Call(resources.GetTranslatedString("{0}_{1}_Sheet{2}_Bottom.pdf")).Return("filename_{0}_{1}_{2}");

            xmlBuilder.Initialize(84, false, 5, false);
            generator.GenerateReport("filename_projectName_jobName_5", "SheetReport", attributes,
                xmlBuilder.GetXmlReport, "xslFilespec", "dataPath", shower);
            Expect.Call(generator.ReportFileName).Return("reportFilename");

            jobLock.Dispose();

            ReplayAndVerify(() =>
            {
                target.Generate(84, "jobName", "projectName", 5, true, false, false, attributes, "xslFilespec", "dataPath", shower, true);
                Assert.AreEqual("reportFilename", target.ReportFileName);
            });
        }

        [Test]
        public void test_GenerateReport_lockingFails()
        {
            Expect.Call(jobDataSource.GetIJobInfo("jobName", "projectName")).Return(jobInfo);
            Expect.Call(jobLocker.Lock(jobInfo, true)).Return(jobLock);
            // With a failed lock, no translation, builder or generator calls are recorded, and
            // ReportFileName stays null.
            Expect.Call(jobLock.IsLocked).Return(false);

            jobLock.Dispose();

            ReplayAndVerify(() =>
            {
                target.Generate(84, "jobName", "projectName", 5, false, true, false, attributes, "xslFilespec", "dataPath", shower, true);
                Assert.IsNull(target.ReportFileName);
            });
        }

        [Test]
        public void test_GenerateReport_generationThrows()
        {
             Expect.Call(jobDataSource.GetIJobInfo("jobName", "projectName")).Return(jobInfo);
            Expect.Call(jobLocker.Lock(jobInfo, true)).Return(jobLock);
            Expect.Call(jobLock.IsLocked).Return(true);
            Expect.Call(resources.GetTranslatedString("{0}_{1}_Sheet{2}.pdf")).Return("filename_{0}_{1}_{2}");

            xmlBuilder.Initialize(84, true, 5, false);
            Exception ex = new Exception();
            generator.GenerateReport("filename_projectName_jobName_5", "SheetReport", attributes,
                xmlBuilder.GetXmlReport, "xslFilespec", "dataPath", shower);
            // LastCall.Throw makes the recorded GenerateReport throw ex, and the next expectation
            // requires that same instance to reach PopupErrorMessageBox. ReportFileName stays null
            // because the assignment after GenerateReport is skipped.
            LastCall.Throw(ex);
            shower.PopupErrorMessageBox(ex);
                    
            jobLock.Dispose();

            ReplayAndVerify(() =>
            {
                target.Generate(84, "jobName", "projectName", 5, false, true, false, attributes, "xslFilespec", "dataPath", shower, true);
                Assert.IsNull(target.ReportFileName);
            });
        }
    }
}
