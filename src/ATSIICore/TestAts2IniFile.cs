/*
 * NUnit check that ATS2IniFile round-trips the SDF job path through a TestingINIFileFactory: it
 * sets a value, reads it back, then restores the original value and checks it again.
 */
using NUnit.Framework;
using AlraLio.Utility.IniFile;

namespace ATSIICore
{
	[TestFixture]
	public class TestAts2INI
	{
        [Test]
        public void TestSDFJobPath()
        {
            ATS2IniFile ats2IniFile = new ATS2IniFile(new TestingINIFileFactory());
            string oldSdfJobPath = ats2IniFile.GetSDFJobPath();
            ats2IniFile.SetSDFJobPath("Job Path");
            Assert.AreEqual(ats2IniFile.GetSDFJobPath(), "Job Path", "Did not save SDF Job Path");
            ats2IniFile.SetSDFJobPath(oldSdfJobPath);
            Assert.AreEqual(oldSdfJobPath, ats2IniFile.GetSDFJobPath());
        }
	}
}
