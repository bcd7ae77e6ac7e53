/*
 * Builds XML elements for a job's colors, job information and complete report.
 */
using System.Xml;
using AlraLio.Utility.Collections;

namespace ATSIICore.Report
{
    public interface IJobReportDataSource
    {
        /// <summary>
        /// The ref parameter lets the method hand a second colors element back to the caller in
        /// addition to the returned one.
        /// </summary>
        XmlElement GenerateColorsElement(int iJobID, Set setEAttrs, ref XmlElement elBackColors, IDeltaEParameters iDeltaEParameters);

        XmlElement GenerateJobInformationElement(int iJobID);

        XmlElement GenerateJobReport(int iJobID, Set setEAttrs);
    }
}
