/*
 * Exercises the data layer with no running SQL Server. It covers the server name read from an INI
 * folder and the fallback to the local default instance, and the schema update driver's order of
 * backups, scripts and version records. It also covers the target a report row yields, database
 * names offered for restore, the lock scripts, exceptions from a closed connection, and copying
 * targets and tolerances to another job. Fakes nested below record each call as a string in a
 * shared list, so the order of calls can be asserted. Colors proxies DBColorDataSource with Castle
 * DynamicProxy to keep a job's target colours in memory, and JobColors is put into the uploader by
 * reflection. Connections are built but never opened, so any code that reaches the database throws
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Application;
using AlraLio.Utility.Database;
using AlraLio.Utility.DB;
using AlraLio.Utility.IniFile;
using Castle.DynamicProxy;
using ATSIICore.ColorLibrary;
using ATSIICore.Database.AutoArchive;
using ATSIICore.Database.Selection;
using ATSIICore.Database.Version;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Report;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using ColorBar;
using NUnit.Framework;

namespace ATSIICore.Tests.Data
{
    /// <summary>
    /// The data layer's logic that lives apart from SQL Server: the connection string from Database.ini, the order in
    /// which the schema patch folders are applied, and the target a report reads from a row.
    /// </summary>
    [TestFixture]
    public class DatabaseTests
    {
        [Test]
        public void ConnectionString_ComesFromDatabaseIniElseTheApplicationsLocalInstance()
        {
            // The folder holds a test Database.ini naming the server; GetDatabaseConnectionString
            // returns just the server and instance, not a full connection string.
            string strServer = ATSIIAppsHelper.GetDatabaseConnectionString(new IniFolder(Path.Combine(TestContext.CurrentContext.TestDirectory, "Data", "Data", "Ini")), EApplicationType.ATSII);

            Assert.AreEqual(@"PRESSROOM\ATSII", strServer);
            // CreateConnectionString with one argument uses the ATSII database and a trusted
            // connection with pooling and enlistment turned off.
            Assert.AreEqual(@"Server=PRESSROOM\ATSII;Database=ATSII;Trusted_Connection=yes;Pooling=False;Enlist=false;", ATSIIAppsHelper.CreateConnectionString(strServer));
            // TestingINIFileFactory gives no server, so the local default instance of the
            // application type is used.
            Assert.AreEqual(@"(local)\" + ATSIIConstants.GetDefaultDatabaseServerInstance(EApplicationType.ZONE_CONTROL),
                ATSIIAppsHelper.GetDatabaseConnectionString(new TestingINIFileFactory(), EApplicationType.ZONE_CONTROL));
        }

        [Test]
        public void SchemaUpdate_AppliesMasterThenNewerNumberedFoldersInOrderBetweenBackups()
        {
            var log = new List<string>();
            // Each file's text is its own relative path, so every 'run' entry names its script.
            // Folder 2 equals the version ReadVersion reports and is skipped, and 3 runs before 10
            // although '10' sorts first as text. readme.txt and the Backup folder are not run,
            // lower-case 10/data.sql is, and within a folder STRUCTURE.SQL precedes DATA.SQL.
            DirectoryInfo scripts = PatchFolders("Master_Patches/1/STRUCTURE.SQL", "2/STRUCTURE.SQL", "10/data.sql", "3/DATA.SQL", "3/STRUCTURE.SQL", "3/readme.txt", "Backup/STRUCTURE.SQL");
            var versions = new Versions(log);
            var driver = new DatabaseScriptDriver(scripts, new DatabaseScriptProcessor(new Runner(log)), new Backups(log), versions, versions);

            // The return value is the highest folder number applied, here 10.
            Assert.AreEqual(10, driver.UpdateToLatestVersion(true));
            // The master patches run under their own backup and report -1 as their version. The
            // numbered run takes one backup named after starting version 2 and records that start.
            // Each folder then runs in its own start/end block, and afterwards the update is
            // marked finished, the database shrunk and the backup deleted.
            Assert.AreEqual(new[]
            {
                "backup master AutomaticMasterBackup.bak", "start", "run Master_Patches/1/STRUCTURE.SQL", "end -1", "delete AutomaticMasterBackup.bak",
                "backup AutomaticBackupFromVersion2.bak", "started at 2",
                "start", "run 3/STRUCTURE.SQL", "run 3/DATA.SQL", "end 3", "start", "run 10/data.sql", "end 10",
                "finished", "shrink", "delete AutomaticBackupFromVersion2.bak"
            }, log.ToArray());
            // Removes the temporary patch tree made by PatchFolders.
            Directory.Delete(scripts.FullName, true);
        }

        [Test]
        public void ReportTarget_IsTheOkSheetTargetOnlyForARetargetedSelectedSolid()
        {
            var rows = new DataTable();
            rows.Columns.Add("okTarget", typeof(double));
            rows.Columns.Add("target", typeof(double));
            rows.Columns.Add("cotType", typeof(int));
            rows.Columns.Add("iwIsSelectedForMakeOK", typeof(bool));
            // Expected per row: a selected solid gives okTarget 1.52, the same solid unselected
            // gives target 1.45, a selected tint gives target 0.90, and DBNull in both gives 0.0.
            rows.Rows.Add(1.52, 1.45, (int)EPatchType.SOLID, true);
            rows.Rows.Add(1.52, 1.45, (int)EPatchType.SOLID, false);
            rows.Rows.Add(0.95, 0.90, (int)EPatchType.TINT, true);
            rows.Rows.Add(DBNull.Value, DBNull.Value, (int)EPatchType.SOLID, true);
            var helper = new ReportDBHelper(new RetargetContext());
            var targets = new List<double>();

            using (DataTableReader reader = rows.CreateDataReader())
            {
                while (reader.Read())
                {
                    // The four numbers are the column ordinals of okTarget, target, cotType and
                    // iwIsSelectedForMakeOK.
                    targets.Add(helper.GetTarget(reader, 0, 1, 2, 3));
                }
            }
            Assert.AreEqual(new[] { 1.52, 1.45, 0.90, 0.0 }, targets.ToArray());
        }

        [Test]
        public void DatabaseChoice_NamesEachDatabaseOfTheServerByItsDataFile()
        {
            var server = new Server(new List<string>());
            var restorer = new DatabaseRestorer(null, server, @"PRESSROOM\ATSII", "ATSII", "PRESS2");

            DatabaseDisplayItem[] items = restorer.GetDatabaseDisplayItems();

            // The restorer initialises, connects, lists the databases for ATSII, reads the root
            // folder and disconnects, in that order.
            Assert.AreEqual("init, connect PRESSROOM\\ATSII, list ATSII, root, disconnect", string.Join(", ", server.Log));
            // Display names come from the data file names without the _Data suffix and extension,
            // whether the folder is spelt DATA or Data, and each is prefixed with '*'.
            Assert.AreEqual(new[] { "*ATSII", "*Press2_2025" }, Array.ConvertAll(items, item => item.GetDisplayName()));
            // The database names themselves are kept, so ATSII_PRESS2 is not renamed after its
            // file.
            Assert.AreEqual(new[] { "ATSII", "ATSII_PRESS2" }, Array.ConvertAll(items, item => item.GetDatabaseName()));
            // GetUnprefixedDisplayName drops the '*'.
            Assert.AreEqual("Press2_2025", items[1].GetUnprefixedDisplayName());
        }

        [Test]
        public void DatabaseScripts_ExclusiveStateForLockAndUnlock_VersionUpdaterLoadsItsScriptBeforeTheServer()
        {
            // Records the scripts the archive model sends instead of running them.
            var archiveData = new ScriptCatcher();
            var versionUpdater = new DBVersionUpdater();
            var archiveModel = new ArchiveModel(archiveData, ScriptUtility.CreateScriptUtility(), versionUpdater);
            using (var connection = new SqlConnection(ATSIIAppsHelper.CreateConnectionString(@"PRESSROOM\ATSII", "Press2")))
            {
                archiveModel.SetConnection(connection);
                // Locking sends a SINGLE_USER script and unlocking a MULTI_USER one, both for the
                // database named in the connection string.
                archiveModel.SetDatabaseExclusiveLockState(true);
                archiveModel.SetDatabaseExclusiveLockState(false);

                // no server here: the script is read, and the closed connection is the next step
                Assert.Throws<InvalidOperationException>(() => versionUpdater.GetStartDatabaseVersion());
            }

            // Scripts[0] is the lock script and Scripts[1] the unlock script, in call order; each
            // must name Press2 and only its own user mode.
            StringAssert.Contains("ALTER DATABASE [Press2] SET SINGLE_USER", archiveData.Scripts[0]);
            StringAssert.DoesNotContain("MULTI_USER", archiveData.Scripts[0]);
            StringAssert.Contains("ALTER DATABASE [Press2] SET MULTI_USER", archiveData.Scripts[1]);
            StringAssert.DoesNotContain("SINGLE_USER", archiveData.Scripts[1]);
            StringAssert.DoesNotContain("%", archiveData.Scripts[0] + archiveData.Scripts[1]);
        }

        [Test]
        public void FailedVersionReadAndScoreSave_ReachTheCaller_EmptyScriptBlocksAreNotSent()
        {
            using (var connection = new SqlConnection(ATSIIAppsHelper.CreateConnectionString(@"PRESSROOM\ATSII", "Press2")))
            {
                var versionUpdater = new DBVersionUpdater();
                versionUpdater.SetConnection(connection);
                var runner = new DBDatabaseScriptRunner();
                runner.SetConnection(connection);

                // no server here: whatever reaches the closed connection throws
                Assert.Throws<InvalidOperationException>(() => versionUpdater.ReadVersion());
                // Saving a job score also reaches the closed connection and throws, so the failure
                // is not swallowed.
                Assert.Throws<InvalidOperationException>(() => new ClosedJobs(connection).UpdateJobScoreJson(84, "{\"score\":97}"));
                // A script made only of GO separators has no block to send, so it completes even
                // with the connection closed.
                runner.RunScript("GO" + Environment.NewLine + "GO" + Environment.NewLine);
                // A block after GO reaches the connection and throws.
                Assert.Throws<InvalidOperationException>(() => runner.RunScript("GO" + Environment.NewLine + "SELECT 1"));
            }
        }

        [Test]
        public void TarTolsCopiedToAnotherJob_SolidAndPaperMissingThere_AreStoredAndGetTheSourceJobsTolerances()
        {
            var inkWells = new InkWellsMock();
            TargetColor paper = TargetColor.CreateDefaultPaper(EIllumObs.D50_2DEG, EDensityStatus.eStatusT);
            // Job 1 holds the paper and a solid of ink well 1 named after its ink; job 2 starts
            // empty.
            var sourceJob = new Colors(paper, TargetColor.CreateSolid(inkWells.GetInk(1).InkUniqueName, new TemplateColorGroup { Name = inkWells.GetInk(1).ColorLibraryName }, new List<ColorData>(inkWells.GetInk(1).GetInkColorList())));
            var destinationJob = new Colors();
            // Copies into job 2 from job 1.
            var generator = new CopiedTarTols(2, 1);
            var uploader = new DBTarTolsUploader(2, generator, DeviceMeasurementCondition.M0);
            // The uploader's private factory is replaced, so every colour data source it opens is
            // one of the in-memory jobs.
            typeof(DBTarTolsUploader).GetField("m_colorDSFactory", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(uploader, new JobColors(new Dictionary<int, Colors> { { 1, sourceJob }, { 2, destinationJob } }));
            // A bar with the solid of ink well 1 and a paper patch, so the upload needs both
            // colours in job 2.
            var bar = new ColorBarDefinition("Black and paper", EColorbarType.NormalBar, "", 3, 5, new ColorBarSegment(Patch.CreateSolid(1, 5, 3, true, 1)), new ApplicationOptionsMock());
            bar.AddPatch(Patch.CreatePaper(5, 3, true, 2));

            uploader.UploadTarTols(new[] { bar }, inkWells, paper, EDeltaECalculation.CIE_2000, new JobSideValidPrintContrast(new[] { bar }), EStandardType.NONE, true, null);

            // Neither colour existed in job 2, so both were stored there, the solid first.
            Assert.AreEqual(new[] { "Black", "Paper" }, destinationJob.Stored.ToArray());
            // The IDs 1 and 2 are the Stored.Count values the proxy returned on storing; Distinct
            // allows the generator to be called more than once per colour.
            CollectionAssert.AreEquivalent(new[] { "Black 1", "Paper 2" }, generator.Updated.Distinct().ToArray());
        }

        // A job's colours, as its colour data source loads and stores them (the class proxied, no server).
        private class Colors : IInterceptor
        {
            /// <summary>
            /// Names of the stored colours, in order; its count doubles as the ID returned for each
            /// store.
            /// </summary>
            public readonly List<string> Stored = new List<string>();
            private readonly List<TargetColor> _listColors;

            public Colors(params TargetColor[] colors)
            {
                _listColors = new List<TargetColor>(colors);
            }

            public DBColorDataSource DataSource
            {
                // Each read builds a new proxy over this same object, so all data sources of the
                // job share one colour list; only virtual members are intercepted.
                get { return (DBColorDataSource)new ProxyGenerator().CreateClassProxy(typeof(DBColorDataSource), this); }
            }

            public void Intercept(IInvocation invocation)
            {
                object[] arrArgs = invocation.Arguments;
                if (invocation.Method.Name == "StoreTargetColor")
                {
                    _listColors.Add((TargetColor)arrArgs[0]);
                    Stored.Add(((TargetColor)arrArgs[0]).ColorName);
                    invocation.ReturnValue = Stored.Count;
                }
                else
                {
                    // Any other intercepted call must be LoadTargetColor; the lookup matches name
                    // and group, and First throws if the job lacks the colour.
                    Assert.AreEqual("LoadTargetColor", invocation.Method.Name);
                    invocation.ReturnValue = _listColors.First(tc => tc.ColorName == (string)arrArgs[0] && tc.ColorGroupName == (string)arrArgs[1]);
                }
            }
        }

        private class JobColors : ColorDataSourceFactory
        {
            private readonly Dictionary<int, Colors> _dictJobs;

            public JobColors(Dictionary<int, Colors> dictJobs)
            {
                _dictJobs = dictJobs;
            }

            /// <summary>
            /// Looks the job up by ID; an unknown ID throws KeyNotFoundException.
            /// </summary>
            public override DBColorDataSource CreateCurrentColorDataSource(int iJobID, EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
            {
                return _dictJobs[iJobID].DataSource;
            }

            public override DBColorDataSource CreateDBTemplateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
            {
                // Template lookups get a new, empty store, where any load throws.
                return new Colors().DataSource;
            }
        }

        // Copies the tolerances from one job to another; records the colour and its stored ID for each.
        private class CopiedTarTols : DBTarTolGeneratorCurrentToCurrent
        {
            public readonly List<string> Updated = new List<string>();

            public CopiedTarTols(int iJobID, int iJobIDFrom)
                : base(iJobID, iJobIDFrom, EDensityStatus.eStatusT, EIllumObs.D50_2DEG, 1, ECalSpaceType.L_A_B_)
            {
            }

            /// <summary>
            /// Records the colour name and its ID in the current job instead of writing the
            /// tolerance.
            /// </summary>
            public override void UpdateTarTol(TargetColor tc, int iCurrentColorID, string templateColorName, EAttributeType eAttributeType, TargetColor paperColor, SqlTransaction sqlTrans)
            {
                Updated.Add(tc.ColorName + " " + iCurrentColorID);
            }
        }

        private class ClosedJobs : DBJobDataSource
        {
            public ClosedJobs(SqlConnection connection)
            {
                // Sets the base class's connection field to the unopened connection, so the data
                // source's queries fail on it.
                m_Connection = connection;
            }
        }

        private class ScriptCatcher : DBArchiveDataSource
        {
            public readonly List<string> Scripts = new List<string>();

            /// <summary>
            /// Only records the script; nothing is run against the connection.
            /// </summary>
            public override void ExecuteScript(SqlConnection connection, string strScript, bool bResetDatabase, bool useLongTimeout)
            {
                Scripts.Add(strScript);
            }
        }

        private static DirectoryInfo PatchFolders(params string[] files)
        {
            // A unique folder under the temp path, so test runs do not see each other's files.
            var root = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "ATSIICorePatches-" + Guid.NewGuid().ToString("N")));
            foreach (string strFile in files)
            {
                string strPath = Path.Combine(root.FullName, strFile);
                Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                // The file's text is its relative path, which the Runner fake then logs.
                File.WriteAllText(strPath, strFile);
            }
            return root;
        }

        private class Server : ISQLServerModel
        {
            /// <summary>
            /// A fixed server root; both data files sit under it, one in DATA and one in Data.
            /// </summary>
            private const string ROOT = @"C:\Program Files\Microsoft SQL Server\MSSQL15.ATSII\MSSQL";
            public readonly List<string> Log;

            public Server(List<string> log)
            {
                Log = log;
            }

            public void InitServer()
            {
                Log.Add("init");
            }

            public void Connect(string strServer)
            {
                Log.Add("connect " + strServer);
            }

            public void Disconnect()
            {
                Log.Add("disconnect");
            }

            public string GetRootDirectory()
            {
                Log.Add("root");
                return ROOT;
            }

            public DatabaseNameAndDataFileItem[] GetDatabaseAndDataFileNameList(string strDatabaseName)
            {
                Log.Add("list " + strDatabaseName);
                // Two databases whose data file names differ from their database names.
                return new[]
                {
                    new DatabaseNameAndDataFileItem("ATSII", ROOT + @"\DATA\ATSII_Data.MDF"),
                    new DatabaseNameAndDataFileItem("ATSII_PRESS2", ROOT + @"\Data\Press2_2025_Data.mdf")
                };
            }

            public void Restore(string strNewDatabaseName, string strBackupFilePath, string strShortDatabaseName)
            {
                Log.Add("restore " + strShortDatabaseName);
            }
        }

        private class IniFolder : INIFileFactory
        {
            /// <summary>
            /// Reads INI files from the given folder.
            /// </summary>
            public IniFolder(string strDirectory)
                : base(strDirectory)
            {
            }
        }

        private class Runner : IDatabaseScriptRunner
        {
            private readonly List<string> _log;

            public Runner(List<string> log)
            {
                _log = log;
            }

            /// <summary>
            /// The log needs no connection or timeout, so both setters do nothing.
            /// </summary>
            public void SetConnection(SqlConnection connection)
            {
            }

            public void SetCommandTimeout(int iCmdTimeout)
            {
            }

            public void StartScriptsExecution()
            {
                _log.Add("start");
            }

            public void EndScriptsExecution(int iVersionToProcess)
            {
                _log.Add("end " + iVersionToProcess);
            }

            public void UndoScriptsExecution()
            {
                _log.Add("undo");
            }

            public void RunScript(string strScript)
            {
                _log.Add("run " + strScript);
            }
        }

        private class Versions : IVersionReader, IDBVersionWriter
        {
            private readonly List<string> _log;

            public Versions(List<string> log)
            {
                _log = log;
            }

            public void SetConnection(SqlConnection sqlConnection)
            {
            }

            /// <summary>
            /// The database reports version 2, so the driver starts from there and skips folder 2.
            /// </summary>
            public int ReadVersion()
            {
                return 2;
            }

            public int GetDefaultStartDatabaseVersion()
            {
                return 0;
            }

            public int GetStartDatabaseVersion()
            {
                return 0;
            }

            public void WriteVersion(int iVersion)
            {
                _log.Add("version " + iVersion);
            }

            public void WriteVersion(int iVersion, SqlTransaction sqlTrans)
            {
                WriteVersion(iVersion);
            }

            /// <summary>
            /// Logged as 'finished' because the driver calls it once the numbered folders are done.
            /// </summary>
            public void SetDefaultStartDatabaseVersion()
            {
                _log.Add("finished");
            }

            /// <summary>
            /// Logs the start version the driver records before the first numbered folder.
            /// </summary>
            public void SetStartDatabaseVersion(int iStartDatabaseVersion)
            {
                _log.Add("started at " + iStartDatabaseVersion);
            }

            public void SetStartDatabaseVersion(int iStartDatabaseVersion, SqlTransaction sqlTrans)
            {
                SetStartDatabaseVersion(iStartDatabaseVersion);
            }

            public void RunShrinkDatabaseScript()
            {
                _log.Add("shrink");
            }
        }

        private class Backups : IDatabaseBackupProcessor
        {
            private readonly List<string> _log;

            public Backups(List<string> log)
            {
                _log = log;
            }

            public string GetBackupFilename(string strFilename)
            {
                // The backup file name is the given name plus .bak, matching the expected log.
                return strFilename + ".bak";
            }

            public void DoDatabaseBackup(string strBackupFilename)
            {
                _log.Add("backup " + strBackupFilename);
            }

            /// <summary>
            /// The two-argument form logs the database name too, as in 'backup master ...'.
            /// </summary>
            public void DoDatabaseBackup(string strDatabaseName, string strBackupFilename)
            {
                _log.Add("backup " + strDatabaseName + " " + strBackupFilename);
            }

            public void DeleteBackupFile(string strBackupFilename)
            {
                _log.Add("delete " + strBackupFilename);
            }
        }
    }
}
