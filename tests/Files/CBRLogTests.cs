/*
 * Reads Files/Data/Scan.cbrlog through CBRLogInputStream: first the header, then one patch record
 * per call until null marks the end. The second test reads the same file under a culture with a
 * comma as decimal separator. It shows that the decimal points in the file are still read as
 * decimal points.
 */
using System.IO;
using AlraLio.ColorEnumerations;
using ATSIICore.CBRLog;
using NUnit.Framework;

namespace ATSIICore.Tests.Files
{
    [TestFixture]
    public class CBRLogTests
    {
        [Test]
        public void CbrLog_GivesTheHeaderAndThePatchRecords()
        {
            // The using block disposes the stream when the test ends.
            using (CBRLogInputStream log = new CBRLogInputStream(File.OpenRead(Path.Combine(TestContext.CurrentContext.TestDirectory, "Files", "Data", "Scan.cbrlog"))))
            {
                // The header's illuminant/observer is compared with the enum value cast from 1.
                Assert.AreEqual((EIllumObs)1, log.GetCBRLogHeaderRecord().EIllumObs);
                // Records come back in file order: a solid first, then a tint.
                CBRLogRecord solid = log.GetNextCBRLogRecord();
                CBRLogRecord tint = log.GetNextCBRLogRecord();

                Assert.AreEqual(3, solid.PatchNumber);
                Assert.AreEqual(ColorBar.EPatchType.SOLID, solid.PatchType);
                Assert.AreEqual(54.5, solid.LChMeasured.L);
                Assert.AreEqual(ColorBar.EPatchType.TINT, tint.PatchType);
                // The tint record is read but marked as not valid.
                Assert.IsFalse(tint.Valid);
                // A call after the last record returns null instead of throwing.
                Assert.IsNull(log.GetNextCBRLogRecord());
            }
        }

        /// <summary>
        /// SetCulture makes "," the decimal separator for this test, so reading 12.5 with the
        /// current culture would go wrong.
        /// </summary>
        [Test, SetCulture("de-DE")]
        public void CbrLog_UnderACommaDecimalCulture_ReadsTheDecimalPoints()
        {
            using (CBRLogInputStream log = new CBRLogInputStream(File.OpenRead(Path.Combine(TestContext.CurrentContext.TestDirectory, "Files", "Data", "Scan.cbrlog"))))
            {
                CBRLogRecord solid = log.GetNextCBRLogRecord();

                // StartPos and L keep their decimal fractions, 12.5 and 54.5.
                Assert.AreEqual(12.5, solid.StartPos);
                Assert.AreEqual(54.5, solid.LChMeasured.L);
            }
        }
    }
}
