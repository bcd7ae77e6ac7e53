/*
 * Runs the raw SQL behind auto-archiving on a connection supplied by the caller. It checks for and
 * reads the options stored procedure, updates the options, runs a manual archive and lists
 * connected host names. It also executes script text through IDatabaseScriptRunner with a chosen
 * timeout. Readers are closed in finally blocks, and no method opens or closes the connection
 * itself.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using ATSIICore.Database.Version;

namespace ATSIICore.Database.AutoArchive
{
	public class DBArchiveDataSource
	{
		private const string AUTO_ARCHIVE_OPTIONS_PROC_NAME = "sp_AutoArchiveOptionsSelect";

		private readonly IDatabaseScriptRunner m_databaseScriptRunner;

		protected DBArchiveDataSource() { }

		public DBArchiveDataSource(IDatabaseScriptRunner databaseScriptRunner)
		{
			m_databaseScriptRunner = databaseScriptRunner;
		}

		public virtual void ExecuteScript(SqlConnection connection, string strScript, bool bResetDatabase, bool useLongTimeout)
		{
			// The database name is captured before the script runs, because a script can switch
			// the current database.
			string strDatabaseName = connection.Database;

			m_databaseScriptRunner.SetConnection(connection);

			// 5 × 60 × 60 = 18000 seconds, the same value RunManualArchive uses.
			const int LONG_SCRIPT_TIMEOUT_SEC = 5 * 60 * 60 /* 5 Hours */;
			const int SHORT_SCRIPT_TIMEOUT_SEC = 10;

			int nTimeout = useLongTimeout ? LONG_SCRIPT_TIMEOUT_SEC : SHORT_SCRIPT_TIMEOUT_SEC;
			m_databaseScriptRunner.SetCommandTimeout(nTimeout);

			m_databaseScriptRunner.RunScript(strScript);
			if (bResetDatabase)
			{
				// Switches the connection back to the captured database so that later calls run
				// where they started.
				connection.ChangeDatabase(strDatabaseName);
			}
		}

		public virtual void ExecuteScript(SqlConnection connection, string strScript)
		{
			ExecuteScript(connection, strScript, false, true);
		}

		public virtual bool GetAutoArchiveStoredOptionsProcExists(SqlConnection connection)
		{
			using (AlraLio.Utility.DB.ThreadSafeSql adoDbConnection = new AlraLio.Utility.DB.ThreadSafeSql())
			{
				SqlCommand command = connection.CreateCommand();
				// The query returns one row when a procedure with this name exists in dbo, so
				// HasRows gives the answer.
				command.CommandText = string.Format("select 1 from dbo.sysobjects where id = object_id(N'[dbo].{0}') and OBJECTPROPERTY(id, N'IsProcedure') = 1", AUTO_ARCHIVE_OPTIONS_PROC_NAME);
				SqlDataReader reader = command.ExecuteReader();
				try
				{
					reader.Read();
					return reader.HasRows;
				}
				finally
				{
					if (reader != null)
					{
						reader.Close();
					}
				}
			}
		}

		public virtual TDBAutoArchiveOptionsInfo GetDBAutoArchiveOptionsInfo(SqlConnection connection)
		{
			using (AlraLio.Utility.DB.ThreadSafeSql adoDbConnection = new AlraLio.Utility.DB.ThreadSafeSql())
			{
				SqlCommand command = connection.CreateCommand();
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = AUTO_ARCHIVE_OPTIONS_PROC_NAME;
				SqlDataReader reader = command.ExecuteReader();
				try
				{
					// Only the first row is read, and the procedure is expected to return one.
					// With no row, the typed getters below throw.
					reader.Read();

					TDBAutoArchiveOptionsInfo info = new TDBAutoArchiveOptionsInfo();

					info.IsEnabled = reader.GetBoolean(reader.GetOrdinal("aaoIsEnabled"));
					info.DeleteSheets = reader.GetBoolean(reader.GetOrdinal("aaoDeleteSheets"));
					// These columns are read as 16-bit integers and widened to int, so a different
					// column type throws an InvalidCastException.
					info.CheckMonthlyFrequency = reader.GetInt16(reader.GetOrdinal("aaoCheckMonthlyFrequency"));
					info.DeleteSheetAgeMonths = reader.GetInt16(reader.GetOrdinal("aaoDeleteSheetAgeMonths"));
					int lastArchiveOrdinal = reader.GetOrdinal("aaoLastArchiveDateTime");
					if (reader.IsDBNull(lastArchiveOrdinal))
					{
						// MinValue marks a NULL last archive; ArchiveModel shows it as "Never".
						info.LastArchiveDateTime = DateTime.MinValue;
					}
					else
					{
						info.LastArchiveDateTime = reader.GetDateTime(lastArchiveOrdinal);
					}
					// Unlike the last archive time, these columns are read without a NULL check.
					info.NextArchiveDateTime = reader.GetDateTime(reader.GetOrdinal("aaoNextArchiveDateTime"));
					info.IsInProgress = reader.GetBoolean(reader.GetOrdinal("aaoIsInProgress"));
					info.ArchivePath = reader.GetString(reader.GetOrdinal("aaoArchivePath"));
					reader.Close();
					return info;
				}
				finally
				{
					if (reader != null)
					{
						reader.Close();
					}
				}
			}
		}

		public virtual void UpdateAutoArchiveOptions(SqlConnection connection, bool isEnabled, bool deleteSheets, int checkMonthlyFrequency, int deleteSheetAgeMonths, DateTime nextArchiveCheckDateTime, string archivePath)
		{
			SqlCommand command = connection.CreateCommand();
			command.CommandType = CommandType.StoredProcedure;
			// The parameter names mirror the columns that sp_AutoArchiveOptionsSelect returns.
			command.CommandText = "sp_AutoArchiveOptionsUpdate";
			command.Parameters.AddWithValue("@aaoIsEnabled", isEnabled);
			command.Parameters.AddWithValue("@aaoDeleteSheets", deleteSheets);
			command.Parameters.AddWithValue("@aaoCheckMonthlyFrequency", checkMonthlyFrequency);
			command.Parameters.AddWithValue("@aaoDeleteSheetAgeMonths", deleteSheetAgeMonths);
			command.Parameters.AddWithValue("@aaoNextArchiveDateTime", nextArchiveCheckDateTime);
			command.Parameters.AddWithValue("@aaoArchivePath", archivePath);
			command.ExecuteNonQuery();
		}

		public virtual void RunManualArchive(SqlConnection connection, string fullBackupFilePath, int deleteSheetAgeMonths)
		{
			SqlCommand command = connection.CreateCommand();
			command.CommandType = CommandType.StoredProcedure;
			command.CommandText = "sp_AutoArchiveExecute";
			// 18000 seconds matches the long script timeout in ExecuteScript.
			command.CommandTimeout = 18000; //5 hours
			command.Parameters.AddWithValue("@fullBackupFilePath", fullBackupFilePath);
			// A manual archive always requests sheet deletion; only the age threshold varies.
			command.Parameters.AddWithValue("@deleteSheets", true);
			command.Parameters.AddWithValue("@deleteSheetAgeMonths", deleteSheetAgeMonths);
			command.ExecuteNonQuery();
		}

		public virtual string[] GetConnectedComputerNames(SqlConnection connection, string strScript)
		{
			using (AlraLio.Utility.DB.ThreadSafeSql adoDbConnection = new AlraLio.Utility.DB.ThreadSafeSql())
			{
				SqlCommand command = connection.CreateCommand();
				command.CommandText = strScript;
				SqlDataReader reader = command.ExecuteReader();
				try
				{
					ArrayList strComputers = new ArrayList();
					// The supplied script must return a column named hostname; GetOrdinal throws
					// otherwise.
					int nHostNameOrdinal = reader.GetOrdinal("hostname");
					while (reader.Read())
					{
						// Trimming removes padding around the name, so "PC1   " is stored as
						// "PC1".
						strComputers.Add(reader.GetString(nHostNameOrdinal).Trim());
					}
					reader.Close();
					return (string[])strComputers.ToArray(typeof(string));
				}
				finally
				{
					if (reader != null)
					{
						reader.Close();
					}
				}
			}
		}
	}
}
