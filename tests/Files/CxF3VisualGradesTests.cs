/*
 * Writes one VisualScore into a copy of Files/Data/Scorecard.cxf with Cxf3VisualGradesWriter. The
 * result is loaded back with LINQ to XML as a map from each Object's Id to its tags, name to
 * value. The asserts read the grade, defect and barcode tags per object.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ATSIICore.FileWriters;
using NUnit.Framework;

namespace ATSIICore.Tests.Files
{
    [TestFixture]
    public class CxF3VisualGradesTests
    {
        [Test]
        public void VisualGrades_AreTaggedOnTheTrialObjectsOfTheSheet()
        {
            string strCxF = FilesTestData.CopyToNewFolder("Scorecard.cxf");
            // The score has two inks with ink scores 4 and 3, a print clarity score of 5 and
            // barcode quality "A".
            VisualScore score = new VisualScore { numInks = 2, printClarityScore = 5, barcodeQuality = "A" };
            score.inkName[0] = "Cyan(1)";
            score.inkName[1] = "Magenta(2)";
            score.inkScore[0] = 4;
            score.inkScore[1] = 3;
            // Defect flags are set at indices 0, 7 and 13; the other flags keep the values the
            // VisualScore gives them.
            score.defect[0] = true;
            score.defect[7] = true;
            score.defect[13] = true;

            Cxf3VisualGradesWriter.WriteVisualGradesToCxF(strCxF, new List<VisualScore> { score });

            // Elements are matched in the CxF3 core namespace; names outside it would not match.
            XNamespace cc = "http://colorexchangeformat.com/CxF3-core";
            // ToDictionary throws on a duplicate Object Id or on a duplicate tag name within one
            // object.
            Dictionary<string, Dictionary<string, string>> tagsById = XDocument.Load(strCxF).Descendants(cc + "Object").ToDictionary(
                o => (string)o.Attribute("Id"), o => o.Descendants(cc + "Tag").ToDictionary(t => (string)t.Attribute("Name"), t => (string)t.Attribute("Value")));
            // Object 1 has no grade tag; objects 2 and 3 carry 4, the first ink's score, and
            // object 4 carries 3, the second ink's score.
            Assert.IsFalse(tagsById["1"].ContainsKey("REGISTRATION_GRADE"));
            Assert.AreEqual("4", tagsById["2"]["REGISTRATION_GRADE"]);
            Assert.AreEqual("4", tagsById["3"]["REGISTRATION_GRADE"]);
            Assert.AreEqual("3", tagsById["4"]["REGISTRATION_GRADE"]);
            // The expected value begins with 5, the same number set as printClarityScore.
            Assert.AreEqual("5;DIRT,STREAKS,", tagsById["4"]["VISUAL_DEFECTS"]);
            // DEFECTS_OTHER is written even when empty.
            Assert.AreEqual("", tagsById["2"]["DEFECTS_OTHER"]);
            // The barcode value ends with a semicolon.
            Assert.AreEqual("A;", tagsById["3"]["VISUAL_BARCODE"]);
        }
    }
}
