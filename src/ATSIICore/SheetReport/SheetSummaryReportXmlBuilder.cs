/*
 * Works like the sheet report builder but draws from the summary data source. Initialize stores
 * the job, side, sheet and mode, and each GetXmlReport call creates a
 * DBSheetSummaryReportDataSource and returns its XML for the given attributes.
 */
namespace ATSIICore.SheetReport
{
    using System.Xml;

    using AlraLio.Utility.Collections;

    using ATSIICore.Report;
    using ATSIICore.TargetTolerance;

    public class SheetSummaryReportXmlBuilder : ISheetReportXmlBuilder
    {
        private bool actualMode;
        private int sheetNumber;
        private bool front;
        private int jobId;

        public XmlDocument GetXmlReport(Set attributes)
        {
            var source = new DBSheetSummaryReportDataSource(ATSIIAppsHelper.GetSqlConnection(), new RetargetContext(), ResourceBundleReport.GetResourceBundle());
            return source.Generate(jobId, front, sheetNumber, attributes, actualMode);
        }

        public void Initialize(int job, bool bFront, int sheetNo, bool mode)
        {
            jobId = job;
            front = bFront;
            sheetNumber = sheetNo;
            actualMode = mode;
        }
    }
}
