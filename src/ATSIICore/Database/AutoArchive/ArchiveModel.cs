/*
 * Wraps every auto-archive database operation behind a start/end event pair. Each operation first
 * calls OnStartEvent and does its work only if every start handler returns true. OnEndEvent always
 * runs in a finally block, even when the start was refused. SetConnection must supply the
 * SqlConnection and version reader connection before any query. Raw records from
 * DBArchiveDataSource are turned into TAutoArchiveOptionsInfo, and SQL scripts are taken from
 * embedded resources through ScriptUtility.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;

using AlraLio.Localization;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.Utility.Database;
using AlraLio.Utility.FileIO;
using AlraLio.Utility.IniFile;

namespace ATSIICore.Database.AutoArchive
{
	public class ArchiveModel : IArchiveModel
	{
		/// <summary>
		/// These placeholder markers appear in the embedded SetDatabaseExclusiveState script and
		/// are edited out by GetSetDatabaseExclusiveStateScript.
		/// </summary>
		private const string DATABASE_NAME_TAG = "%DATABASE_NAME%";
		private const string SINGLE_USER_BEGIN_TAG = "%SINGLE_USER_BEGIN%";
		private const string SINGLE_USER_END_TAG = "%SINGLE_USER_END%";
		private const string MULTI_USER_BEGIN_TAG = "%MULTI_USER_BEGIN%";
		private const string MULTI_USER_END_TAG = "%MULTI_USER_END%";

		private string m_strArchivePath;

		private readonly DBArchiveDataSource m_dbArchiveDataSource;
		private readonly ScriptUtility m_scriptUtility;
		/// <summary>
		/// This is null until SetConnection is called; every data-source call uses it.
		/// </summary>
		private SqlConnection m_sqlConnection;

		private readonly ATSIICore.Database.Version.IVersionReader m_dbVersionReader;

		#region Events

		public event StartEvent eStartEvent;
		public event EndEvent eEndEvent;

		#endregion

		#region Constructors

		public ArchiveModel(DBArchiveDataSource dbArchiveDataSource, ScriptUtility scriptUtility, ATSIICore.Database.Version.IVersionReader dbVersionReader)
		{
			m_dbArchiveDataSource = dbArchiveDataSource;
			m_scriptUtility = scriptUtility;
			m_dbVersionReader = dbVersionReader;
		}

		#endregion

		#region Public Methods

		public virtual bool GetDatabaseSupportsArchivingLogic()
		{
			try
			{
				if (OnStartEvent())
				{
					return GetDatabaseSupportsArchivingLogicNoStartEvent();
				}
			}
			finally
			{
				OnEndEvent();
			}
			// This is reached only when a start handler refused, after the end event has already
			// fired.
			throw new ApplicationException("Failed to connect to the database.");
		}

		private bool GetDatabaseSupportsArchivingLogicNoStartEvent()
		{
			return m_dbArchiveDataSource.GetAutoArchiveStoredOptionsProcExists(m_sqlConnection);
		}

		public virtual TAutoArchiveOptionsInfo GetAutoArchiveOptionsInfo()
		{
			try
			{
				if (OnStartEvent())
				{
					TDBAutoArchiveOptionsInfo dbAutoArchiveOptionsInfo = m_dbArchiveDataSource.GetDBAutoArchiveOptionsInfo(m_sqlConnection);
					return GetAutoArchiveOptionsInfo(dbAutoArchiveOptionsInfo);
				}
			}
			finally
			{
				OnEndEvent();
			}
			throw new ApplicationException("Unable to find auto archive info record.");
		}

		protected static TAutoArchiveOptionsInfo GetAutoArchiveOptionsInfo(TDBAutoArchiveOptionsInfo dbAutoArchiveOptionsInfo)
		{
			EAutoArchiveMode autoArchiveMode = GetAutoArchiveModeFromDbInfo(dbAutoArchiveOptionsInfo);

			string strLastArchiveDateTime;
			// A NULL database value arrives as DateTime.MinValue and is shown as the localized
			// "Never".
			if (dbAutoArchiveOptionsInfo.LastArchiveDateTime == DateTime.MinValue)
			{
				strLastArchiveDateTime = ResourceBundleATSIICore.GetResourceBundle().GetString("Never");
			}
			else
			{
				// Uses the current culture's default date and time format.
				strLastArchiveDateTime = dbAutoArchiveOptionsInfo.LastArchiveDateTime.ToString();
			}

			string archivePath = dbAutoArchiveOptionsInfo.ArchivePath;
			// For this application type, the stored folder is ignored and the backup directory
			// from FileLocationHelper is used instead.
			if (ATSIIAppsHelper.GetApplicationType() == EApplicationType.XVActUl)
			{
				archivePath = new FileLocationHelper(false, ATSIIAppsHelper.GetApplicationType(), false).GetDatabaseBackupDirectory();
			}

			return new TAutoArchiveOptionsInfo(autoArchiveMode, dbAutoArchiveOptionsInfo.DeleteSheetAgeMonths, dbAutoArchiveOptionsInfo.CheckMonthlyFrequency, strLastArchiveDateTime, dbAutoArchiveOptionsInfo.NextArchiveDateTime, dbAutoArchiveOptionsInfo.IsInProgress, archivePath);
		}

		private static EAutoArchiveMode GetAutoArchiveModeFromDbInfo(TDBAutoArchiveOptionsInfo dbAutoArchiveOptionsInfo)
		{
			// Disabled takes precedence, so a disabled record with DeleteSheets set still maps to
			// AutoArchiveOff. SaveArchiveOptions does the reverse mapping.
			if (!dbAutoArchiveOptionsInfo.IsEnabled)
			{
				return EAutoArchiveMode.AutoArchiveOff;
			}
			if (dbAutoArchiveOptionsInfo.DeleteSheets)
			{
				return EAutoArchiveMode.AutoArchiveOnDeleteSheets;
			}
			return EAutoArchiveMode.AutoArchiveOn;
		}

		public string ArchivePath
		{
			get
			{
				return m_strArchivePath;
			}
			set
			{
				m_strArchivePath = value;

				// "Backups" becomes "Backups\" on Windows, while a value already ending in the
				// separator is kept. A null value throws here.
				if (!m_strArchivePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					m_strArchivePath = m_strArchivePath + Path.DirectorySeparatorChar;
				}
			}
		}

		public void SetConnection(SqlConnection sqlConnection)
		{
			m_sqlConnection = sqlConnection;
			// The version reader must share the connection, because CanAutoArchiveBePerformed
			// queries through it.
			m_dbVersionReader.SetConnection(sqlConnection);
		}

		public void RunManualArchive(string fullBackupFilePath, int deleteSheetAgeMonths)
		{
			try
			{
				if (OnStartEvent())
				{
					m_dbArchiveDataSource.RunManualArchive(m_sqlConnection, fullBackupFilePath, deleteSheetAgeMonths);
				}
			}
			finally
			{
				OnEndEvent();
			}
		}

		public string CheckNoConnectedComputers()
		{
			try
			{
				if (OnStartEvent())
				{
					string strScript = m_scriptUtility.GetScript("ATSIICore.AutoArchiveResources.GetConnectedUsers.sql");
					string[] computers = m_dbArchiveDataSource.GetConnectedComputerNames(m_sqlConnection, strScript);
					// Returns null both when no computers are found and when the start event
					// refuses. Otherwise every name is followed by a newline.
					if (computers.Length == 0)
					{
						return null;
					}

					StringBuilder computerList = new StringBuilder();
					for (int index = 0; index < computers.Length; ++index)
					{
						computerList.Append(computers[index] + Environment.NewLine);
					}
					return computerList.ToString();
				}
				return null;
			}
			finally
			{
				OnEndEvent();
			}
		}

		public void SetDatabaseExclusiveLockState(bool bLockState)
		{
			try
			{
				if (OnStartEvent())
				{
					string strScript = GetSetDatabaseExclusiveStateScript(bLockState);
					// Resets to the original database afterwards and uses the short 10-second
					// timeout.
					m_dbArchiveDataSource.ExecuteScript(m_sqlConnection, strScript, true, false);
				}
			}
			finally
			{
				OnEndEvent();
			}
		}

		public void CreateAutoArchiveExecuteScript()
		{
			try
			{
				if (OnStartEvent())
				{
					string strScript = m_scriptUtility.GetScript("ATSIICore.AutoArchiveResources.AutoArchiveExecuteScript.sql");
					// The two-argument overload runs with the 5-hour timeout and no database
					// reset.
					m_dbArchiveDataSource.ExecuteScript(m_sqlConnection, strScript);
				}
			}
			finally
			{
				OnEndEvent();
			}
		}

		private string GetSetDatabaseExclusiveStateScript(bool bLockState)
		{
			string strScript = m_scriptUtility.GetScript("ATSIICore.AutoArchiveResources.SetDatabaseExclusiveState.sql");
			// True keeps the single-user section by stripping its markers and deletes the whole
			// multi-user section; false does the opposite.
			if (bLockState)
			{
				strScript = m_scriptUtility.RemoveScriptTag(strScript, SINGLE_USER_BEGIN_TAG);
				strScript = m_scriptUtility.RemoveScriptTag(strScript, SINGLE_USER_END_TAG);
				strScript = m_scriptUtility.DeleteScriptSection(strScript, MULTI_USER_BEGIN_TAG, MULTI_USER_END_TAG);
			}
			else
			{
				strScript = m_scriptUtility.RemoveScriptTag(strScript, MULTI_USER_BEGIN_TAG);
				strScript = m_scriptUtility.RemoveScriptTag(strScript, MULTI_USER_END_TAG);
				strScript = m_scriptUtility.DeleteScriptSection(strScript, SINGLE_USER_BEGIN_TAG, SINGLE_USER_END_TAG);
			}
			// Substitutes the current connection's database name for every occurrence of the
			// marker.
			strScript = m_scriptUtility.ReplaceScriptTag(strScript, DATABASE_NAME_TAG, m_sqlConnection.Database);
			return strScript;
		}

		public void SaveArchiveOptions(EAutoArchiveMode autoArchiveMode, int checkMonthlyFrequency, int deleteSheetAgeMonths, DateTime nextArchiveCheckDateTime, string archivePath)
		{
			try
			{
				if (OnStartEvent())
				{
					bool isEnabled = autoArchiveMode != EAutoArchiveMode.AutoArchiveOff;
					bool deleteSheets = autoArchiveMode == EAutoArchiveMode.AutoArchiveOnDeleteSheets;
					m_dbArchiveDataSource.UpdateAutoArchiveOptions(m_sqlConnection, isEnabled, deleteSheets, checkMonthlyFrequency, deleteSheetAgeMonths, nextArchiveCheckDateTime, archivePath);
				}
			}
			finally
			{
				OnEndEvent();
			}
		}

		public string GetArchiveFullPath(DateTime archiveAndOptimizeSheetsStartTime)
		{
			// Produces ArchivePath, the localized backup name, "_", an eight-digit date, "_", a
			// six-digit 24-hour time, and ".bak". The result depends on ArchivePath already ending
			// in a separator.
			return ArchivePath + ResourceBundleATSIICore.GetResourceBundle().GetString("AutoArchiveBackup") + "_" + archiveAndOptimizeSheetsStartTime.ToString("yyyyMMdd") + "_" + archiveAndOptimizeSheetsStartTime.ToString("HHmmss") + ".bak";
		}
		#endregion

		#region Protected Methods

		protected bool OnStartEvent()
		{
			if (eStartEvent != null)
			{
				// Handlers are called in subscription order and the first false stops the rest.
				// With no handlers, the result is true.
				foreach (StartEvent fStartEvent in eStartEvent.GetInvocationList())
				{
					if (fStartEvent != null)
					{
						if (!fStartEvent())
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		protected void OnEndEvent()
		{
			if (eEndEvent != null)
			{
				eEndEvent();
			}
		}
		#endregion

		#region Properties

		public bool CanAutoArchiveBePerformed
		{
			// Archiving is allowed only when the database's start version equals the default start
			// version.
			get { return m_dbVersionReader.GetStartDatabaseVersion() == m_dbVersionReader.GetDefaultStartDatabaseVersion(); }
		}

		#endregion
	}
}
