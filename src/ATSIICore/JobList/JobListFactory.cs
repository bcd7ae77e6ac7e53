/*
 * Builds job lists over the shared connection from DataBaseConnectionSingleton. CreateJobList
 * returns the unfiltered database list, and the filtered variant restricts jobs to one standard
 * type. GetConnection is virtual, so a subclass can supply another connection.
 */
using AlraLio.Utility.DB;
using System.Data.SqlClient;
using ATSIICore.Targets;

namespace ATSIICore.JobList
{
    public class JobListFactory
    {
        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual JobList CreateJobList()
        {
           return CreateJobListFromDB();
        }

        public virtual JobListFromDB CreateJobListFromDB()
        {
            return new JobListFromDB(GetConnection());
        }

        public virtual JobListFromDBFiltered
            CreateJobListFromDBFiltered(EStandardType standardType)
        {
            return new JobListFromDBFiltered(GetConnection(), standardType);
        }

    }
}
