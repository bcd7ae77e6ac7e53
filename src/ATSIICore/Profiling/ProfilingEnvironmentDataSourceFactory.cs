/*
 * Creates a template environment data source on the connection from DataBaseConnectionSingleton.
 * GetConnection is protected virtual, so a subclass can supply a different connection.
 */
using System.Data.SqlClient;

using AlraLio.Utility.DB;

namespace ATSIICore.Profiling
{
    public class ProfilingEnvironmentDataSourceFactory
    {
        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }
        public virtual DBTemplateProfilingEnvironmentDataSource GetDBTemplateEnvironmentDataSource()
        {
            return new DBTemplateProfilingEnvironmentDataSource(this.GetConnection());
        }
    }
}
