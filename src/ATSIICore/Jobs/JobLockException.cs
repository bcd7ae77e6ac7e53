/*
 * Exception that records who is using a job's project template: the job name, project, login and
 * host. It turns those four properties into a localized message. The properties are plain settable
 * values, so the thrower fills them in before throwing.
 */
using System;
using System.Text;
using AlraLio.Localization;

namespace ATSIICore.Jobs
{
    public class JobLockException : ApplicationException
    {
        // Private Members
        private string m_strHostName;
        private string m_strLogin;
        private string m_strJobName;
        private string m_strProject;

        // Public Propertires
        public string HostName
        {
            get { return m_strHostName; }
            set { m_strHostName = value; }
        }
        public string Login
        {
            get { return m_strLogin; }
            set { m_strLogin = value; }
        }
        public string JobName
        {
            get { return m_strJobName; }
            set { m_strJobName = value; }
        }
        public string Project
        {
            get { return m_strProject; }
            set { m_strProject = value; }
        }
        public override string Message
        {
            get
            {
				// The message is rebuilt on every read. The English pattern is looked up in the
				// ATSIICore resource bundle, and its placeholders take JobName, Project, Login and
				// HostName in that order; a null property formats as empty text.
				ResourceBundle resourceBundle = ResourceBundleATSIICore.GetResourceBundle();
                return
                    string.Format(resourceBundle.GetString("Job [{0}] Project Template [{1}] is being used by [{2}] on computer [{3}]"),
						new object[] { JobName, Project, Login, HostName }
                    );
            }
        }
    }
}
