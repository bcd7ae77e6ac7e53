/*
 * Checks ArchiveCommandBuilder using real file and registry utilities and a testing INI factory.
 * The archive process must resolve to OSQL.EXE under either Program Files folder. The argument
 * string must run sp_AutoArchiveExecuteUsingOptions on the given path against a local SQL Server
 * instance chosen by application type.
 */
using NUnit.Framework;
using System;
using ATSIICore.Database.AutoArchive;

using AlraLio.Utility;
using AlraLio.Utility.Database;
using AlraLio.Utility.FileIO;
using AlraLio.Utility.IniFile;
using AlraLio.Utility.Application;

namespace ATSIICore.Database.AutoArchive
{
	/// <summary>
	/// Summary description for TestArchive.
	/// </summary>
	[TestFixture]
	public class TestArchiveCommandBuilder
	{
		private ArchiveCommandBuilder _archiveCommandBuilder;
		private TestingINIFileFactory _iniFileFactory;
		private FileUtility _fileUtility;
        private RegistryUtility _registryUtility;

		/// <summary>
		/// Builds a fresh ATS builder for each test; the Capricorn and ZoneControl tests replace it
		/// with their own.
		/// </summary>
		[SetUp]
		public void SetUp()
		{
			_fileUtility = new FileUtility();
            _registryUtility = new RegistryUtility();
			_iniFileFactory = new TestingINIFileFactory();
            _archiveCommandBuilder = new ArchiveCommandBuilder(_iniFileFactory, EApplicationType.ATS, _fileUtility, _registryUtility);
		}

        [Test]
        public void TestArchiveProcessName()
        {
            // Either folder is accepted because the builder is given the real file and registry
            // utilities, so the result depends on the machine running the test.
            Assert.IsTrue(
                (@"C:\Program Files\Microsoft SQL Server\110\Tools\Binn\OSQL.EXE".Equals(_archiveCommandBuilder.ArchiveProcessName)
                || @"C:\Program Files (x86)\Microsoft SQL Server\110\Tools\Binn\OSQL.EXE".Equals(_archiveCommandBuilder.ArchiveProcessName)));
        }
        
        [Test]
        public void TestGetArchiveProcessArgs()
        {
            // Argument layout: -Q runs the stored procedure with the path in single quotes, -S
            // names the server as (local)\ATSII for ATS, -d selects the ATSII database, and -E
            // uses Windows authentication.
            Assert.AreEqual("-Q \"EXEC sp_AutoArchiveExecuteUsingOptions 'some\\path'\" -S \"(local)\\ATSII\" -d ATSII -E", _archiveCommandBuilder.GetArchiveProcessArgs("some\\path"));
        }

        [Test]
        public void TestGetArchiveProcessArgsCapricorn()
        {
            _archiveCommandBuilder = new ArchiveCommandBuilder(_iniFileFactory, EApplicationType.Capricorn, _fileUtility, _registryUtility);

            // EApplicationType.Capricorn changes only the server instance, to CTX; the database
            // stays ATSII.
            Assert.AreEqual("-Q \"EXEC sp_AutoArchiveExecuteUsingOptions 'some\\path'\" -S \"(local)\\CTX\" -d ATSII -E", _archiveCommandBuilder.GetArchiveProcessArgs("some\\path"));
        }

        [Test]
        public void TestGetArchiveProcessArgsZoneControl()
        {
            _archiveCommandBuilder = new ArchiveCommandBuilder(_iniFileFactory, EApplicationType.ZoneControl, _fileUtility, _registryUtility);

            // EApplicationType.ZoneControl maps to the ZoneControl instance, again with the ATSII
            // database.
            Assert.AreEqual("-Q \"EXEC sp_AutoArchiveExecuteUsingOptions 'some\\path'\" -S \"(local)\\ZoneControl\" -d ATSII -E", _archiveCommandBuilder.GetArchiveProcessArgs("some\\path"));
        }

    }
}
