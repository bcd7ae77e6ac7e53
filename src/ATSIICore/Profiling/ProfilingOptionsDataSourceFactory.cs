/*
 * Creates a new template options data source on each call, using the connection from
 * DataBaseConnectionSingleton. A subclass can override GetConnection to supply another connection.
 */
using System.Data.SqlClient;

using AlraLio.Utility.DB;

namespace ATSIICore.Profiling
{
    public class ProfilingOptionsDataSourceFactory
    {
        public ProfilingOptionsDataSourceFactory()
        {
        }

        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual DBTemplateProfilingOptionsDataSource GetDBTemplateOptionsDataSource()
        {
            return new DBTemplateProfilingOptionsDataSource(this.GetConnection());
        }
    }
}
