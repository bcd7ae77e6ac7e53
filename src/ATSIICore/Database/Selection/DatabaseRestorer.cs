/*
 * Lists the databases already on the SQL Server and the backup files in its BACKUP folder, and
 * restores a chosen backup under a name built from the connection's database name and the local
 * machine name. Each public server operation connects through ServerConnect and disconnects in a
 * finally block, so no server session is held between calls. Display names for existing databases
 * are cut out of their data file paths and marked with the asterisk prefix, which keeps them apart
 * from bare backup names in one list.
 */
using System;
using System.Collections;
using AlraLio.Utility.DB;
using AlraLio.Utility.Database;

namespace ATSIICore.Database.Selection
{
    public class DatabaseRestorer : IDatabaseRestorer
    {
        /// <summary>
        /// The selection model matches a chosen entry against prefixed names to find existing
        /// databases; backup names never carry this prefix.
        /// </summary>
        public const string DISPLAY_NAME_PREFIX = "*";
        private readonly DBMasterDataSource m_masterDataSource;
        private readonly ISQLServerModel m_sqlServerModel;
        private readonly String m_strConnection;
        private readonly string m_databaseName;
        private readonly string m_localMachineName;

        public DatabaseRestorer(DBMasterDataSource masterDataSource, ISQLServerModel sqlServerModel, string strConnection,
            string databaseName, string localMachineName)
        {
            m_masterDataSource = masterDataSource;
            m_sqlServerModel = sqlServerModel;
            m_strConnection = strConnection;
            m_databaseName = databaseName;
            m_localMachineName = localMachineName;
        }

        public DatabaseDisplayItem[] GetDatabaseDisplayItems()
        {
            ServerConnect();
            string strRootDirectory;
            DatabaseNameAndDataFileItem[] databaseNameAndDataFileItems;
            try
            {
                // The file list and the root directory are both fetched while connected, and the
                // display names are built from these local copies after disconnecting.
                databaseNameAndDataFileItems =
                    m_sqlServerModel.GetDatabaseAndDataFileNameList(m_databaseName);
                strRootDirectory = m_sqlServerModel.GetRootDirectory();
            }
            finally
            {
                m_sqlServerModel.Disconnect();
            }

            DatabaseDisplayItem[] retVal = new DatabaseDisplayItem[databaseNameAndDataFileItems.Length];
            for (int i = 0; i < retVal.Length; i++)
            {
                string strDatabaseName = databaseNameAndDataFileItems[i].GetDatabaseName();
                string strDataFileName = databaseNameAndDataFileItems[i].GetDataFileName();
                string strDisplayName = GetDisplayName(strDataFileName, strRootDirectory);
                string strUnprefixedDisplayName = GetUnprefixedDisplayName(strDataFileName, strRootDirectory);
                DatabaseDisplayItem databaseDisplayItem = new DatabaseDisplayItem(strDisplayName, strDatabaseName,
                    strUnprefixedDisplayName);
                retVal[i] = databaseDisplayItem;
            }

            return retVal;
        }

        private static string GetDisplayName(string strDataFileName, string strRootDirectory)
        {
            return DISPLAY_NAME_PREFIX + GetUnprefixedDisplayName(strDataFileName, strRootDirectory);
        }

        /// <summary>
        /// Cuts the database part out of a data file path, between the root directory's Data folder
        /// and the _Data.MDF suffix, matching both without regard to case. For root C:\SQL and file
        /// C:\SQL\Data\Sales_Data.MDF, start is 0 + 6 + 6 = 12 and end is 17, which gives Sales.
        /// The path must contain both markers for these indexes to hold.
        /// </summary>
        private static string GetUnprefixedDisplayName(string strDataFileName, string strRootDirectory)
        {
            int start = strDataFileName.ToUpper().IndexOf(strRootDirectory.ToUpper() + @"\Data\".ToUpper())
                        + strRootDirectory.Length + @"\Data\".Length;
            int end = strDataFileName.ToUpper().IndexOf(@"_Data.MDF".ToUpper());
            return strDataFileName.Substring(start, end - start);
        }

        public string[] GetRestoreShortFileNames()
        {
            ServerConnect();
            ArrayList availableFiles;
            try
            {
                availableFiles = m_masterDataSource.GetRemoteFiles(m_sqlServerModel.GetRootDirectory() + "\\BACKUP\\", ".bak");
            }
            finally
            {
                m_sqlServerModel.Disconnect();
            }

            for (int i = 0; i < availableFiles.Count; i++)
            {
                string item = (string) availableFiles[i];
                // Drops everything from the last .bak, so Sales.bak becomes Sales; a name without
                // .bak would give Substring a length of -1 and throw.
                availableFiles[i] = item.Substring(0, item.LastIndexOf(@".bak"));
            }

            return (string[]) (availableFiles.ToArray(typeof(string)));

        }

        private void ServerConnect()
        {
            m_sqlServerModel.InitServer();
            m_sqlServerModel.Connect(m_strConnection);
        }

        public string RestoreDatabase(string shortDatabaseName)
        {
            ServerConnect();
            try
            {
                // Built from the connection's database name and the machine name, so Reports and
                // PC1 give Reports_PC1, and every restore from this machine targets that same name
                // whichever backup was chosen.
                string strNewDBName = m_databaseName + "_" + m_localMachineName;
                string strDBtoRestorePath = m_sqlServerModel.GetRootDirectory() + "\\BACKUP\\" + shortDatabaseName + ".bak";
                // The master data source's connection is closed for the restore and reopened in
                // the inner finally even if Restore throws; the outer finally then releases the
                // server session.
                m_masterDataSource.CloseConnection();
                try
                {
                    m_sqlServerModel.Restore(
                        strNewDBName,
                        strDBtoRestorePath,
                        shortDatabaseName);

                }
                finally
                {
                    m_masterDataSource.OpenConnection();
                }
                // Returns the new database name, not the backup name; the selection model stores
                // this as its selection.
                return strNewDBName;
            }
            finally
            {
                m_sqlServerModel.Disconnect();
            }
        }

        public string GetConnectionDatabaseName()
        {
            return m_databaseName;
        }
    }
}
