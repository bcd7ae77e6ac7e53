/*
 * Turns the calibration-check XML read from an instrument into the XML the report is built from.
 * The input is cloned, and label elements whose names end in _text are appended to the clone's
 * root, with their text looked up by key in an IResourceBundle. Two of these labels, the
 * calibration standard and the serial number, are filled from the document itself. Finally every
 * Target, Sample and delta element anywhere in the clone is rewritten as a two-decimal number in
 * the current thread's culture, and the clone is returned.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Xml;
using AlraLio.ColorEnumerations;
using System.IO;
using AlraLio.Localization;

namespace ATSIICore.CalibrationCheck
{
    /// <summary>
    /// Provides methods for generating a valid Calibration Check XML file from an XML file 
    /// that returns from the instrument. In this case it will add elements like 
    /// MeasureColorReference_text that are not returned from the instrument but is needed for the 
    /// report generation. 
    /// </summary>
    public class CalibrationCheckXMLConverter : ICalibrationCheckXMLConverter
    {
        #region Private Members

        /// <summary>
        /// Every label text comes from this bundle. The public constructor supplies a new
        /// calibration-check report bundle, and the protected one lets a subclass pass another.
        /// </summary>
        private readonly IResourceBundle resourceBundle;

        #endregion
        #region CTOR

        public CalibrationCheckXMLConverter()
            : this(new ResourceBundleCalibrationCheckReport())
        {

        }

        protected CalibrationCheckXMLConverter(IResourceBundle resourceBundle)
        {
            this.resourceBundle = resourceBundle;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Generates a valid Calibration Check XML file from an XML file 
        /// that returns from the instrument. In this case it will add elements like 
        /// MeasureColorReference_text that are not returned from the instrument but is needed for the 
        /// report generation. 
        /// </summary>
        /// <param name="xmlFromInstrument"></param>
        /// <returns></returns>
        public XmlDocument ConvertCalibrationCheckXmlFromInstrumentToReportXml(XmlDocument xmlFromInstrument)
        {
            // Clone on an XmlDocument copies the whole tree, so the caller's document stays
            // unchanged. New elements are created by the clone itself, because AppendChild only
            // accepts nodes owned by the same document.
            XmlDocument convertedXml = (XmlDocument)xmlFromInstrument.Clone();

            //Get root element
            XmlElement rootElement = convertedXml.DocumentElement;

            //add elements that are not in the data returned by the instrument, 
            //as well as the Cal Check data from the instrument.
            #region add text_elements

            rootElement.AppendChild(CreateValueElement("MeasureColorReference_text", GetTranslatedString("MeasureColorReference"), convertedXml));

            // Element name and resource key need not match: here, and for PolarizationOff_text
            // below, the key differs from the name minus _text.
            rootElement.AppendChild(CreateValueElement("IllumObsD502_text", GetTranslatedString("IllumObsD50_2"), convertedXml));

            rootElement.AppendChild(CreateValueElement("ApertureSize_text", GetTranslatedString("ApertureSize"), convertedXml));
            rootElement.AppendChild(CreateValueElement("Small_text", GetTranslatedString("Small"), convertedXml));
            rootElement.AppendChild(CreateValueElement("Medium_text", GetTranslatedString("Medium"), convertedXml));

            rootElement.AppendChild(CreateValueElement("DP_text", GetTranslatedString("DP"), convertedXml));
            rootElement.AppendChild(CreateValueElement("PolarizationOff_text", GetTranslatedString("PolarizationOff_NativeData"), convertedXml));

            rootElement.AppendChild(CreateValueElement("DensityAbsolute_text", GetTranslatedString("DensityAbsolute"), convertedXml));

            rootElement.AppendChild(CreateValueElement("PatchNumber_text", GetTranslatedString("PatchNumber"), convertedXml));

            rootElement.AppendChild(CreateValueElement("LTarget_text", GetTranslatedString("LTarget"), convertedXml));
            rootElement.AppendChild(CreateValueElement("LSample_text", GetTranslatedString("LSample"), convertedXml));
            rootElement.AppendChild(CreateValueElement("aTarget_text", GetTranslatedString("aTarget"), convertedXml));
            rootElement.AppendChild(CreateValueElement("aSample_text", GetTranslatedString("aSample"), convertedXml));
            rootElement.AppendChild(CreateValueElement("bTarget_text", GetTranslatedString("bTarget"), convertedXml));
            rootElement.AppendChild(CreateValueElement("bSample_text", GetTranslatedString("bSample"), convertedXml));

            rootElement.AppendChild(CreateValueElement("DeltaECMC2000_text", GetTranslatedString("DeltaECMC2000"), convertedXml));

            rootElement.AppendChild(CreateValueElement("DensityETarget_text", GetTranslatedString("DensityETarget"), convertedXml));
            rootElement.AppendChild(CreateValueElement("DensityESample_text", GetTranslatedString("DensityESample"), convertedXml));
            rootElement.AppendChild(CreateValueElement("DeltaDensityE_text", GetTranslatedString("DeltaDensityE"), convertedXml));
            rootElement.AppendChild(CreateValueElement("DensityTTarget_text", GetTranslatedString("DensityTTarget"), convertedXml));
            rootElement.AppendChild(CreateValueElement("DensityTSample_text", GetTranslatedString("DensityTSample"), convertedXml));
            rootElement.AppendChild(CreateValueElement("DeltaDensityT_text", GetTranslatedString("DeltaDensityT"), convertedXml));

            // These two labels are computed from the clone, which at this point still holds all
            // the instrument's nodes.
            rootElement.AppendChild(CreateValueElement("CalibrationStandard_text", GetCalSpaceString(convertedXml), convertedXml));

            rootElement.AppendChild(CreateValueElement("SerialNumber_text", GetSerialNumberString(convertedXml), convertedXml));

            // Localization runs after the labels are added. Their names end in _text, and
            // GetElementsByTagName matches whole names only, so no translated label ever reaches
            // double.Parse.
            LocalizeCalCheckReportElements(convertedXml, Thread.CurrentThread.CurrentCulture);

            #endregion

            return convertedXml;
        }

        private string GetSerialNumberString(XmlNode xmlDoc)
        {
            // Takes the text node of the first SerialNumber under any CalibrationCheck element; a
            // missing element, or one without direct text, leaves the placeholder empty.
            XmlNode serialNumberNode = xmlDoc.SelectSingleNode("//CalibrationCheck/SerialNumber/text()");
            if (serialNumberNode != null)
            {
                // GetFileNameWithoutExtension drops any directory part and everything from the
                // last dot on, so a value such as X1.dat becomes X1.
                string serialNumberWithoutExtension = Path.GetFileNameWithoutExtension(serialNumberNode.Value);
                // The translated SerialNumber text is passed to string.Format as the format, so it
                // must be a valid composite format; the serial number fills {0}.
                return string.Format(GetTranslatedString("SerialNumber"), serialNumberWithoutExtension);
            }
            
            return string.Format(GetTranslatedString("SerialNumber"), "");
        }

        /// <summary>
        /// Returns the XRGA calibration standard when the document holds an XRGA node,
        /// otherwise the composite calibration standard.
        /// </summary>
        private string GetCalSpaceString(XmlNode xmlDoc)
        {
            if (xmlDoc.SelectSingleNode("//CalibrationCheck/XRGA") != null)
            {
                // The translated CalibrationStandard text is the format, with the description of
                // the chosen standard in {0}.
                return string.Format(GetTranslatedString("CalibrationStandard"), CalibrationSpaceTypeStrings.GetCalSpaceDescription(ECalSpaceType.ECalSpaceXRGA));
            }

            return string.Format(GetTranslatedString("CalibrationStandard"), CalibrationSpaceTypeStrings.GetCalSpaceDescription(ECalSpaceType.ECalSpaceComposite));
        }

        #endregion

        #region Private members

        private string GetTranslatedString(String key)
        {
            return resourceBundle.GetTranslatedString(key);
        }

        /// <summary>
        /// The element belongs to the given document but stays detached until the caller appends
        /// it.
        /// </summary>
        private static XmlElement CreateValueElement(string elementName, string value, XmlDocument xmlDocument)
        {
            XmlElement xmlElement = xmlDocument.CreateElement(elementName);
            xmlElement.AppendChild(xmlDocument.CreateTextNode(value));
            return xmlElement;
        }

        /// <summary>
        /// Can be called on its own, as the test does; it rewrites in place every element with one
        /// of the five names, at any depth.
        /// </summary>
        public void LocalizeCalCheckReportElements(XmlDocument calDocument, CultureInfo culture)
        {
            LocalizeCalCheckReportTags(calDocument, "Target", culture);
            LocalizeCalCheckReportTags(calDocument, "Sample", culture);
            LocalizeCalCheckReportTags(calDocument, "DeltaECMC2000", culture);
            LocalizeCalCheckReportTags(calDocument, "DeltaDensityE", culture);
            LocalizeCalCheckReportTags(calDocument, "DeltaDensityT", culture);
        }

        private static void LocalizeCalCheckReportTags(XmlDocument calDocument, string tagName, CultureInfo culture)
        {
            foreach (XmlNode node in calDocument.GetElementsByTagName(tagName))
            {
                // Each value is read with invariant rules and written with f2 in the given
                // culture, so 16.439041 becomes 16,44 under de-DE and 0.100441 becomes 0,10. Text
                // that is not an invariant number makes double.Parse throw. Text already written
                // with a comma separator would not read back as the same number, so apply this
                // once per document.
                node.InnerText = string.Format(culture.NumberFormat, "{0:f2}",
                    double.Parse(node.InnerText, CultureInfo.InvariantCulture.NumberFormat));
            }
        }

        #endregion
    }
}
