/*
 * Abstract store of project and job names for case-insensitive lookups. Each map is keyed by the
 * lower-cased name and keeps the first spelling added as its value, so lookups ignore case while
 * returned lists show the original spelling. Subclasses fill it from their LoadJobNames and
 * LoadProjects overrides through AddJobNameAndType and AddProject, and empty it with Clear before
 * reloading. Projects lists every loaded project; CurrentProjects lists only projects that
 * received at least one job.
 */
using System;
using System.Collections.Generic;
using ATSIICore.Jobs;

namespace ATSIICore.JobList
{
    public abstract class JobList
    {
        /// <summary>
        /// Maps a lower-cased project name to a map from lower-cased job name to the job name as
        /// first added.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>>
            m_projectToJobNames = 
                new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// All known projects keyed lower-cased; filled only through AddProject.
        /// </summary>
        private readonly Dictionary<string, string>
            m_projects = new Dictionary<string, string>();

        /// <summary>
        /// Projects that have received at least one job through AddJobNameAndType.
        /// </summary>
        private readonly Dictionary<string, string>
            m_currentProjects = new Dictionary<string, string>();

        protected abstract void LoadJobNames();
        protected abstract void LoadProjects();
        public abstract void ReloadProjectsAndJobNames();

        public virtual bool AddJobInfo(IJobInfo jobInfo)
        {
            return AddJobNameAndType(jobInfo.GetJobName(),
                                      jobInfo.GetProjectName());
        }
        
        public virtual string[] GetJobNamesForProject(string strProject)
        {
            if (strProject == null)
            {
                throw new ArgumentNullException("strProject");
            }
            // For example, "Alpha" and "ALPHA" reach the same job map.
            string keyStrProject = strProject.ToLower();
            
            if (!m_projectToJobNames.ContainsKey(keyStrProject))
            {
                // An unknown project gives an empty array, not null.
                return new string[0];
            }
            List<string> jobNames = new List<string>();
            foreach (
                string jobName in m_projectToJobNames[keyStrProject].Values)
            {
                jobNames.Add(jobName);
            }
            // Sorted with the default string comparer, so the order follows the display spelling.
            jobNames.Sort();
            return jobNames.ToArray();
        }
        
        public virtual bool DoesJobNameExist(string strJobName,
                                              string strProject)
        {
            // An unknown project returns false. A null project or job name throws at ToLower.
            string keyStrProject = strProject.ToLower();
            if (!m_projectToJobNames.ContainsKey(keyStrProject))
            {
                return false;
            }
            string strKeyJobName = strJobName.ToLower();
            return m_projectToJobNames[keyStrProject].ContainsKey(strKeyJobName);
        }

        protected virtual bool AddJobNameAndType(string strJobName,
                                                  string strProject)
        {
            string keyStrProject = strProject.ToLower();
            if (!m_projectToJobNames.ContainsKey(keyStrProject))
            {
                m_projectToJobNames.Add(keyStrProject, 
                                       new Dictionary<string, string>());
            }

            string strKeyJobName = strJobName.ToLower();

            // A job name that repeats in the same project, ignoring case, returns false and keeps
            // the first spelling. For example, adding "Job1" then "JOB1" leaves "Job1".
            if (m_projectToJobNames[keyStrProject].
                    ContainsKey(strKeyJobName))
                return false;

            m_projectToJobNames[keyStrProject].Add(strKeyJobName, strJobName);

            // A project becomes current only when a job is actually added to it.
            AddCurrentProject(strProject);
            
            return true;
        }

        protected void AddProject(string strProject)
        {
            AddToDictionary(m_projects, strProject);
        }

        /// <summary>
        /// Keeps the first spelling seen for a project; later case variants are ignored.
        /// </summary>
        private static void AddToDictionary(IDictionary<string, string> dictionary, string strProject)
        {
            string keyStrProject = strProject.ToLower();
            if (!dictionary.ContainsKey(keyStrProject))
            {
                dictionary.Add(keyStrProject, strProject);
            }
        }

        public virtual string[] Projects
        {
            get { return GetSortedListFromDictionary(m_projects); }
        }

        private static string[] GetSortedListFromDictionary(Dictionary<string, string> dictionary)
        {
            List<string> projects = new List<string>();
            foreach (string project in dictionary.Values)
            {
                projects.Add(project);
            }
            projects.Sort();

            return projects.ToArray();
        }

        private void AddCurrentProject(string strProject)
        {
            AddToDictionary(m_currentProjects, strProject);
        }

        public virtual string[] CurrentProjects
        {
            get
            {
                return GetSortedListFromDictionary(m_currentProjects);
            }
        }

        /// <summary>
        /// Empties all three maps; subclasses call this before loading again.
        /// </summary>
        protected void Clear()
        {
            m_projects.Clear();
            m_currentProjects.Clear();
            m_projectToJobNames.Clear();
        }

        /// <summary>
        /// Walks the first project's job names in the map's enumeration order and returns the first
        /// one also found, ignoring case, in the second project. The name is returned in the first
        /// project's spelling. Returns null when either project is unknown or nothing matches.
        /// </summary>
        public virtual string GetFirstDupeJobNameBetweenProjects(string projectName1, string projectName2)
        {
            string keyStrProject1 = projectName1.ToLower();
            string keyStrProject2 = projectName2.ToLower();
            if (!m_projectToJobNames.ContainsKey(keyStrProject1) || !m_projectToJobNames.ContainsKey(keyStrProject2))
            {
                return null;
            }

            foreach (string jobName in m_projectToJobNames[keyStrProject1].Values)
            {
                if (m_projectToJobNames[keyStrProject2].ContainsKey(jobName.ToLower()))
                {
                    return jobName;
                }
            }

            return null;
    }
  }
}
