// Stand-in for the vendor library AlraLio.Utility.DB: the shared SQL Server connection, the lock around its use,
// reader helpers, the master-database helper and the backup processor (ADO.NET, System.Data.SqlClient).
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using AlraLio.Utility.Database;

namespace AlraLio.Utility.DB
{
    // The one SqlConnection the applications share; Init opens it from a connection string, GetSqlConnection hands it out.
    public static class DataBaseConnectionSingleton
    {
        private static readonly object _lock = new object();
        private static SqlConnection _connection;

        public static SqlConnection Init(string strConnectionString)
        {
            if (string.IsNullOrEmpty(strConnectionString))
            {
                throw new ArgumentNullException("strConnectionString");
            }
            lock (_lock)
            {
                SqlConnection connection = new SqlConnection(strConnectionString);
                connection.Open();
                SqlConnection previous = _connection;
                _connection = connection;
                if (previous != null && !ReferenceEquals(previous, connection))
                {
                    previous.Dispose();
                }
                return connection;
            }
        }

        public static SqlConnection GetSqlConnection()
        {
            lock (_lock)
            {
                if (_connection == null)
                {
                    throw new InvalidOperationException("The database connection has not been initialised (call DataBaseConnectionSingleton.Init first).");
                }
                if (_connection.State == ConnectionState.Broken)
                {
                    _connection.Close();
                }
                if (_connection.State == ConnectionState.Closed)
                {
                    _connection.Open();
                }
                return _connection;
            }
        }
    }

    // Serialises the use of the shared connection: held from construction to Dispose, re-entrant on one thread.
    public sealed class ThreadSafeSql : IDisposable
    {
        private static readonly object _sqlLock = new object();
        private bool _bHeld;

        public ThreadSafeSql()
        {
            Monitor.Enter(_sqlLock);
            _bHeld = true;
        }

        public void Dispose()
        {
            if (_bHeld)
            {
                _bHeld = false;
                Monitor.Exit(_sqlLock);
            }
        }
    }

    public static class SqlDataReaderHelper
    {
        // Moves to the first row; a reader with no row is an error carrying the caller's message.
        public static void AttemptToReadData(IDataReader reader, string strErrorMessage)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            if (!reader.Read())
            {
                throw new ApplicationException(strErrorMessage);
            }
        }
    }

    // Splits a connection string into the parts callers need.
    public class ConnectionInfo
    {
        public string Server { get; private set; }
        public string Database { get; private set; }

        public void Parse(string strConnectionString)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(strConnectionString);
            Server = builder.DataSource;
            Database = builder.InitialCatalog;
        }
    }

    // Work done on the server through an application connection: files of a server folder, opening/closing the connection.
    public class DBMasterDataSource
    {
        private readonly SqlConnection _connection;

        public DBMasterDataSource(SqlConnection connection)
        {
            _connection = connection;
        }

        internal string ConnectionString
        {
            get { return _connection.ConnectionString; }
        }

        public void OpenConnection()
        {
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }
        }

        public void CloseConnection()
        {
            if (_connection.State != ConnectionState.Closed)
            {
                _connection.Close();
            }
            SqlConnection.ClearPool(_connection);
        }

        // Names (with extension) of the files of a folder seen by the server whose extension is strExtension.
        public ArrayList GetRemoteFiles(string strDirectory, string strExtension)
        {
            ArrayList files = new ArrayList();
            using (new ThreadSafeSql())
            {
                OpenConnection();
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = "EXEC master.dbo.xp_dirtree @dir, 1, 1";
                    cmd.Parameters.AddWithValue("@dir", strDirectory);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        int iNameOrdinal = reader.GetOrdinal("subdirectory");
                        int iFileOrdinal = reader.GetOrdinal("file");
                        while (reader.Read())
                        {
                            if (Convert.ToInt32(reader.GetValue(iFileOrdinal)) != 1)
                            {
                                continue;
                            }
                            string strName = reader.GetString(iNameOrdinal);
                            if (string.IsNullOrEmpty(strExtension) || strName.EndsWith(strExtension, StringComparison.OrdinalIgnoreCase))
                            {
                                files.Add(strName);
                            }
                        }
                    }
                }
            }
            files.Sort(StringComparer.OrdinalIgnoreCase);
            return files;
        }

        internal void ExecuteNonQuery(string strSql, string strParamName, object paramValue, int iTimeoutSeconds)
        {
            using (new ThreadSafeSql())
            {
                OpenConnection();
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandText = strSql;
                    cmd.CommandTimeout = iTimeoutSeconds;
                    if (strParamName != null)
                    {
                        cmd.Parameters.AddWithValue(strParamName, paramValue);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }

    public interface IDatabaseBackupProcessor
    {
        string GetBackupFilename(string strFilename);
        void DoDatabaseBackup(string strBackupFilename);
        void DoDatabaseBackup(string strDatabaseName, string strBackupFilename);
        void DeleteBackupFile(string strBackupFilename);
    }

    // Backs a database up to a .bak file of the server's BACKUP folder with T-SQL BACKUP DATABASE, and removes such files.
    public class DatabaseBackupProcessor : IDatabaseBackupProcessor
    {
        private const int BACKUP_TIMEOUT_SECONDS = 3600;
        private readonly ISQLServerModel _sqlServer;
        private readonly DBMasterDataSource _masterDataSource;
        private readonly string _strServerName;
        private readonly string _strDatabaseName;

        public DatabaseBackupProcessor(ISQLServerModel sqlServer, DBMasterDataSource masterDataSource, string strServerName, string strDatabaseName)
        {
            _sqlServer = sqlServer;
            _masterDataSource = masterDataSource;
            _strServerName = strServerName;
            _strDatabaseName = strDatabaseName;
        }

        public string GetBackupFilename(string strFilename)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(_masterDataSource.ConnectionString);
            if (!string.IsNullOrEmpty(_strServerName))
            {
                builder.DataSource = _strServerName;
            }
            _sqlServer.InitServer();
            _sqlServer.Connect(builder.ConnectionString);
            try
            {
                return _sqlServer.GetRootDirectory().TrimEnd('\\') + "\\BACKUP\\" + strFilename + ".bak";
            }
            finally
            {
                _sqlServer.Disconnect();
            }
        }

        public void DoDatabaseBackup(string strBackupFilename)
        {
            DoDatabaseBackup(_strDatabaseName, strBackupFilename);
        }

        public void DoDatabaseBackup(string strDatabaseName, string strBackupFilename)
        {
            string strSql = "BACKUP DATABASE " + QuoteName(strDatabaseName) + " TO DISK = @file WITH INIT, NAME = N'"
                + strDatabaseName.Replace("'", "''") + " backup'";
            _masterDataSource.ExecuteNonQuery(strSql, "@file", strBackupFilename, BACKUP_TIMEOUT_SECONDS);
        }

        public void DeleteBackupFile(string strBackupFilename)
        {
            if (string.IsNullOrEmpty(strBackupFilename))
            {
                return;
            }
            _masterDataSource.ExecuteNonQuery("EXEC master.dbo.xp_delete_file 0, @file", "@file", strBackupFilename, 60);
        }

        internal static string QuoteName(string strName)
        {
            return "[" + strName.Replace("]", "]]") + "]";
        }
    }
}
