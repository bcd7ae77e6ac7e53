/*
 * Initialize is the only member that takes the job, side, sheet number and mode, while
 * GetXmlReport takes just the attributes.
 */
using System.Xml;
using AlraLio.Utility.Collections;

namespace ATSIICore.SheetReport
{
    public interface ISheetReportXmlBuilder
    {
        XmlDocument GetXmlReport(Set attributes);

        void Initialize(int jobId, bool front, int sheetNumber, bool actualModel);
    }
}
