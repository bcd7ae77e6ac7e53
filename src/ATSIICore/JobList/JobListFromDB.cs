/*
 * Fills the abstract job list from the database and adds a lookup from job name and project to the
 * numeric job ID. ConfigureJobsAndProjects checks the connection, creates the ID table, then loads
 * jobs through GetJobLoadCommand and afterwards the project list. Subclasses change the job query
 * by overriding GetJobLoadCommand. IDs are keyed by a struct of lower-cased job and project names,
 * matching the base class's case-insensitive keys.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using ATSIICore.Jobs;
using AlraLio.Utility.DB;

namespace ATSIICore.JobList
{
    public class JobListFromDB : JobList
    {
        /// <summary>
        /// Key for the ID table. As a struct it compares by its two field values, so two instances
        /// built from the same lower-cased names find the same entry.
        /// </summary>
        private struct TJobNameProject
        {
            public TJobNameProject(string strJobName, string strProject)
            {
                m_strJobName = strJobName;
                m_strProject = strProject;
            }
            private string m_strJobName;
            private string m_strProject;
        }

        protected JobListFromDB() {}

        public JobListFromDB(SqlConnection connection)
        {
            ConfigureJobsAndProjects(connection);
        }

        protected void ConfigureJobsAndProjects(SqlConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // The connection must already be open, because the loads below run immediately.
            if (connection.State != System.Data.ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }

            m_Connection = connection;
            m_hashTJobNameProjectToJobID = new Hashtable();

            // Jobs load before projects, and the ID table must exist first because LoadJobNames
            // writes to it.
            LoadJobNames();
            LoadProjects();
        }

        public override bool AddJobInfo(IJobInfo jobInfo)
        {
            // An ID is stored only when the base accepted the job, so a duplicate name keeps its
            // earlier ID.
            if (!base.AddJobInfo(jobInfo)) return false;

            string strKeyJobName = jobInfo.GetJobName().ToLower();
            string keyStrProject = jobInfo.GetProjectName().ToLower();

            m_hashTJobNameProjectToJobID[new TJobNameProject(strKeyJobName, keyStrProject)] = jobInfo.GetJobID();

            return true;
        }

        protected virtual SqlCommand GetJobLoadCommand()
        {
            return 
                DBDataSourceHelper.CreateAndGetCommand(m_Connection, "sp_ListJobs");
        }

        protected override void LoadJobNames()
        {
            using (ThreadSafeSql threadSafeSql = new ThreadSafeSql())
            {
                SqlDataReader reader = GetJobLoadCommand().ExecuteReader();

                // The reader is closed in finally even if reading a row throws.
                try
                {
                    while (reader.Read())
                    {
                        // The jbID value is unboxed straight to int, so the column must hold an
                        // int.
                        int iJobID = (int) reader.GetValue(reader.GetOrdinal("jbID"));
                        string strJobName = reader.GetString(reader.GetOrdinal("jbName"));
                        string strProject = reader.GetString(reader.GetOrdinal("pjName"));

                        // The base refuses a duplicate name within a project, but the ID below is
                        // still written, so for duplicate rows the last row's ID wins.
                        AddJobNameAndType(strJobName, strProject);

                        string strKeyJobName = strJobName.ToLower();
                        string keyStrProject = strProject.ToLower();

                        m_hashTJobNameProjectToJobID[new TJobNameProject(strKeyJobName, keyStrProject)] = iJobID;
                    }
                } finally
                {
                    if (reader != null)
                        reader.Close();
                }
            }
        }

        public virtual int GetJobIDForJobName(string strJobName, string strProject)
        {
            string strKeyJobName = strJobName.ToLower();
            string keyStrProject = strProject.ToLower();
            // An unknown name yields null from the Hashtable, and unboxing it to int throws
            // NullReferenceException.
            return (int)m_hashTJobNameProjectToJobID[new TJobNameProject(strKeyJobName, keyStrProject)];
        }

        /// <summary>
        /// IDs come back in the same sorted order as the names from GetJobNamesForProject. An
        /// unknown project gives an empty array.
        /// </summary>
        public virtual int[] GetJobIDsForProjectName(string projectName)
        {
            string[] jobNames = GetJobNamesForProject(projectName);
            int[] jobIds = new int[jobNames.Length];
            for (int i = 0; i < jobIds.Length; i++)
            {
                jobIds[i] = GetJobIDForJobName(jobNames[i], projectName);
            }
            return jobIds;
        }

        /// <summary>
        /// Project names come from the procedure's pjName column; names differing only in case
        /// collapse into one entry.
        /// </summary>
        protected override void LoadProjects()
        {
            var listProjects =
                DBDataSourceHelper.ListAllNames(m_Connection, "sp_ListTemplateProjects", "pjName");
            foreach (string strProject in listProjects)
            {
                AddProject(strProject);
            }
        }

        public override void ReloadProjectsAndJobNames()
        {
            // Clear leaves the ID table alone, so it is emptied separately before jobs reload.
            Clear();
            LoadProjects();
            m_hashTJobNameProjectToJobID.Clear();
            LoadJobNames();
        }

        private Hashtable m_hashTJobNameProjectToJobID;
        protected SqlConnection m_Connection;

    }
}
