/*
 * Asks the job data source whether a job is density-only and passes the answer to the view. The
 * data source is created once, in the public constructor, from the supplied factory.
 */
using ATSIICore;
using ATSIICore.Jobs;
using ATSIICore.Report.UI;

namespace ATSIICore.Report
{
    public class ReportDensityOnlyController
    {
        private readonly IDensityOnlyAttributes m_view;
        private readonly DBJobDataSource m_jobDataSource;

        public ReportDensityOnlyController(IDensityOnlyAttributes view, JobDataSourceFactory jobDataSourceFactory)
        {
            m_view = view;
            m_jobDataSource = jobDataSourceFactory.CreateDBJobDataSource();
        }

        /// <summary>
        /// Leaves the view and the data source null, so UpdateDensityOnlyView would fail on an
        /// instance built this way.
        /// </summary>
        protected ReportDensityOnlyController()
        { }

        public virtual void UpdateDensityOnlyView(int iJobID)
        {
            m_view.SetDensityOnly(m_jobDataSource.IsJobDensityOnlyJob(iJobID));
        }
    }
}
