/*
 * Static entry point that wires a DatabaseScriptDriver together and runs the update to the latest
 * version. The one-argument Update reads the backup choice from database.ini and passes it on. The
 * version reader, writer and script runner get their connection from the shared singleton through
 * their factories. The connection passed in supplies only the server and database names and the
 * master data source used for backups.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.Utility.Database;
using AlraLio.Utility.DB;
using AlraLio.Utility.IniFile;

namespace ATSIICore.Database.Version {
    public class DatabaseUpdater {
        /// <summary>
        /// Listeners added here are kept for the life of the process and attached to every later
        /// driver.
        /// </summary>
        private static GenericEventHandler s_handler = null;

        public static void AddDatabaseUpdatingListener(GenericEventHandler handler)
        {
            s_handler += handler;
        }

        public static int Update(SqlConnection connection)
        {
            INIFileFactory iniFileFactory = new INIFileFactory(new FileLocationHelper(ApplicationOptions.IsBelrero(),
                ATSIIAppsHelper.GetApplicationType(), ApplicationOptions.IsDensityOnly()));
            IINIFile iniFile               = iniFileFactory.CreateINIFile("database.ini");

            // Reads section ado, key PerformBackupBeforeUpdate; when the key is missing, a backup
            // is taken.
            bool bPerformBackupBeforeUpdate = iniFile.GetBool("ado", "PerformBackupBeforeUpdate", true);
            return Update(connection, bPerformBackupBeforeUpdate);
        }

        public static int Update(SqlConnection connection, bool bDoBackup)
        {         
            ConnectionInfo ci = new ConnectionInfo();
            ci.Parse(connection.ConnectionString);

            VersionUpdaterFactory versionFactory = new VersionUpdaterFactory();
            IVersionReader dbVersionReader           = versionFactory.CreateVersionReader();
            IDBVersionWriter dbVersionWriter         = versionFactory.CreateDBVersionWriter();

            DatabaseScriptRunnerFactory dbScriptRunnerFactory = new DatabaseScriptRunnerFactory();
            IDatabaseScriptRunner dbScriptRunner              = dbScriptRunnerFactory.CreateDatabaseScriptRunner(dbVersionWriter);

            DatabaseScriptProcessor dbScriptProcessor               = new DatabaseScriptProcessor(dbScriptRunner);
            DatabaseBackupProcessor dbBackupProcessor               = new DatabaseBackupProcessor(new SMOServer(), new DBMasterDataSource(connection), ci.Server, ci.Database);
            
            DatabaseScriptDriver dbScriptDriver   = 
                new DatabaseScriptDriver(new DirectoryInfo(GetDatabaseUpdateDirectory()), 
                                         dbScriptProcessor, 
                                         dbBackupProcessor,
                                         dbVersionWriter,
                                         dbVersionReader);
            dbScriptDriver.AddDatabaseUpdatingListener(s_handler);
            
            return dbScriptDriver.UpdateToLatestVersion(bDoBackup);
        }

        /// <summary>
        /// Uses Database_Patches next to the executable when it exists. Otherwise the startup path
        /// is cut at SourceCode, so D:\Work\SourceCode\bin becomes
        /// D:\Work\Setup\Init_Database_Scripts\Database_Patches. If SourceCode is not in the path,
        /// IndexOf returns -1 and Substring throws.
        /// </summary>
        private static string GetDatabaseUpdateDirectory()
        {
            string strInitialDirectory = Application.StartupPath;
            DirectoryInfo dir          = new DirectoryInfo(Path.Combine(strInitialDirectory, "Database_Patches"));

            if (dir.Exists)
            {
                return dir.FullName;
            }
            else
            {
                return
                    strInitialDirectory.Substring(0, strInitialDirectory.IndexOf("SourceCode", StringComparison.Ordinal)) +
                    @"Setup\Init_Database_Scripts\Database_Patches";
            }
        }
    }
}
