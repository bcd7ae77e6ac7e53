/*
 * Holds a project and job selection on top of a JobList. Project and job-name lists are read
 * straight from that list. The numeric job ID is stored only after SetJobIDFromJobName looks it up
 * by name and project. The selected-name properties are plain storage that the ID lookup never
 * reads, so callers pass the names to it explicitly.
 */
using System;
using AlraLio.Utility;
using ATSIICore.JobList;
using Newtonsoft.Json;

namespace ATSIICore.Data
{
    public class ModelJobChooser
    {
        protected ModelJobChooser()
        {
        }

        public ModelJobChooser(JobList.JobList jobList)
        {
            if (jobList == null)
            {
                throw new ArgumentNullException("jobList");
            }

            m_JobList = jobList;            
        }
        
        public virtual string[] GetJobNamesForProject(string strProject)
        {
            return m_JobList.GetJobNamesForProject(strProject);
        }

        public void SetJobIDFromJobName(string strProject, string strJobName)
        {
            // The ID lookup goes through the database-backed list, so this relies on the
            // constructor having received a JobListFromDB. JobID stays 0 until this runs.
            m_iJobID = (m_JobList as JobListFromDB).GetJobIDForJobName(strJobName, strProject);
        }

        public virtual int JobID
        {
            get{ return m_iJobID; }
        }

        public virtual string NameOfProjectSelected
        {
            get { return m_strProjectSelected; }
            set{ m_strProjectSelected = value; }
        }

        public virtual string NameOfJobSelected
        {
            get{ return m_strJobNameSelected; }
            set{ m_strJobNameSelected = value; }
        }

        public virtual string[] CurrentProjects
        {
            get { return m_JobList.CurrentProjects; }
        }
        
        private JobList.JobList m_JobList;
        private int m_iJobID;
        private string m_strJobNameSelected;
        private string m_strProjectSelected;
    }
}
