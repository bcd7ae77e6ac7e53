/*
 * Creates the database script runner for a given version writer, over the connection from the
 * shared singleton; GetConnection is virtual so a subclass can supply another connection.
 */
using System.Data.SqlClient;
using AlraLio.Utility.DB;

namespace ATSIICore.Database.Version
{
    public class DatabaseScriptRunnerFactory
    {
        public DatabaseScriptRunnerFactory()
        {}

        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual IDatabaseScriptRunner CreateDatabaseScriptRunner(IDBVersionWriter writer)
        {
            return new DBDatabaseScriptRunner(GetConnection(), writer);
        }

    }
}
