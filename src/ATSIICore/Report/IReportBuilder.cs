/*
 * Builds a job report XmlDocument for chosen attributes, and PrepareForReport takes the target
 * file name.
 */
using System.Xml;
using AlraLio.Utility.Collections;

namespace ATSIICore.Report
{
    public interface IReportBuilder
    {
        XmlDocument GenerateReport(int jobId, Set attributes);

        void PrepareForReport(string fileName);
    }
}
