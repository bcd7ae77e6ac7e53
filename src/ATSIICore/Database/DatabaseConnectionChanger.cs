/*
 * Points the application at another database on the same server. InitDatabase builds a connection
 * string from the current server name and the new database name, patches that database to the
 * latest version, and then re-initialises the shared connection singleton with it.
 */
using System.Data.SqlClient;
using ATSIICore.Database.Version;
using AlraLio.Utility.DB;

namespace ATSIICore.Database
{
    public class DatabaseConnectionChanger
    {
        SqlConnection m_dbConnection = null;

        public DatabaseConnectionChanger(SqlConnection connection)
        {
            m_dbConnection = connection;
        }

        public virtual void InitDatabase(string strDatabaseName)
        {
            SqlConnection previousConnection = m_dbConnection;
            m_dbConnection = new SqlConnection(ATSIIAppsHelper.CreateConnectionString(m_dbConnection.DataSource, strDatabaseName));

            try
            {
                DatabaseUpdater.Update(m_dbConnection, false);

                DataBaseConnectionSingleton.Init(m_dbConnection.ConnectionString);
            }
            catch
            {
                // On any failure the changer keeps its old connection, so a later call still takes
                // the server name from it.
                m_dbConnection = previousConnection;
                throw;
            }
        }
    }
}
