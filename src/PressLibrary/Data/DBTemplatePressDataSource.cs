using System.Data.SqlClient;

namespace PressLibrary.Data
{
    /// <summary>
    /// Manages in the database the presses of the library (the templates jobs are made from).
    /// </summary>
    /// <remarks>
    /// Note that one should not share instances of this class among threads.
    /// </remarks>
    public class DBTemplatePressDataSource : DBPressDataSource
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connection">Connection.  <c>null</c> not allowed. It must be opened already.</param>
        internal DBTemplatePressDataSource(SqlConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// Returns the stored procedure prefix to manage the template tables.
        /// </summary>
        protected override string GetStoredProcedureType()
        {
            // Gives names such as sp_TemplatePressesInsert; this prefix alone separates library
            // presses from the presses of current jobs.
            return "Template";
        }
    }
}
