/*
 * Turns the instrument's XML check report into an HTML page. GenerateReport trims and parses the
 * report and saves it at the CCV path. It then has the converter build the report XML and writes
 * the HTML from CreateHtml at a path stamped with the current time. CreateHtml reads every label
 * from a "*_text" child of the report root and every value from the root's "Patch" children.
 * GetText, AppendLine, AppendCell and Encode do the lookup and the escaping.
 */
namespace ATSIICore.Connection.Instrument
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Xml;
    using ATSIICore.CalibrationCheck;

    /// <summary>
    /// Turns the measure color reference (calibration check) report of the instrument, an XML document, into an
    /// HTML report: the instrument's XML is kept as the last check's data, completed with the translated texts
    /// and written out as an HTML page named after the time of the check.
    /// </summary>
    public class CalibrationCheckReportGenerator
    {
        /// <summary>
        /// The header loop and the row loop both walk these arrays in the same order, so the
        /// columns line up. That gives 14 columns: patch number, Target and Sample for L, a and b,
        /// the delta E, and Target, Sample and Delta for each density.
        /// </summary>
        private static readonly string[] VALUE_TYPES = { "L", "a", "b" };
        private static readonly string[] DENSITY_TYPES = { "DensityE", "DensityT" };

        private readonly CalibrationCheckFileNamer _fileNamer;
        private readonly ICalibrationCheckXMLConverter _xmlConverter;

        public CalibrationCheckReportGenerator(CalibrationCheckFileNamer fileNamer, ICalibrationCheckXMLConverter xmlConverter)
        {
            if (fileNamer == null) throw new ArgumentNullException("fileNamer");
            if (xmlConverter == null) throw new ArgumentNullException("xmlConverter");

            _fileNamer = fileNamer;
            _xmlConverter = xmlConverter;
        }

        /// <summary>
        /// Writes the report of the instrument's check as HTML.
        /// </summary>
        /// <param name="strReport">The XML report the instrument returned</param>
        /// <returns>The path of the HTML report, or an empty string when there was no report to write</returns>
        public string GenerateReport(string strReport)
        {
            // A report of only whitespace counts as no report and returns the empty path without
            // touching any file.
            if (string.IsNullOrEmpty(strReport) || strReport.Trim().Length == 0)
            {
                return string.Empty;
            }
            // Only XML, I/O, access and format exceptions are logged and turned into an empty
            // path; any other exception reaches the caller.
            try
            {
                var xmlFromInstrument = new XmlDocument();
                // Trim leaves NUL characters in place, and LoadXml rejects them, so trailing NULs
                // are cut off after the whitespace.
                xmlFromInstrument.LoadXml(strReport.Trim().TrimEnd('\0'));
                // The instrument's XML is saved before the conversion, so the last check's data is
                // kept even when the HTML step then fails.
                xmlFromInstrument.Save(_fileNamer.GetCCVOutputPath());

                XmlDocument reportXml = _xmlConverter.ConvertCalibrationCheckXmlFromInstrumentToReportXml(xmlFromInstrument);
                // The file name carries the local time to the second, and the report folder is
                // created here if it is missing.
                string strHtmlPath = _fileNamer.GetHTMLOuputPath(DateTime.Now);
                File.WriteAllText(strHtmlPath, CreateHtml(reportXml), Encoding.UTF8);
                return strHtmlPath;
            }
            catch (Exception ex) when (ex is XmlException || ex is IOException || ex is UnauthorizedAccessException || ex is FormatException)
            {
                AlraLio.Utility.Logging.ATSIIScanLogger.LogException(ex);
                return string.Empty;
            }
        }

        private static string CreateHtml(XmlDocument reportXml)
        {
            XmlElement root = reportXml.DocumentElement;
            var sbHtml = new StringBuilder();
            // A missing text element gives an empty string, so the title and heading are then
            // empty.
            string strTitle = GetText(root, "MeasureColorReference_text");

            sbHtml.AppendLine("<!DOCTYPE html>");
            sbHtml.AppendLine("<html><head><meta charset=\"utf-8\"/>");
            sbHtml.Append("<title>").Append(Encode(strTitle)).AppendLine("</title>");
            sbHtml.AppendLine("<style>body{font-family:Arial,sans-serif;font-size:10pt}table{border-collapse:collapse}th,td{border:1px solid #999;padding:2px 6px;text-align:right}th{background:#ddd}</style>");
            sbHtml.AppendLine("</head><body>");
            sbHtml.Append("<h2>").Append(Encode(strTitle)).AppendLine("</h2>");

            AppendLine(sbHtml, GetText(root, "SerialNumber_text"));
            AppendLine(sbHtml, GetText(root, "CalibrationStandard_text"));
            AppendLine(sbHtml, GetText(root, "IllumObsD502_text"));
            // GetAttribute returns an empty string when the attribute is absent, and then no
            // aperture line is written. For an aperture value "X", the translated element "X_text"
            // is used if present, else "X" itself.
            string strAperture = root.GetAttribute("ApertureSize");
            if (strAperture.Length > 0)
            {
                string strApertureText = GetText(root, strAperture + "_text");
                AppendLine(sbHtml, GetText(root, "ApertureSize_text") + " " + (strApertureText.Length > 0 ? strApertureText : strAperture));
            }
            // The two texts are joined with no separator between them.
            AppendLine(sbHtml, GetText(root, "DP_text") + GetText(root, "PolarizationOff_text"));
            AppendLine(sbHtml, GetText(root, "DensityAbsolute_text"));

            sbHtml.AppendLine("<table><tr>");
            AppendCell(sbHtml, "th", GetText(root, "PatchNumber_text"));
            foreach (string strType in VALUE_TYPES)
            {
                AppendCell(sbHtml, "th", GetText(root, strType + "Target_text"));
                AppendCell(sbHtml, "th", GetText(root, strType + "Sample_text"));
            }
            AppendCell(sbHtml, "th", GetText(root, "DeltaECMC2000_text"));
            foreach (string strType in DENSITY_TYPES)
            {
                AppendCell(sbHtml, "th", GetText(root, strType + "Target_text"));
                AppendCell(sbHtml, "th", GetText(root, strType + "Sample_text"));
                AppendCell(sbHtml, "th", GetText(root, "Delta" + strType + "_text"));
            }
            sbHtml.AppendLine("</tr>");

            // Only direct "Patch" children of the root, in document order, become table rows.
            foreach (XmlElement patch in root.SelectNodes("Patch"))
            {
                sbHtml.Append("<tr>");
                AppendCell(sbHtml, "td", patch.GetAttribute("number"));
                foreach (string strType in VALUE_TYPES)
                {
                    // The first Value child with this Type gives the cell; a missing value gives
                    // an empty cell, so every row keeps all 14 cells.
                    AppendCell(sbHtml, "td", GetText(patch, "Value[@Type='" + strType + "']/Target"));
                    AppendCell(sbHtml, "td", GetText(patch, "Value[@Type='" + strType + "']/Sample"));
                }
                AppendCell(sbHtml, "td", GetText(patch, "DeltaECMC2000"));
                foreach (string strType in DENSITY_TYPES)
                {
                    AppendCell(sbHtml, "td", GetText(patch, "Value[@Type='" + strType + "']/Target"));
                    AppendCell(sbHtml, "td", GetText(patch, "Value[@Type='" + strType + "']/Sample"));
                    AppendCell(sbHtml, "td", GetText(patch, "Delta" + strType));
                }
                sbHtml.AppendLine("</tr>");
            }
            sbHtml.AppendLine("</table>");
            sbHtml.AppendLine("</body></html>");
            return sbHtml.ToString();
        }

        /// <summary>
        /// InnerText joins the text of all descendants of the node found.
        /// </summary>
        private static string GetText(XmlNode node, string strXPath)
        {
            XmlNode found = node.SelectSingleNode(strXPath);
            return found == null ? string.Empty : found.InnerText;
        }

        private static void AppendLine(StringBuilder sbHtml, string strText)
        {
            // Blank texts, such as missing translations, add no empty paragraph.
            if (strText.Trim().Length > 0)
            {
                sbHtml.Append("<p>").Append(Encode(strText)).AppendLine("</p>");
            }
        }

        private static void AppendCell(StringBuilder sbHtml, string strTag, string strText)
        {
            sbHtml.Append('<').Append(strTag).Append('>').Append(Encode(strText)).Append("</").Append(strTag).Append('>');
        }

        /// <summary>
        /// Every text passes through here, so markup inside the XML shows as plain text; null
        /// becomes empty.
        /// </summary>
        private static string Encode(string strText)
        {
            return WebUtility.HtmlEncode(strText ?? string.Empty);
        }
    }
}
