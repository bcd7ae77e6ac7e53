/*
 * Tests that LocalizeCalCheckReportElements rewrites the numeric text of an instrument's
 * calibration-check XML with two decimals and the separator of the culture it is given, while
 * leaving attributes and element structure as they were.
 */
using System;
using System.Globalization;
using System.Xml;
using ATSIICore.CalibrationCheck;
using NUnit.Framework;
using AlraLio.Localization;

namespace ATSIICore.CalibrationCheck
{
    [TestFixture]
    public class TestCalibrationCheckXMLConverter
    {
        private CalibrationCheckXMLConverter _calibrationCheckXMLConverter;

        [SetUp]
        public void SetUp()
        {
            _calibrationCheckXMLConverter = new CalibrationCheckXMLConverter();
        }

        [Test]
        public void Test_LocalizeCalCheckReportElements()
        {
            var xmlInstrument = new XmlDocument();
            // The values use a dot as the decimal separator, matching the invariant rules the
            // converter reads them with.
            xmlInstrument.LoadXml(@"<CalibrationCheck ApertureSize=""Small""><Patch number=""0""><Value Type=""L""><Target>16.439041</Target><Sample>14.032239</Sample></Value><Value Type=""a""><Target>1.378995</Target><Sample>1.286730</Sample></Value><Value Type=""b""><Target>1.378514</Target><Sample>1.401851</Sample></Value><Value Type=""DensityE""><Target>1.654086</Target><Sample>1.754527</Sample></Value><Value Type=""DensityT""><Target>1.654086</Target><Sample>1.754527</Sample></Value><DeltaECMC2000>1.589859</DeltaECMC2000><DeltaDensityE>0.100441</DeltaDensityE><DeltaDensityT>0.100441</DeltaDensityT></Patch></CalibrationCheck>");

            // The culture set through CultureManager is switched to de-DE for the call and
            // restored in finally, so a failing assertion does not leave later tests running in
            // German.
            CultureInfo previousCulture = CultureManager.Culture;
            try
            {
                CultureInfo germanCulture = CultureInfo.CreateSpecificCulture("de-DE");

                CultureManager.SetCurrentCulture(germanCulture);
                // Passing germanCulture turns 14.032239 into 14,03 and 1.401851 into 1,40, since
                // f2 keeps the trailing zero.
                _calibrationCheckXMLConverter.LocalizeCalCheckReportElements(xmlInstrument, germanCulture);

                const string expected =
                    @"<CalibrationCheck ApertureSize=""Small""><Patch number=""0""><Value Type=""L""><Target>16,44</Target><Sample>14,03</Sample></Value><Value Type=""a""><Target>1,38</Target><Sample>1,29</Sample></Value><Value Type=""b""><Target>1,38</Target><Sample>1,40</Sample></Value><Value Type=""DensityE""><Target>1,65</Target><Sample>1,75</Sample></Value><Value Type=""DensityT""><Target>1,65</Target><Sample>1,75</Sample></Value><DeltaECMC2000>1,59</DeltaECMC2000><DeltaDensityE>0,10</DeltaDensityE><DeltaDensityT>0,10</DeltaDensityT></Patch></CalibrationCheck>";
                // Comparing OuterXml checks the whole document at once, so it also asserts that
                // attributes such as ApertureSize and Type are untouched.
                Assert.AreEqual(expected, xmlInstrument.OuterXml);
            }
            finally
            {
                CultureManager.SetCurrentCulture(previousCulture);
            }
        }
    }
}
