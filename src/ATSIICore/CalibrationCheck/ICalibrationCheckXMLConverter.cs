/*
 * Converts a calibration-check XmlDocument received from the instrument into a report XmlDocument.
 */
using System.Xml;

namespace ATSIICore.CalibrationCheck
{
    public interface ICalibrationCheckXMLConverter
    {
        XmlDocument ConvertCalibrationCheckXmlFromInstrumentToReportXml(XmlDocument xmlFromInstrument);
    }
}
