/*
 * Creates a JobUpdaterToDB bound to the connection returned by DataBaseConnectionSingleton. Both
 * GetConnection and CreateJobUpdater are virtual, so a subclass can replace the connection or the
 * updater itself.
 */
using System.Data.SqlClient;

using AlraLio.Utility.DB;

namespace ATSIICore.JobUpdater
{
    /// <summary>
    /// Summary description for JobUpdaterFactory.
    /// </summary>
    public class JobUpdaterFactory
    {
        public JobUpdaterFactory()
        {
        }

        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual IJobUpdater CreateJobUpdater()
        {
            return new JobUpdaterToDB(GetConnection());
        }
    } // End Class
}
