/*
 * Round-trips projects through XMLProjectDataSource and a .jtl file. The first test upgrades an
 * old .jtl with UpdaterJobDataSet and checks the loaded project, including its delta E settings.
 * The other two build a Project from a MeasuredJob read out of a copied ATSII.ini, store it into a
 * projects.jtl beside that ini and load it back by name. Every source comes from
 * ProjectDataSourceFactory with the same set of collaborators built on TestingINIFileFactory.
 */
using System.IO;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.IniFile;
using ATSIICore.Util;
using JobData;
using NUnit.Framework;
using ProjectLibrary;

namespace ATSIICore.Tests.Files
{
    [TestFixture]
    public class ProjectFileTests
    {
        [Test]
        public void OldJtl_IsUpgradedAndLoadedWithTheDeltaEDefaults()
        {
            string strJtl = FilesTestData.CopyToNewFolder("OldProjects.jtl");
            // The upgrade works on the path itself, and the source below then opens that same
            // path.
            UpdaterJobDataSet.Update(strJtl);
            // These are static settings on CalSpaceTypeUtility, so they hold for the whole
            // process; they are set before the project is loaded.
            CalSpaceTypeUtility.SetIsCapricornOrZoneControl(false);
            CalSpaceTypeUtility.SetSpectroEyeEnabled(false);
            XMLProjectDataSource source = new ProjectDataSourceFactory().CreateXMLProjectDataSource(strJtl,
                new XMLProjectDataSource.XMLProjectDataSourceTest.IProfilingTargetDataSourceMock(), new ConfigurationSettings(),
                new PressToolOptionsFromIniFile(new TestingINIFileFactory()), new ATS2IniFile(new TestingINIFileFactory()),
                new DefaultSystemCalSpaceTypeMock());

            Project project = source.LoadProject("Project Template Mock");

            Assert.AreEqual("BogusPress", project.StrPress);
            Assert.AreEqual(ECalSpaceType.FormerXR, project.CalSpaceType);
            Assert.AreEqual(2.0, project.dLDeltaECMC);
            Assert.AreEqual(1.0, project.dKCDeltaECIE94);
            Assert.IsFalse(project.bMinusPaper);
            Assert.IsTrue(project.bAssumePaperBeforeFirstPatch);
        }

        [Test]
        public void MeasuredJob_IsStoredAsProjectTemplateInAJtl()
        {
            string strIni = FilesTestData.CopyToNewFolder("ATSII.ini");
            MeasuredJob measured = new MeasuredJob(new ATS2IniFile(new FilesTestData.FolderINIFileFactory(Path.GetDirectoryName(strIni))));
            // The .jtl path sits beside the copied ini, and the test writes nothing to it before
            // StoreProject.
            string strJtl = Path.Combine(Path.GetDirectoryName(strIni), "projects.jtl");
            XMLProjectDataSource source = new ProjectDataSourceFactory().CreateXMLProjectDataSource(strJtl,
                new XMLProjectDataSource.XMLProjectDataSourceTest.IProfilingTargetDataSourceMock(), new ConfigurationSettings(),
                new PressToolOptionsFromIniFile(new TestingINIFileFactory()), new ATS2IniFile(new TestingINIFileFactory()),
                new DefaultSystemCalSpaceTypeMock());

            // JobToProjectConverter turns the measured job into a Project. Storing it and loading
            // it back by name shows which job fields survive the file.
            source.StoreProject(new JobToProjectConverter(new PressToolGraphOptions(new PressToolOptionsFromIniFile(new TestingINIFileFactory()))).Convert(measured.Job));

            Project project = source.LoadProject("Brochure");
            Assert.AreEqual("SM 74", project.StrPress);
            // Sheet length is compared with the job's own value rather than with a fixed number,
            // so it must carry over unchanged.
            Assert.AreEqual(measured.Job.GetSheetLength(), project.DSheetLength);
            Assert.AreEqual(ECalSpaceType.XRGA, project.CalSpaceType);
            // Index 1 is the second front ink; both its colour name and its library name must
            // survive the round trip.
            Assert.AreEqual("Magenta", project.ArrStrFrontInkColorNames[1]);
            Assert.AreEqual("Process", project.ArrStrFrontColorLibraryNames[1]);
        }

        [Test]
        public void ProjectSettings_AreStoredAndLoadedBack()
        {
            string strIni = FilesTestData.CopyToNewFolder("ATSII.ini");
            MeasuredJob measured = new MeasuredJob(new ATS2IniFile(new FilesTestData.FolderINIFileFactory(Path.GetDirectoryName(strIni))));
            string strJtl = Path.Combine(Path.GetDirectoryName(strIni), "projects.jtl");
            XMLProjectDataSource source = new ProjectDataSourceFactory().CreateXMLProjectDataSource(strJtl,
                new XMLProjectDataSource.XMLProjectDataSourceTest.IProfilingTargetDataSourceMock(), new ConfigurationSettings(),
                new PressToolOptionsFromIniFile(new TestingINIFileFactory()), new ATS2IniFile(new TestingINIFileFactory()),
                new DefaultSystemCalSpaceTypeMock());
            // The project is converted from the job first, and then five settings are changed, so
            // the load must give back the changed values.
            Project stored = new JobToProjectConverter(new PressToolGraphOptions(new PressToolOptionsFromIniFile(new TestingINIFileFactory()))).Convert(measured.Job);
            stored.BReStateAllSheetOnOk = true;
            stored.bMinusPaper = false;
            // 1.5 differs from the 2.0 that the upgraded old file loads with, so a match after
            // loading shows the stored value was read.
            stored.dLDeltaECMC = 1.5;
            stored.eVerbalColor = EVerbalColorType.LAB;
            stored.dCompensationFactorForDotGain = 0.8;

            source.StoreProject(stored);

            Project project = source.LoadProject("Brochure");
            Assert.IsTrue(project.BReStateAllSheetOnOk);
            Assert.IsFalse(project.bMinusPaper);
            Assert.AreEqual(1.5, project.dLDeltaECMC);
            Assert.AreEqual(EVerbalColorType.LAB, project.eVerbalColor);
            Assert.AreEqual(0.8, project.dCompensationFactorForDotGain);
        }
    }
}
