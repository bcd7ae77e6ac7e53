/*
 * Exercises XMLPressDataSource against a press file on disk. One test loads two presses, stores a
 * new one, removes one and checks both the listed names and the written XML. The other points the
 * source at a file inside a folder that is not there yet and stores into it. Each test gets its
 * path from FilesTestData.CopyToNewFolder and builds its source through PressDataSourceFactory.
 */
using System.IO;
using NUnit.Framework;
using PressInterface;
using PressLibrary.Data;

namespace ATSIICore.Tests.Files
{
    [TestFixture]
    public class PressFileTests
    {
        [Test]
        public void Pss_LoadsPressesAndStoresAndRemovesOne()
        {
            string strPss = FilesTestData.CopyToNewFolder("Presses.pss");
            XMLPressDataSource source = new PressDataSourceFactory().CreateXMLPressDataSource(strPss);

            Press oldPress = source.LoadPress("Heidelberg SM 74");
            Assert.AreEqual(EPressType.PRESS_NONPERFECTED, oldPress.GetPressType());
            Assert.AreEqual(32.5, oldPress.AlleyZoneWidth);
            Assert.AreEqual(23, oldPress.ZoneCount);
            // The cast throws InvalidCastException unless LoadPress returns a PressPerfected for
            // this name.
            PressPerfected perfector = (PressPerfected)source.LoadPress("Perfector 8");
            Assert.AreEqual(4, perfector.TumblerLocation);
            Assert.AreEqual(8, perfector.GetInkUnits());

            source.StorePress(PressFactory.Create("New Press", "", EPressType.PRESS_NONPERFECTED, 6, 25.0, 25.0, 40, true, false, 0));
            source.RemovePress("Heidelberg SM 74");

            // AreEquivalent ignores order but not count, so after the store and the removal the
            // list must hold exactly these two names.
            CollectionAssert.AreEquivalent(new[] { "Perfector 8", "New Press" }, source.ListPressNames());
            Assert.AreEqual(40, source.LoadPress("New Press").ZoneCount);
            // Reading the raw file checks that StorePress wrote the new press's name element to
            // disk.
            StringAssert.Contains("<prName>New Press</prName>", File.ReadAllText(strPss));
        }

        [Test]
        public void Pss_InANewFolder_IsCreatedOnStore()
        {
            // The press file lies in a New subfolder of the copied fixture's folder, and the test
            // creates neither the folder nor the file.
            string strPss = Path.Combine(Path.GetDirectoryName(FilesTestData.CopyToNewFolder("Presses.pss")), "New", "presses.pss");
            XMLPressDataSource source = new PressDataSourceFactory().CreateXMLPressDataSource(strPss);

            source.StorePress(PressFactory.Create("New Press", "", EPressType.PRESS_NONPERFECTED, 6, 25.0, 25.0, 40, true, false, 0));

            // A source on a file that is not there yet lists only the press stored into it.
            CollectionAssert.AreEquivalent(new[] { "New Press" }, source.ListPressNames());
        }
    }
}
