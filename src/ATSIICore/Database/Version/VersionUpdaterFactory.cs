/*
 * Supplies the version reader and writer. Each call builds a separate DBVersionUpdater over
 * whatever connection GetConnection returns at that moment, which is the shared singleton's unless
 * a subclass overrides it.
 */
using System;
using System.Data.SqlClient;
using AlraLio.Utility.DB;

namespace ATSIICore.Database.Version
{
    public class VersionUpdaterFactory
    {
        public VersionUpdaterFactory()
        {}

        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual IVersionReader CreateVersionReader()
        {
            return new DBVersionUpdater(GetConnection());
        }

        public virtual IDBVersionWriter CreateDBVersionWriter()
        {
            return new DBVersionUpdater(GetConnection());
        }
    }
}
