/*
 * Produces a sheet report PDF for one job. It resolves the job, optionally locks it for the
 * duration and builds a translated file name. It then primes the XML builder with the sheet
 * parameters and hands the builder's GetXmlReport method to the report generator. The resulting
 * file name is kept for callers such as the options dialog.
 */
namespace ATSIICore.SheetReport
{
    using System;
    using System.Collections.Generic;

    using GenericGUI;

    using AlraLio.Localization;

    using ATSIICore.Jobs;
    using ATSIICore.Report;

    public class SheetReportGenerator
    {
        private readonly IReportGenerator m_generator;
        private readonly IJobDataSource m_jobDataSource;
        private readonly IJobLocker jobLocker;
        private readonly ISheetReportXmlBuilder xmlBuilder;
        private readonly IResourceBundle resources;

        private string m_reportFileName;

        public SheetReportGenerator(IReportGenerator generator, 
            IJobDataSource jobDataSource, 
            IJobLocker jobLocker, 
            ISheetReportXmlBuilder xmlBuilder, 
            IResourceBundle resources)
        {
            m_generator = generator;
            m_jobDataSource = jobDataSource;
            this.jobLocker = jobLocker;
            this.xmlBuilder = xmlBuilder;
            this.resources = resources;
        }

        /// <summary>
        /// Leaves every collaborator null, so the base Generate cannot run on an instance built
        /// this way.
        /// </summary>
        protected SheetReportGenerator()
        {
        }

        public virtual string ReportFileName => m_reportFileName;

        public virtual void Generate(int jobId, string jobName, string projectName, int sheetNumber, bool perfecting, bool front, bool actualMode,
            Dictionary<EAttributeType, bool> attributes, string reportPath, string dataPath, ShowerWaitDialog shower, bool lockJob)
        {
            IJobInfoDB jobInfo;
            jobInfo = m_jobDataSource.GetIJobInfo(jobName, projectName);
            // The lock is disposed when the block ends, whether generation succeeds, fails, or the
            // lock was never obtained. The job lookup and the locking sit outside the try, so
            // exceptions from them reach the caller.
            using (IJobLock j = jobLocker.Lock(jobInfo, lockJob))
            {
                // With lockJob false, IsLocked is never read and generation goes ahead. With
                // lockJob true, a failed lock skips generation and leaves ReportFileName
                // unchanged.
                if (!lockJob || j.IsLocked)
                {
                    try
                    {
                        string filename;
                        if (perfecting)
                        {
                            if (front)
                                filename = String.Format(resources.GetTranslatedString("{0}_{1}_Sheet{2}_Top.pdf"), projectName, jobName, sheetNumber);
                            else
                                filename = String.Format(resources.GetTranslatedString("{0}_{1}_Sheet{2}_Bottom.pdf"), projectName, jobName, sheetNumber);
                        }
                        else
                            filename = String.Format(resources.GetTranslatedString("{0}_{1}_Sheet{2}.pdf"), projectName, jobName, sheetNumber);

                        // Initialize must come first because the builder keeps these values and
                        // reads them only when the generator invokes GetXmlReport.
                        xmlBuilder.Initialize(jobId, front, sheetNumber, actualMode);
                        m_generator.GenerateReport(filename, "SheetReport", attributes, xmlBuilder.GetXmlReport, reportPath, dataPath, shower);
                        m_reportFileName = m_generator.ReportFileName;
                    }
                    catch (Exception e)
                    {
                        shower.PopupErrorMessageBox(e);
                    }
                }
            }
        }
    }
}
