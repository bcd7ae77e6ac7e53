/*
 * Job list whose jobs come from a stored procedure filtered by one standard type, while projects
 * still load unfiltered through the base class.
 */
using System.Data.SqlClient;
using ATSIICore.Targets;

namespace ATSIICore.JobList
{
    public class JobListFromDBFiltered : JobListFromDB
    {
        private readonly EStandardType standardType;

        protected JobListFromDBFiltered() {}
        internal JobListFromDBFiltered(SqlConnection connection, EStandardType standardType)
        {
            // Set before ConfigureJobsAndProjects, because that call loads jobs at once through
            // the overridden GetJobLoadCommand, which reads this field.
            this.standardType = standardType;
            ConfigureJobsAndProjects(connection);
        }

        protected override SqlCommand GetJobLoadCommand()
        {
            SqlCommand list =
                DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_ListJobsByStandardType");
            // Cast to byte, so the procedure receives the enum's numeric value.
            list.Parameters.AddWithValue("@ssStandardType", (byte) standardType);
            return list;
        }

    }
}
