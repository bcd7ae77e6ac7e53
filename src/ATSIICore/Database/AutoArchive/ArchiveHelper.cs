/*
 * Holds the auto-archive options in the form the application works with. ArchiveModel builds it
 * from the raw database record: the mode is folded from two flags, and the last archive time
 * becomes display text. Values are set only through the constructor, because the setters are
 * private.
 */
using System;
using AlraLio.Utility.Application;

namespace ATSIICore.Database.AutoArchive
{
	public struct TAutoArchiveOptionsInfo
	{
		public EAutoArchiveMode AutoArchiveMode { get; private set; }
		public int DeleteSheetAgeMonths { get; private set;}
		public int CheckMonthlyFrequency { get; private set; }
		/// <summary>
		/// This is text for display, such as a localized "Never", and not a parseable date.
		/// </summary>
		public string LastArchiveDateDisplay { get; private set; }
		/// <summary>
		/// This is the moment after which StartAutoArchiveIfNeeded launches an archive.
		/// </summary>
		public DateTime NextArchiveCheckDateTime { get; private set; }
		public bool IsInProgress { get; private set; }

		public string ArchivePath { get; private set; }

		public TAutoArchiveOptionsInfo(EAutoArchiveMode autoArchiveMode, int deleteSheetAgeMonths, int checkMonthlyFrequency, string lastArchiveDateDisplay, DateTime nextArchiveCheckDateTime, bool isInProgress, string archivePath)
		{
			AutoArchiveMode = autoArchiveMode;
			DeleteSheetAgeMonths = deleteSheetAgeMonths;
			CheckMonthlyFrequency = checkMonthlyFrequency;
			LastArchiveDateDisplay = lastArchiveDateDisplay;
			NextArchiveCheckDateTime = nextArchiveCheckDateTime;
			IsInProgress = isInProgress;
			ArchivePath = archivePath;
		}

		public override string ToString()
		{
			return string.Format("AutoArchiveMode = {0}, DeleteSheetAgeMonths = {1}, CheckMonthlyFrequency = {2}, LastArchiveDateTime = {3}, NextArchiveCheckDateTime = {4}, IsInProgress = {5}, ArchivePath = {6}",
				AutoArchiveMode, DeleteSheetAgeMonths, CheckMonthlyFrequency, LastArchiveDateDisplay, NextArchiveCheckDateTime, IsInProgress, ArchivePath);
		}
	}
}
