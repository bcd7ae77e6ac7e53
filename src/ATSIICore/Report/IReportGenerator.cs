/*
 * Generates a report of a given type from selected attributes, fetching the XML through a
 * GetReportDelegate, and exposes a report file name.
 */
using System.Collections.Generic;

namespace ATSIICore.Report
{
    public interface IReportGenerator
    {
        void GenerateReport(string defaultReportDestination, string strReportType, Dictionary<EAttributeType, bool> attributes, GetReportDelegate getter, string reportPath, string dataPath, GenericGUI.ShowerWaitDialog showerWaitDialog);

        string ReportFileName { get; }
    }
}
