/*
 * Mutable record filled field by field from one sp_AutoArchiveOptionsSelect row. ArchiveModel
 * converts it to TAutoArchiveOptionsInfo.
 */
using System;

namespace ATSIICore.Database.AutoArchive
{
	public struct TDBAutoArchiveOptionsInfo
	{
		public bool IsEnabled;
		public bool DeleteSheets;
		public int CheckMonthlyFrequency;
		public int DeleteSheetAgeMonths;
		/// <summary>
		/// DateTime.MinValue here means the database value was NULL.
		/// </summary>
		public DateTime LastArchiveDateTime;
		public DateTime NextArchiveDateTime; 
		public bool IsInProgress;
		public string ArchivePath;

		public override string ToString()
		{
			return string.Format("IsEnabled = {0}, DeleteSheets = {1}, CheckMonthlyFrequency = {2}, DeleteSheetAgeMonths = {3}, LastArchiveDateTime = {4}, NextArchiveDateTime = {5}, IsInProgress = {6}", IsEnabled, DeleteSheets, CheckMonthlyFrequency, DeleteSheetAgeMonths, LastArchiveDateTime, NextArchiveDateTime, IsInProgress);
		}
	}
}
