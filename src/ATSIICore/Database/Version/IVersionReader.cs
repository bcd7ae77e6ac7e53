/*
 * Reads the current, default start and start database versions from a connection that was set
 * beforehand.
 */
using System.Data.SqlClient;

namespace ATSIICore.Database.Version
{
    public interface IVersionReader
    {
        void SetConnection(SqlConnection sqlConnection);

        int ReadVersion();
        int GetDefaultStartDatabaseVersion();
        int GetStartDatabaseVersion();
    }
}
