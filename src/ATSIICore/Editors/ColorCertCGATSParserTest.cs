/*
 * NUnit fixture whose SetUp parses a sample CGATS file from the test directory's Files/Data
 * folder; TestConstructor passes when that parse throws nothing.
 */
using NUnit.Framework;

namespace ATSIICore.Editors
{
    [TestFixture]
    public class ColorCertCGATSParserTest
    {
        ColorCertCGATSParser _parser;

        [SetUp]
        public void SetUp()
        {
            _parser = new ColorCertCGATSParser(System.IO.Path.Combine(TestContext.CurrentContext.TestDirectory, "Files", "Data", "SWOP2006_Coated5.txt"));
        }

        [Test]
        public void TestConstructor()
        {
        }
    }
}
