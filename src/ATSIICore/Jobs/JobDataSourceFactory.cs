/*
 * Builds database-backed job data sources. Each Create method ends in CreateDBJobDataSource, which
 * wraps whatever connection the overridable GetConnection returns; by default that is the one from
 * DataBaseConnectionSingleton.
 */
using System.Data.SqlClient;
using AlraLio.Utility.DB;
using ATSIICore.Sheets;

namespace ATSIICore.Jobs
{
    public class JobDataSourceFactory
    {
        public JobDataSourceFactory()
        {
        }
        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }
        public virtual IJobDataSource CreateJobDataSource()
        {
            return CreateDBJobDataSource();
        }
        public virtual DBJobDataSource CreateDBJobDataSource()
        {
            return new DBJobDataSource(GetConnection());
        }
        /// <summary>
        /// The same DBJobDataSource type fills both the IJobDataSource and IPerfecting roles, so
        /// overriding CreateDBJobDataSource changes both results.
        /// </summary>
        public virtual IPerfecting CreatePerfectingDataSource()
        {
            return CreateDBJobDataSource();
        }
    }
}
