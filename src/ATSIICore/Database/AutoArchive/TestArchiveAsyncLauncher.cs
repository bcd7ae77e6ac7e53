/*
 * Exercises the auto-archive launcher with Rhino Mocks record-and-replay. Each test records
 * expectations on strict mocks of the archive model, command builder, process utility and SQL
 * server model, then calls StartAutoArchiveIfNeeded inside ReplayAndVerify. SetupImpl records the
 * construction-time calls shared by every test and hands the launcher's construction to
 * StoreConstructor as a delegate. The four negative tests expect only the option lookups, so any
 * save or process start would be an unexpected call on a strict mock. The past-time test traces
 * the full path: saving the next check date, building the archive path and arguments, and starting
 * a hidden process.
 */
#region Using statements

using System;
using NUnit.Framework;
using AlraLio.Utility.Diagnostics;
using AlraLio.Utility.Rhino;
using Rhino.Mocks;
using ATSIICore.Database.AutoArchive;
using AlraLio.Utility.Database;
using AlraLio.Utility.IniFile;
using AlraLio.Utility.Application;

#endregion Using statements

namespace ATSIICore.Database.AutoArchive
{
    /// <summary>
    /// Summary description for TestArchive.
    /// </summary>
    [TestFixture]
    public class TestArchiveAsyncLauncher : MockTestClass
    {
        #region Test Setup

        /// <summary>
        /// Strict mock of the model. Each test sets what CanAutoArchiveBePerformed and
        /// GetAutoArchiveOptionsInfo return; only the past-time test also expects
        /// SaveArchiveOptions and GetArchiveFullPath.
        /// </summary>
        private IArchiveModel _archiveModelMock;
        /// <summary>
        /// The process name and arguments are recorded only in the past-time test, so any use of
        /// this mock in the other tests is an unexpected call.
        /// </summary>
        private ArchiveCommandBuilder _archiveCommandBuilderMock;
        /// <summary>
        /// Receives StartHiddenProcess in the past-time test only.
        /// </summary>
        private ProcessUtility _processUtilityMock;
        /// <summary>
        /// Assigned inside the delegate given to StoreConstructor, not directly in SetupImpl.
        /// </summary>
        private ArchiveAsyncLauncher _archiveAsyncLauncher;
        /// <summary>
        /// Chained to _iniFileMock: CreateINIFile("Database.ini") yields it, and its ADO/ServerName
        /// lookup supplies the string the server mock must be connected with.
        /// </summary>
        private INIFileFactory _iniFileFactory;
        private IFormattedINIFile _iniFileMock;

        /// <summary>
        /// Expectations recorded here are added to every test's own, so each replay must also
        /// satisfy the INI lookup, Connect, the ArchivePath assignment and Disconnect.
        /// </summary>
        protected override void SetupImpl()
        {
            _archiveModelMock = Mocks.CreateMock<IArchiveModel>();
            _archiveCommandBuilderMock = Mocks.CreateMock<ArchiveCommandBuilder>();
            _processUtilityMock = Mocks.CreateMock<ProcessUtility>();

            // Created locally and passed only to the launcher, so the tests never record calls on
            // it beyond the ones below.
            ISQLServerModel dmoServerMock = Mocks.CreateMock<ISQLServerModel>();

            _iniFileFactory = Mocks.CreateMock<INIFileFactory>();
            _iniFileMock = Mocks.CreateMock<IFormattedINIFile>();
            // The launcher must ask the factory for exactly "Database.ini"; a different name would
            // not match the recorded call.
            Expect.Call(_iniFileFactory.CreateINIFile("Database.ini")).Return(_iniFileMock);
            // The third argument is the default passed to GetString. The returned value is what
            // Connect must receive two calls later.
            Expect.Call(
                _iniFileMock.GetString(
                                       "ADO",
                                       "ServerName",
                                       "(local)\\ATSII")).Return("Some connection string");
            // Must equal the GetString return exactly, which ties the INI value to the server
            // connection.
            dmoServerMock.Connect("Some connection string");

            // Records a property assignment: the launcher must set the model's ArchivePath to this
            // exact string.
            _archiveModelMock.ArchivePath = "ROOT_DIR\\BACKUP\\";
            
            // Disconnect is expected as well. No Ordered block is recorded, so Rhino does not
            // check that it comes after Connect.
            dmoServerMock.Disconnect();

            // EApplicationType.ATS is the application type handed to the launcher under test.
            StoreConstructor(delegate
                               {
                                   _archiveAsyncLauncher =
                                       new ArchiveAsyncLauncher(_archiveModelMock, _archiveCommandBuilderMock,
                                                                _processUtilityMock, dmoServerMock, _iniFileFactory,
                                                                EApplicationType.ATS);
                               });
        }

        #endregion Test Setup

        #region Test Methods

