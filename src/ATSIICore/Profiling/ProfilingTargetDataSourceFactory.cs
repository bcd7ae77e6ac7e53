/*
 * Creates a new DBTemplateProfilingTargetDataSource on each call, using the connection from
 * DataBaseConnectionSingleton unless a subclass overrides GetConnection.
 */
using System.Data.SqlClient;

using AlraLio.Utility.DB;

namespace ATSIICore.Profiling
{
    public class ProfilingTargetDataSourceFactory
    {
        public ProfilingTargetDataSourceFactory()
        {
        }

        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual DBTemplateProfilingTargetDataSource GetDBTemplateTargetDataSource()
        {
            return new DBTemplateProfilingTargetDataSource(this.GetConnection());
        }
    }
}
