/*
 * Runs the automatic database archive when it is due. The constructor briefly connects to the
 * server to copy the stored archive folder into the model. StartAutoArchiveIfNeeded then checks
 * the model's version gate and the stored options. When the next-check time has passed, it saves
 * the next check time and starts an external OSQL process, built by ArchiveCommandBuilder, that
 * performs the backup.
 */
using System;
using AlraLio.Utility.Application;
using AlraLio.Utility.Database;
using AlraLio.Utility.Diagnostics;
using AlraLio.Utility.IniFile;

namespace ATSIICore.Database.AutoArchive
{
	public class ArchiveAsyncLauncher : IArchiveAsyncLauncher
	{
		private readonly IArchiveModel _archiveModel;
		private readonly ArchiveCommandBuilder _archiveCommandBuilder;
		private readonly ProcessUtility _processUtility;

		public ArchiveAsyncLauncher(IArchiveModel archiveModel, ArchiveCommandBuilder archiveCommandBuilder, ProcessUtility processUtility, 
									ISQLServerModel dmoServer, INIFileFactory iniFileFactory, EApplicationType applicationType)
		{
			_archiveModel = archiveModel;
			_archiveCommandBuilder = archiveCommandBuilder;
			_processUtility = processUtility;

			// Connect is outside the try, so Disconnect runs only once the connection attempt has
			// returned. The connection is held just for the one options read.
			dmoServer.Connect(ATSIIAppsHelper.GetDatabaseConnectionString(iniFileFactory, applicationType));
			try
			{
				// Assigning through the model's ArchivePath setter adds a trailing directory
				// separator. GetArchiveFullPath later relies on that separator.
				_archiveModel.ArchivePath = _archiveModel.GetAutoArchiveOptionsInfo().ArchivePath;
			}
			finally
			{
				dmoServer.Disconnect();
			}
		}

		public void StartAutoArchiveIfNeeded()
		{
			if (!_archiveModel.CanAutoArchiveBePerformed)
			{
				return;
			}

			// This is a fresh read of the stored options, separate from the one done in the
			// constructor.
			var options = _archiveModel.GetAutoArchiveOptionsInfo();
			if (options.AutoArchiveMode == EAutoArchiveMode.AutoArchiveOff || options.IsInProgress)
			{
				return;
			}

			DateTime currentDateTime = DateTime.Now;
			if (options.NextArchiveCheckDateTime < currentDateTime)
			{
				// For example, CheckMonthlyFrequency 3 schedules the next check three months from
				// now. AddMonths clamps a late day of the month to the last day of the target
				// month.
				DateTime nextCheckDateTime = currentDateTime.AddMonths(options.CheckMonthlyFrequency);
				// The new check time is saved before the process starts, so a failed launch is not
				// retried until that time arrives. All other options are written back unchanged.
				_archiveModel.SaveArchiveOptions(options.AutoArchiveMode, options.CheckMonthlyFrequency, options.DeleteSheetAgeMonths, nextCheckDateTime, options.ArchivePath);

				string fullBackupFilePath = _archiveModel.GetArchiveFullPath(currentDateTime);

				_processUtility.StartHiddenProcess(_archiveCommandBuilder.ArchiveProcessName, _archiveCommandBuilder.GetArchiveProcessArgs(fullBackupFilePath));
			}
		}
	}
}
