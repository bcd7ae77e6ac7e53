/*
 * Builds a DatabaseConnectionChanger around the connection held by the shared connection
 * singleton; GetConnection is virtual so a subclass can supply another connection.
 */
using System.Data.SqlClient;
using AlraLio.Utility.DB;

namespace ATSIICore.Database
{
    public class DatabaseConnectionChangerFactory
    {
        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual DatabaseConnectionChanger CreateDBUpdater()
        {
            return new DatabaseConnectionChanger(GetConnection());
        }
    }
}
