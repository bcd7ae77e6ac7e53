// Stand-in for the vendor library AlraLio.Utility.Database: the SQL Server model (SMO-style server helper) used to list,
// back up and restore databases; it sends T-SQL to the server's master database through System.Data.SqlClient.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace AlraLio.Utility.Database
{
    public interface ISQLServerModel
    {
        void InitServer();
        void Connect(string strServer);
        void Disconnect();
        string GetRootDirectory();
        DatabaseNameAndDataFileItem[] GetDatabaseAndDataFileNameList(string strDatabaseName);
        void Restore(string strNewDatabaseName, string strBackupFilePath, string strShortDatabaseName);
    }

    public class DatabaseNameAndDataFileItem
    {
        private readonly string _strDatabaseName;
        private readonly string _strDataFileName;

        public DatabaseNameAndDataFileItem(string strDatabaseName, string strDataFileName)
        {
            _strDatabaseName = strDatabaseName;
            _strDataFileName = strDataFileName;
        }

        public string GetDatabaseName()
        {
            return _strDatabaseName;
        }

        public string GetDataFileName()
        {
            return _strDataFileName;
        }
    }

    // Server-level work on the SQL Server instance named by a connection string, run on its master database.
    public class SMOServer : ISQLServerModel
    {
        private const int RESTORE_TIMEOUT_SECONDS = 3600;
        private SqlConnection _connection;
        private string _strRootDirectory;

        public void InitServer()
        {
            Disconnect();
            _strRootDirectory = null;
        }

        // strServer is a connection string, or only a server name (then the Windows login is used).
        public void Connect(string strServer)
        {
            Disconnect();
            SqlConnectionStringBuilder builder;
            if (strServer.IndexOf('=') >= 0)
            {
                builder = new SqlConnectionStringBuilder(strServer);
            }
            else
            {
                builder = new SqlConnectionStringBuilder();
                builder.DataSource = strServer;
                builder.IntegratedSecurity = true;
            }
            builder.InitialCatalog = "master";
            builder.Pooling = false;
            _connection = new SqlConnection(builder.ConnectionString);
            _connection.Open();
        }

        public void Disconnect()
        {
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }

        // The instance's root folder (the one holding DATA and BACKUP), taken from where master's data file lives.
        public string GetRootDirectory()
        {
            if (_strRootDirectory == null)
            {
                object value = ExecuteScalar("SELECT physical_name FROM sys.master_files WHERE database_id = 1 AND file_id = 1");
                string strMasterFile = Convert.ToString(value);
                int iDataDir = strMasterFile.LastIndexOf('\\');
                int iRootEnd = iDataDir > 0 ? strMasterFile.LastIndexOf('\\', iDataDir - 1) : -1;
                if (iRootEnd < 0)
                {
                    throw new ApplicationException("Cannot find the root directory of the SQL Server instance from '" + strMasterFile + "'.");
                }
                _strRootDirectory = strMasterFile.Substring(0, iRootEnd);
            }
            return _strRootDirectory;
        }

        // The databases named strDatabaseName or strDatabaseName_xxx whose primary data file is a ..._Data.MDF file, with that file.
        public DatabaseNameAndDataFileItem[] GetDatabaseAndDataFileNameList(string strDatabaseName)
        {
            List<DatabaseNameAndDataFileItem> items = new List<DatabaseNameAndDataFileItem>();
            using (SqlCommand cmd = CreateCommand(
                "SELECT d.name, f.physical_name FROM sys.databases d JOIN sys.master_files f ON f.database_id = d.database_id AND f.file_id = 1 " +
                "WHERE (d.name = @name OR d.name LIKE @prefix ESCAPE '\\') AND f.physical_name LIKE '%\\_Data.MDF' ESCAPE '\\' ORDER BY d.name"))
            {
                cmd.Parameters.AddWithValue("@name", strDatabaseName);
                cmd.Parameters.AddWithValue("@prefix", EscapeLike(strDatabaseName) + "\\_%");
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        items.Add(new DatabaseNameAndDataFileItem(reader.GetString(0), reader.GetString(1)));
                    }
                }
            }
            return items.ToArray();
        }

        // Restores a .bak file into strNewDatabaseName (replacing it), its files moved to ROOT\Data\<short name>_Data.MDF / _Log.LDF.
        public void Restore(string strNewDatabaseName, string strBackupFilePath, string strShortDatabaseName)
        {
            string strDataDirectory = GetRootDirectory() + "\\Data\\";
            List<string> moves = new List<string>();
            using (SqlCommand cmd = CreateCommand("RESTORE FILELISTONLY FROM DISK = @file"))
            {
                cmd.Parameters.AddWithValue("@file", strBackupFilePath);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    int iLogicalName = reader.GetOrdinal("LogicalName");
                    int iType = reader.GetOrdinal("Type");
                    int iData = 0;
                    int iLog = 0;
                    while (reader.Read())
                    {
                        bool bLog = string.Equals(reader.GetString(iType), "L", StringComparison.OrdinalIgnoreCase);
                        int iIndex = bLog ? iLog++ : iData++;
                        string strFile = strDataDirectory + strShortDatabaseName + (bLog ? "_Log" : "_Data") + (iIndex > 0 ? iIndex.ToString() : "") + (bLog ? ".LDF" : ".MDF");
                        moves.Add("MOVE N'" + reader.GetString(iLogicalName).Replace("'", "''") + "' TO N'" + strFile.Replace("'", "''") + "'");
                    }
                }
            }

            string strQuoted = "[" + strNewDatabaseName.Replace("]", "]]") + "]";
            object exists = ExecuteScalar("SELECT DB_ID(N'" + strNewDatabaseName.Replace("'", "''") + "')");
            if (exists != null && !(exists is DBNull))
            {
                ExecuteNonQuery("ALTER DATABASE " + strQuoted + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE", null);
            }
            try
            {
                string strRestore = "RESTORE DATABASE " + strQuoted + " FROM DISK = @file WITH REPLACE";
                foreach (string strMove in moves)
                {
                    strRestore += ", " + strMove;
                }
                ExecuteNonQuery(strRestore, strBackupFilePath);
            }
            finally
            {
                object restored = ExecuteScalar("SELECT DB_ID(N'" + strNewDatabaseName.Replace("'", "''") + "')");
                if (restored != null && !(restored is DBNull))
                {
                    ExecuteNonQuery("ALTER DATABASE " + strQuoted + " SET MULTI_USER", null);
                }
            }
        }

        private SqlCommand CreateCommand(string strSql)
        {
            if (_connection == null || _connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("Not connected to the SQL Server (call Connect first).");
            }
            SqlCommand cmd = _connection.CreateCommand();
            cmd.CommandText = strSql;
            cmd.CommandTimeout = RESTORE_TIMEOUT_SECONDS;
            return cmd;
        }

        private object ExecuteScalar(string strSql)
        {
            using (SqlCommand cmd = CreateCommand(strSql))
            {
                return cmd.ExecuteScalar();
            }
        }

        private void ExecuteNonQuery(string strSql, string strFile)
        {
            using (SqlCommand cmd = CreateCommand(strSql))
            {
                if (strFile != null)
                {
                    cmd.Parameters.AddWithValue("@file", strFile);
                }
                cmd.ExecuteNonQuery();
            }
        }

        private static string EscapeLike(string strValue)
        {
            return strValue.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_").Replace("[", "\\[");
        }
    }
}
