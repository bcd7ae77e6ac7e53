using System.Xml;
using AlraLio.Utility.Collections;

namespace ATSIICore.Report
{
    /// <summary>
    /// Delegate returning the report document for the given attributes.
    /// </summary>
    public delegate XmlDocument GetReportDelegate(Set attributes);
}
