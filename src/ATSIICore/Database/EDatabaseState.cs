namespace ATSIICore.Database
{
    /// <summary>
    /// Specifies the status of access to the SQL Server database and if the database
    /// is valid
    /// </summary>
    public enum EDatabaseState
    {
        /// <summary>
        /// VALID_ACCESS is zero, so a default value reads as successful access to a valid database.
        /// </summary>
        VALID_ACCESS		= 0,		//! Database access succeeded. Database is valid.
        INVALID_ACCESS		= 1,		//! Database access failed like bad user name, password, access violation, etc.
        INVALID_DATABASE	= 2			//! Database is invalid. Most likely does not exist
    }
}
