/*
 * Creates report builders from a report file name, two job data sources and an XML document, and
 * exposes a report name prefix.
 */
using System.Xml;

namespace ATSIICore.Report
{
    public interface IReportBuilderFactory
    {
        IReportBuilder CreateReportBuilder(string reportFilename, DBJobInformationDataSource jobInformationDataSource, IDBJobReportDataSource jobReportDataSource, XmlDocument xmlDocument);

        string ReportPrefix { get; }
    }
}
