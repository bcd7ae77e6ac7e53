/*
 * Tests CalibrationCheckFileNamer with the temp directory as the CCV folder and a random subfolder
 * under it as the HTML folder. The HTML path is named from a timestamp and its folder is created
 * on demand, while the CCV path is a fixed file name.
 */
namespace ATSIICore.Connection.Instrument
{
    using System;

    using NUnit.Framework;

    [TestFixture]
    public class TestCalibrationCheckFileNamer
    {
        private String _htmlPath;
        private String _ccvPath;
        private CalibrationCheckFileNamer _target;

        [SetUp]
        public void SetUp()
        {
            _ccvPath = System.IO.Path.GetTempPath();
            // A random folder name keeps each run from finding a folder left over from another
            // run.
            _htmlPath = _ccvPath + "\\" + System.IO.Path.GetRandomFileName();
            _target = new CalibrationCheckFileNamer(_htmlPath, _ccvPath);
        }

        [Test]
        public void test_GetHTMLOuputPath()
        {
            if (System.IO.Directory.Exists(_htmlPath))
            {
                // Directory.Delete without recursion only removes an empty folder.
                System.IO.Directory.Delete(_htmlPath);
            }
            Assert.IsFalse(System.IO.Directory.Exists(_htmlPath));
            // The milliseconds do not appear in the expected file name.
            var expectedTimestamp = new DateTime(2000, 01, 01, 01, 01, 01, 001);
            String actual = _target.GetHTMLOuputPath(expectedTimestamp);
            Assert.AreEqual(_htmlPath+"\\MeasureColorReference_2000-01-01T01-01-01.html",actual);
            // Getting the path must also create the HTML folder.
            Assert.IsTrue(System.IO.Directory.Exists(_htmlPath));
        }

        [Test]
        public void test_GetCCVOutputPath()
        {
            Assert.AreEqual(_ccvPath+"\\LastMeasureColorReference.ccv",_target.GetCCVOutputPath());
        }
    }
}