        /// <summary>
        /// With CanAutoArchiveBePerformed false, the launcher may read the options only once and
        /// must not save options or start a process.
        /// </summary>
        [Test]
        public void Test_StartAutoArchiveIfNeeded_NotAllowedDueToDbVersion()
        {
            Expect.Call(_archiveModelMock.CanAutoArchiveBePerformed).Return(false);
            // The mode, the -1 frequency and age, and a next-check date of now must not lead to
            // any further mock calls here.
            var archiveOptionsInfo = new TAutoArchiveOptionsInfo(EAutoArchiveMode.AutoArchiveOnDeleteSheets,
                                                                 -1,
                                                                 -1,
                                                                 "test",
                                                                 DateTime.Now, true,
                                                                 "ROOT_DIR\\BACKUP\\");
            // No Repeat is given, so exactly one call is expected; the other tests allow two.
            Expect.Call(_archiveModelMock.GetAutoArchiveOptionsInfo()).Return(archiveOptionsInfo);

            ReplayAndVerify(
                delegate
                    {
                        _archiveAsyncLauncher.StartAutoArchiveIfNeeded();
                    });
        }

        /// <summary>
        /// Archiving is allowed but the mode is AutoArchiveOff. The options are read twice, and no
        /// save or process start may follow.
        /// </summary>
        [Test]
        public void Test_StartAutoArchiveIfNeeded_AutoArchiveOff()
        {
            Expect.Call(_archiveModelMock.CanAutoArchiveBePerformed).Return(true);
            var archiveOptionsInfo = new TAutoArchiveOptionsInfo(EAutoArchiveMode.AutoArchiveOff,
                                                                 -1,
                                                                 -1,
                                                                 "test",
                                                                 DateTime.Now, true,
                                                                 "ROOT_DIR\\BACKUP\\");
            // Repeat.Twice requires exactly two calls; a launcher making one or three fails
            // verification.
            Expect.Call(_archiveModelMock.GetAutoArchiveOptionsInfo()).Repeat.Twice().Return(archiveOptionsInfo);

            ReplayAndVerify(
                delegate
                    {
                        _archiveAsyncLauncher.StartAutoArchiveIfNeeded();
                    });
        }

        /// <summary>
        /// Uses AutoArchiveOnDeleteSheets with the sixth constructor argument true and a next-check
        /// date of now. As in the off case, only two options reads are allowed.
        /// </summary>
        [Test]
        public void Test_StartAutoArchiveIfNeeded_AutoArchiveInProgress()
        {
            Expect.Call(_archiveModelMock.CanAutoArchiveBePerformed).Return(true);
            var archiveOptionsInfo = new TAutoArchiveOptionsInfo(EAutoArchiveMode.AutoArchiveOnDeleteSheets,
                                                                 -1,
                                                                 -1,
                                                                 "test",
                                                                 DateTime.Now, true,
                                                                 "ROOT_DIR\\BACKUP\\");
            Expect.Call(_archiveModelMock.GetAutoArchiveOptionsInfo()).Repeat.Twice().Return(archiveOptionsInfo);

            ReplayAndVerify(
                delegate
                    {
                        _archiveAsyncLauncher.StartAutoArchiveIfNeeded();
                    });
        }

        /// <summary>
        /// The next check is still a day away, so the launcher must not save options or start a
        /// process.
        /// </summary>
        [Test]
        public void Test_StartAutoArchiveIfNeeded_BeforeTime()
        {
            Expect.Call(_archiveModelMock.CanAutoArchiveBePerformed).Return(true);
            // TimeSpan(1, 0, 0, 0, 0) is one day with zero hours, minutes, seconds and
            // milliseconds. For example, 10:00 on the 5th becomes 10:00 on the 6th.
            DateTime nextDateTime = DateTime.Now.Add(new TimeSpan(1, 0, 0, 0, 0));
            // The sixth argument is true here, as in the in-progress test, while the past-time
            // test passes false.
            var archiveOptionsInfo = new TAutoArchiveOptionsInfo(EAutoArchiveMode.AutoArchiveOnDeleteSheets,
                                                                 -1,
                                                                 -1,
                                                                 "test",
                                                                 nextDateTime, true,
                                                                 "ROOT_DIR\\BACKUP\\");
            Expect.Call(_archiveModelMock.GetAutoArchiveOptionsInfo()).Repeat.Twice().Return(archiveOptionsInfo);

            ReplayAndVerify(
                delegate
                    {
                        _archiveAsyncLauncher.StartAutoArchiveIfNeeded();
                    });
        }

