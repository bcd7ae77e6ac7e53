/*
 * Drives a database update from a folder of numbered patch directories, each holding an optional
 * STRUCTURE.SQL and DATA.SQL. It first replays every numbered directory under Master_Patches
 * without version tracking. It then applies each directory numbered above the current version, in
 * numeric order, and hands its files to the script processor with that number so it is recorded as
 * the new version. Before the first directory that has files, it checks for an interrupted earlier
 * run, fires the updating event, can back up the database, and records the starting version. After
 * a run it clears that marker, shrinks the database and deletes the backup.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;
using AlraLio.Utility;
using AlraLio.Utility.DB;

namespace ATSIICore.Database.Version
{
    public class DatabaseScriptDriver
    {
        /// <summary>
        /// Backup names are this prefix plus the version the run started from, such as
        /// AutomaticBackupFromVersion5.
        /// </summary>
        private static readonly string AUTOMATIC_BACKUP_FILE_PREFIX = "AutomaticBackupFromVersion";
        private DirectoryInfo m_scriptDirectory;
        private IDatabaseScriptProcessor m_dbScriptProcessor;
        private IDatabaseBackupProcessor m_dbBackupProcessor;
        private IVersionReader m_dbVersionReader;
        private IDBVersionWriter m_dbVersionWriter;
        private GenericEventHandler m_handler;

        /// <summary>
        /// Orders directories by their numeric names, so 9 comes before 10 where string order would
        /// put 10 first. A non-numeric x sorts first, and a numeric x sorts after a non-numeric y,
        /// though the lists built here hold only numeric names.
        /// </summary>
        private class DirectoryInfoNumberNameComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                DirectoryInfo dirX = x as DirectoryInfo;
                DirectoryInfo dirY = y as DirectoryInfo;
                try
                {
                    int iVersionX = int.Parse(dirX.Name);
                    try
                    {
                        int iVersionY = int.Parse(dirY.Name);
                        return iVersionX.CompareTo(iVersionY);
                    }
                    catch
                    {
                        return 1;
                    }
                }
                catch
                {
                    return -1;
                }
            }
        }

        private const string MASTER_PATCHES_SUBDIR_NAME = "Master_Patches";
        private const string MASTER_DATABASE_NAME = "master";
        private const string AUTOMATIC_MASTER_BACKUP_FILENAME = "AutomaticMasterBackup";
        private readonly string DATA_FILE = "DATA.SQL";
        private readonly string STRUCTURE_FILE = "STRUCTURE.SQL";

        public DatabaseScriptDriver(DirectoryInfo scriptDirectory, IDatabaseScriptProcessor dbScriptProcessor, 
            IDatabaseBackupProcessor dbBackupProcessor, IDBVersionWriter dbVersionWriter, IVersionReader dbVersionReader)
        {
            m_scriptDirectory		= scriptDirectory;
            m_dbScriptProcessor		= dbScriptProcessor;
            m_dbBackupProcessor		= dbBackupProcessor;
            m_dbVersionReader		= dbVersionReader;
            m_dbVersionWriter		= dbVersionWriter;
        }

        public void AddDatabaseUpdatingListener(GenericEventHandler handler)
        {
            m_handler += handler;
        }

        /// <summary>
        /// Trace: at version 5 with directories 5, 6, 7 and abc, only 6 and 7 are taken. The backup
        /// is AutomaticBackupFromVersion5 and the marker is set to 5; each directory is then
        /// processed, and 7 is returned.
        /// </summary>
        public int UpdateToLatestVersion(bool bDoBackup)
        {
            UpdateMasterDatabase(bDoBackup);
            int iCurrentVersion     = CurrentDbVersion;
            int iPreviousVersion    = iCurrentVersion;
            ArrayList directoryList = GetSortedPatchDirList(m_scriptDirectory, iCurrentVersion + 1);
            bool bDidBackup         = false;
            string strBackupFilename    = null;

            foreach (DirectoryInfo dir in directoryList)
            {
                int iVersionToProcess      = int.Parse(dir.Name);
                FileInfo[] filesInDirectory = GetFilesToProcess(dir);

                // This setup runs once, before the first directory that has files; bDidBackup
                // records that the run started even when no backup is taken.
                if ((!bDidBackup) && (filesInDirectory.Length > 0))
                {
                    CheckPreviousPatchesCompleted(bDoBackup);

                    GenericEventHandlerHelper.FireEvent(m_handler);

                    if (bDoBackup)
                    {
                        string strFilename = AUTOMATIC_BACKUP_FILE_PREFIX + iPreviousVersion;
                        strBackupFilename  = m_dbBackupProcessor.GetBackupFilename(strFilename);
                        m_dbBackupProcessor.DoDatabaseBackup(strBackupFilename);
                    }

                    bDidBackup = true;
                    SetStartedApplyingPatchesFlag(iCurrentVersion);
                }

                try
                {
                    // A failure is logged to the console and replaced by an ApplicationException
                    // naming the backup to restore. The start marker stays set, so
                    // CheckPreviousPatchesCompleted refuses the next run.
                    m_dbScriptProcessor.ProcessScriptFiles(filesInDirectory, iVersionToProcess);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw UpdateDatabaseException(bDoBackup, strBackupFilename, e);
                }

                // Advances for every numbered directory, including ones without patch files, whose
                // number the processor does not record.
                iCurrentVersion = iVersionToProcess;
            }

            // Cleanup happens only when a patch actually ran; with nothing to do, the marker,
            // shrink and backup are left alone.
            if (bDidBackup)
            {
                SetFinishedApplyingPatchesFlag();
                m_dbVersionWriter.RunShrinkDatabaseScript();

                if (bDoBackup)
                {
                    m_dbBackupProcessor.DeleteBackupFile(strBackupFilename);
                }
            }

            return iCurrentVersion;
        }

        private void UpdateMasterDatabase(bool bDoBackup)
        {
            // Master patches run only when exactly one Master_Patches folder exists.
            DirectoryInfo[] masterDirs  = m_scriptDirectory.GetDirectories(MASTER_PATCHES_SUBDIR_NAME);

            if (masterDirs.Length != 1)
            {
                return;
            }

            // A minimum of 0 takes every numbered folder, and the version passed is -1, so nothing
            // is recorded and these scripts run again on each update.
            ArrayList directoryList = GetSortedPatchDirList(masterDirs[0], 0);
            bool bDidBackup         = false;
            string strBackupFilename    = null;

            foreach (DirectoryInfo dir in directoryList)
            {
                FileInfo[] filesInDirectory = GetFilesToProcess(dir);

                if ((!bDidBackup) && (filesInDirectory.Length > 0))
                {
                    GenericEventHandlerHelper.FireEvent(m_handler);

                    if (bDoBackup)
                    {
                        strBackupFilename = m_dbBackupProcessor.GetBackupFilename(AUTOMATIC_MASTER_BACKUP_FILENAME);
                        m_dbBackupProcessor.DoDatabaseBackup(MASTER_DATABASE_NAME, strBackupFilename);
                    }

                    bDidBackup = true;
                }

                try
                {
                    m_dbScriptProcessor.ProcessScriptFiles(filesInDirectory, -1);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw UpdateDatabaseException(bDoBackup, strBackupFilename, e);
                }
            }

            // The master database backup is deleted only after all of its patches have succeeded.
            if (bDidBackup & bDoBackup)
            {
                m_dbBackupProcessor.DeleteBackupFile(strBackupFilename);
            }
            
        }

        private ArrayList GetSortedPatchDirList(DirectoryInfo strScriptRootDirectory, int iMinVersionNumber)
        {
            DirectoryInfo[] dirs = strScriptRootDirectory.GetDirectories();
            ArrayList retVal     = new ArrayList();

            foreach (DirectoryInfo dir in dirs)
            {
                try
                {
                    // Folders whose names do not parse as integers are skipped silently.
                    int iVersion = int.Parse(dir.Name);

                    if (iVersion >= iMinVersionNumber)
                    {
                        retVal.Add(dir);
                    }
                }
                catch
                {}
            }
                  
            retVal.Sort(new DirectoryInfoNumberNameComparer());
            return retVal;
        }

        public virtual int CurrentDbVersion
        {
            get
            {
                return m_dbVersionReader.ReadVersion();
            }
        }

        /// <summary>
        /// Only a marker above the default counts as an interrupted run, so 0 and the unset -1
        /// pass. With a marker of 5, the error names the backup AutomaticBackupFromVersion5.
        /// </summary>
        private void CheckPreviousPatchesCompleted(bool bDoBackup)
        {
            int iCurrentStartDatabaseVersion = m_dbVersionReader.GetStartDatabaseVersion();
            int iDefaultStartDatabaseVersion             = m_dbVersionReader.GetDefaultStartDatabaseVersion();

            if (iCurrentStartDatabaseVersion > iDefaultStartDatabaseVersion)
            {
                string strFilename = AUTOMATIC_BACKUP_FILE_PREFIX + iCurrentStartDatabaseVersion;
                string strBackupFilename    = m_dbBackupProcessor.GetBackupFilename(strFilename);
                throw UpdateDatabaseException(bDoBackup, strBackupFilename, null);
            }
        }

        /// <summary>
        /// The texts are resource keys looked up through the resource bundle, and the first one's
        /// {0} takes the backup file name. Only the inner exception's message is appended, after a
        /// blank line; its type and stack trace are not kept.
        /// </summary>
        private static Exception UpdateDatabaseException(bool bDidBackup, string strBackupFilename, Exception exc)
        {
            StringBuilder errorMessage = new StringBuilder();

            if (bDidBackup)
            {
                errorMessage.Append(
                    String.Format(ResourceBundleATSIICore.GetResourceBundle().GetString(
                        "An error has been detected while updating the database.  " +
                        "Please start DBat and restore backup file {0}.  " +
                        "Then restart this tool, and the database update process will continue."),
                    strBackupFilename));
            }
            else
            {
                errorMessage.Append(ResourceBundleATSIICore.GetResourceBundle().GetString(
                    "An error has been detected while updating the database."));
            }

            if (exc != null)
            {
                errorMessage.Append(Environment.NewLine);
                errorMessage.Append(Environment.NewLine);
                errorMessage.Append(exc.Message);
            }

            return new ApplicationException(errorMessage.ToString());
        }

        private void SetStartedApplyingPatchesFlag(int iCurrentVersion)
        {
            m_dbVersionWriter.SetStartDatabaseVersion(iCurrentVersion);
        }

        private void SetFinishedApplyingPatchesFlag()
        {
            m_dbVersionWriter.SetDefaultStartDatabaseVersion();
        }

        /// <summary>
        /// Names are upper-cased as keys, so matching ignores case. STRUCTURE.SQL always comes
        /// before DATA.SQL, and any other file is ignored.
        /// </summary>
        private FileInfo[] GetFilesToProcess(DirectoryInfo dir)
        {
            FileInfo[] patchFiles = dir.GetFiles();
            Hashtable fileTable   = new Hashtable();

            foreach (FileInfo patchFile in patchFiles)
            {
               fileTable.Add(patchFile.Name.ToUpper(), patchFile);
            }

            ArrayList filesToProcess = new ArrayList();

            if (fileTable.ContainsKey(STRUCTURE_FILE))
            {
               filesToProcess.Add(fileTable[STRUCTURE_FILE]);
            }
            if (fileTable.ContainsKey(DATA_FILE))
            {
               filesToProcess.Add(fileTable[DATA_FILE]);
            }

            return (FileInfo[])(filesToProcess.ToArray(typeof(FileInfo)));
        }
    }
}
