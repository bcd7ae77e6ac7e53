/*
 * Builds the executable path and command line for running the stored archive procedure through
 * OSQL. The executable path is resolved once and cached. The arguments are rebuilt on every call
 * from the current database connection string and a backup file path.
 */
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.Utility.FileIO;
using AlraLio.Utility.IniFile;

namespace ATSIICore.Database.AutoArchive
{
	public class ArchiveCommandBuilder
	{
		private readonly INIFileFactory _iniFileFactory;
		private readonly EApplicationType _applicationType;
		private readonly IFileUtility _fileUtility;
		private readonly IRegistryUtility _registryUtility;

		/// <summary>
		/// Relative to a Program Files root; ArchiveProcessName combines it with the 64-bit or x86
		/// root.
		/// </summary>
		public const string OSQL_PATH = "Microsoft SQL Server\\110\\Tools\\Binn\\OSQL.EXE";

		private string _archiveProcessName;
		/// <summary>
		/// For OSQL, -Q runs the query and exits, -S names the server, -d selects the database and
		/// -E uses a trusted connection. {0} sits inside a T-SQL string literal.
		/// </summary>
		private const string ARCHIVE_ARGS_FORMAT = "-Q \"EXEC sp_AutoArchiveExecuteUsingOptions '{0}'\" -S \"{1}\" -d {2} -E";			//OSQL arguments

		public ArchiveCommandBuilder(INIFileFactory iniFileFactory, EApplicationType applicationType, IFileUtility fileUtility, IRegistryUtility registryUtility)
		{
			_iniFileFactory = iniFileFactory;
			_applicationType = applicationType;
			_fileUtility = fileUtility;
			_registryUtility = registryUtility;
		}

		protected ArchiveCommandBuilder()
		{
		}

		public virtual string ArchiveProcessName
		{
			get
			{
				// The path is resolved only on the first read; later reads return the cached value
				// even if files change.
				if (_archiveProcessName == null)
				{
					string expectedPath = _fileUtility.CombinePath(_registryUtility.ProgramFilesFilePath, OSQL_PATH);
					if (_fileUtility.FileExists(expectedPath))
					{
						_archiveProcessName = expectedPath;
					}
					else // Due to x64 PATH we need to test PATH for x86 folder entry if file not found
					{
						var osqlPathX86 = _fileUtility.CombinePath(_registryUtility.ProgramFilesX86FilePath, OSQL_PATH);
						// This path is taken whenever the first candidate is missing, and it is
						// cached as well.
						_archiveProcessName = osqlPathX86;
					}
				}
				return _archiveProcessName;
			}
		}

		public virtual string GetArchiveProcessArgs(string fullBackupFilePath)
		{
			// Whatever this returns is placed after -S as the server argument.
			var connectionString = ATSIIAppsHelper.GetDatabaseConnectionString(_iniFileFactory, _applicationType);
			// Single quotes are doubled so the path stays one T-SQL literal; a folder named it's
			// becomes it''s. A null path formats as an empty string.
			var escapedBackupFilePath = fullBackupFilePath == null ? null : fullBackupFilePath.Replace("'", "''");
			var archiveCommandArgs = string.Format(ARCHIVE_ARGS_FORMAT, escapedBackupFilePath, connectionString, "ATSII");
			return archiveCommandArgs;
		}
	}
}
