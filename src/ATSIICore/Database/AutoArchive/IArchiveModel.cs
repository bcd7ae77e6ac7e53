using System;
using System.Data.SqlClient;

namespace ATSIICore.Database.AutoArchive
{
    /// <summary>
    /// Specifies the auto archive mode.
    /// </summary>
    public enum EAutoArchiveMode
    {
        /// <summary>
        /// Zero, so a default mode value means archiving is off. The same enum is what
        /// SaveArchiveOptions takes.
        /// </summary>
        AutoArchiveOff = 0,                //! Indicates that auto archive feature is off.
        AutoArchiveOn = 1,    //! Indicates that auto archive feature is on.
        /// <summary>
        /// Value 2 means on with sheet deletion. A test against AutoArchiveOn alone does not match
        /// this mode, so both on values must be checked.
        /// </summary>
        AutoArchiveOnDeleteSheets = 2  //! Indicates that auto archive feature is on and delete sheets after archive option is selected.
    }

    /// <summary>
    /// Returns nothing, so end handlers can't report back to the raiser.
    /// </summary>
    public delegate void EndEvent();
    /// <summary>
    /// Returns bool so a handler can answer the raiser. With several handlers attached, a multicast
    /// call returns only the last handler's result.
    /// </summary>
    public delegate bool StartEvent();

    /// <summary>
    /// Server side interface for archive model for client of this class.
    /// </summary>
    public interface IArchiveModel
    {
        /// <summary>
        /// Handlers for this event must return bool, unlike eEndEvent, whose handlers return
        /// nothing.
        /// </summary>
        event StartEvent eStartEvent;
        event EndEvent eEndEvent;

        /// <summary>
        /// Sets the specified database connection to be used for archiving logic
        /// </summary>
        void SetConnection(SqlConnection sqlConnection);

        /// <summary>
        /// Returns whether the database supports the archiving logic, meaning the db version supports the tables AutoArchiveSettings, Project and so on that
        /// are supporting auto archive feature.
        /// </summary>
        bool GetDatabaseSupportsArchivingLogic();

        /// <summary>
        /// Returns the auto archive info from database table AutoArchiveSettings.
        /// </summary>
        TAutoArchiveOptionsInfo GetAutoArchiveOptionsInfo();

        /// <summary>
        /// Get/Set the archive path to be used for archiving module.
        /// </summary>
        string ArchivePath { get; set; }

        /// <summary>
        /// Manual archive feature.
        /// Manual archive is implemented not filtering by today's date (like auto archive), using the filter date value entered by user.
        /// </summary>
        /// <param name="fullBackupFilePath">Archive file path with archive file name included.</param>
        /// <param name="deleteSheetAgeMonths">Age months in the past to define the lower limit from which we want to prune (delete) data.</param>
        void RunManualArchive(string fullBackupFilePath, int deleteSheetAgeMonths);

        /// <summary>
        /// Save the auto archive options info in the database table AutoArchiveSettings.
        /// </summary>
        /// <param name="nextArchiveCheckDateTime">This is the time value for the date Tag.</param>
        void SaveArchiveOptions(EAutoArchiveMode autoArchiveMode, int checkMonthlyFrequency, int deleteSheetAgeMonths,
                                DateTime nextArchiveCheckDateTime, string archivePath);

        /// <summary>
        /// Returns the archive full path to be used by auto archive.
        /// Eg. "D:\\MyArchivePath" + "\\" + "20100616_150930" + CATSII_FOLDER_DB_BACKUP + strDatabaseName + ".bak"
        /// </summary>
        /// <param name="archiveAndOptimizeSheetsStartTime">Moment of time from which we want to trigger auto archive.</param>
        string GetArchiveFullPath(DateTime archiveAndOptimizeSheetsStartTime);

        /// <summary>
        /// Returns whether an auto archive of database should be performed, depending on db content, settings evaluated for auto archive feature, like
        /// auto archive mode, auto archive last save and so on.
        /// </summary>
        bool CanAutoArchiveBePerformed { get; }

        /// <summary>
        /// This method checks that the database has no connected computers at the moment. If there is a lock for the database being used it means there
        /// is at least one ATSII client connected to SQLE database.
        /// </summary>
        /// <returns>Empty string if no connections with the database were found, else the string returned will have a message display to be used in UI.</returns>
        string CheckNoConnectedComputers();

        /// <summary>
        /// Set the lock state to the database.
        /// </summary>
        /// <param name="bLockState">Lock state: TRUE: ExclusiveLockRequested, FALSE: ExclusiveLockFree</param>
        void SetDatabaseExclusiveLockState(bool bLockState);

        /// <summary>
        /// Create ATSIIAutoArchive.exe.
        /// This C# executable is invoked in Server_Upgrade.iss when a db upgrade on MSSQL is performed.
        /// This C# executable is invoked in CATSII_Main.cs when sheets optimization must run at app startup.
        /// </summary>
        void CreateAutoArchiveExecuteScript();
    }
}