        /// <summary>
        /// The only test that expects real work. A past next-check date with AutoArchiveOn leads to
        /// SaveArchiveOptions, GetArchiveFullPath, the command builder's name and arguments, and
        /// StartHiddenProcess.
        /// </summary>
        [Test]
        public void Test_StartAutoArchiveIfNeeded_PastTime()
        {
            Expect.Call(_archiveModelMock.CanAutoArchiveBePerformed).Return(true);
            // One day earlier than now, so the scheduled check is already due.
            DateTime nextDateTime = DateTime.Now.Subtract(new TimeSpan(1, 0, 0, 0, 0));
            // Frequency 4 and age 2 are the values the Do handler below compares against; the
            // sixth argument is false here.
            var archiveOptionsInfo = new TAutoArchiveOptionsInfo(EAutoArchiveMode.AutoArchiveOn,
                                                                 4,
                                                                 2,
                                                                 "test",
                                                                 nextDateTime, false,
                                                                 "ROOT_DIR\\BACKUP\\");
            Expect.Call(_archiveModelMock.GetAutoArchiveOptionsInfo()).Repeat.Twice().Return(archiveOptionsInfo);

            // Because IgnoreArguments follows, the values written here are not compared. The Do
            // handler receives the launcher's real arguments and asserts on them instead.
            _archiveModelMock.SaveArchiveOptions(EAutoArchiveMode.AutoArchiveOn, 0, 0, DateTime.MinValue, "test");
            // Do runs the handler in place of the mocked method, so the handler's signature must
            // match SaveArchiveOptions, hence SaveArchiveOptionsDelegate.
            LastCall.IgnoreArguments().Do(
                                          new SaveArchiveOptionsDelegate(
                                                                         delegate(
                                                                                     EAutoArchiveMode autoArchiveMode,
                                                                                     int checkMonthlyFrequency,
                                                                                     int deleteSheetAgeMonths,
                                                                                     DateTime nextArchiveCheckDateTime,
                                                                                     string archivePath)
                                                                            {
                                                                                // Mode, frequency and age must pass through from the
                                                                                // options unchanged. archivePath is received but not
                                                                                // asserted.
                                                                                Assert.AreEqual(
                                                                                    archiveOptionsInfo.AutoArchiveMode,
                                                                                    autoArchiveMode);
                                                                                Assert.AreEqual(
                                                                                    archiveOptionsInfo
                                                                                        .CheckMonthlyFrequency,
                                                                                    checkMonthlyFrequency);
                                                                                Assert.AreEqual(
                                                                                    archiveOptionsInfo
                                                                                        .DeleteSheetAgeMonths,
                                                                                    deleteSheetAgeMonths);
                                                                                // The expected next check is now plus
                                                                                // CheckMonthlyFrequency months. Example: now is 15
                                                                                // January and the frequency is 4, giving 15 May, so
                                                                                // month 5 and day 15 must match. AddMonths clamps to
                                                                                // the end of the month, so 31 October plus 4 months
                                                                                // gives 28 or 29 February.
                                                                                DateTime expectedDateTime = DateTime.Now;
                                                                                expectedDateTime = expectedDateTime.AddMonths(
                                                                                                                              archiveOptionsInfo.CheckMonthlyFrequency);
                                                                                // Only Month and Day are compared, so the year and
                                                                                // time of day the launcher picks go unchecked.
                                                                                Assert.AreEqual(
                                                                                    expectedDateTime.Month,
                                                                                    nextArchiveCheckDateTime.Month);
                                                                                expectedDateTime = DateTime.Now;
                                                                                expectedDateTime = expectedDateTime.AddMonths(
                                                                                                                              archiveOptionsInfo.CheckMonthlyFrequency);
                                                                                Assert.AreEqual(
                                                                                    expectedDateTime.Day,
                                                                                    nextArchiveCheckDateTime.Day);
                                                                            }));

            // The path returned by GetArchiveFullPath must be the one passed to
            // GetArchiveProcessArgs below; any other path would not match that expectation.
            const string expectedArchivedPath = "full\\path";
            // Constraints makes the argument match any DateTime, so the date the launcher passes
            // to GetArchiveFullPath is not checked here.
            Expect.Call(_archiveModelMock.GetArchiveFullPath(DateTime.MinValue)).Return(expectedArchivedPath).
                Constraints(Rhino.Mocks.Constraints.Is.TypeOf<DateTime>());

            const string expectedProcessName = "someProcess";
            // The name and the arguments are returned separately and must reach StartHiddenProcess
            // together, name first.
            Expect.Call(_archiveCommandBuilderMock.ArchiveProcessName).Return(expectedProcessName);

            const string expectedProcessArgsString = "args to process";
            Expect.Call(_archiveCommandBuilderMock.GetArchiveProcessArgs(expectedArchivedPath)).Return(
                                                                                                       expectedProcessArgsString);

            // The final expected step: a hidden process started with the builder's name and the
            // arguments built from the full path.
            _processUtilityMock.StartHiddenProcess(expectedProcessName, expectedProcessArgsString);

            ReplayAndVerify(
                delegate
                    {
                        _archiveAsyncLauncher.StartAutoArchiveIfNeeded();
                    });
        }


        /// <summary>
        /// Mirrors SaveArchiveOptions parameter for parameter so Rhino's Do can invoke it in place
        /// of that method.
        /// </summary>
        private delegate void SaveArchiveOptionsDelegate(EAutoArchiveMode autoArchiveMode,
                                                         int checkMonthlyFrequency,
                                                         int deleteSheetAgeMonths,
                                                         DateTime nextArchiveCheckDateTime,
                                                         string archivePath);

        #endregion test methods
    }
}
