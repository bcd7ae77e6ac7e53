using System.IO;
using AlraLio.Utility.IniFile;
using NUnit.Framework;

namespace ATSIICore.Tests.Files
{
    /// <summary>
    /// The Files area's data: a copy of a data file in a fresh folder under the test run's folder, and an INI file factory
    /// reading its INI files from such a folder.
    /// </summary>
    internal static class FilesTestData
    {
        /// <summary>
        /// One run folder per test domain, created on first use of the class.
        /// </summary>
        private static readonly string s_strRunDir = CreateRunDir();

        private static string CreateRunDir()
        {
            string strRunDir = Path.Combine(TestContext.CurrentContext.TestDirectory, "FilesRun", System.Guid.NewGuid().ToString("N"));
            // The whole run folder is removed when the test domain unloads, not after each test.
            System.AppDomain.CurrentDomain.DomainUnload += delegate
            {
                if (Directory.Exists(strRunDir))
                {
                    Directory.Delete(strRunDir, true);
                }
            };
            return strRunDir;
        }

        public static string CopyToNewFolder(string strDataFile)
        {
            // A fresh folder per copy lets the file keep its name; File.Copy would throw if a file
            // of that name were already there.
            string strDir = Path.Combine(s_strRunDir, System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            string strCopy = Path.Combine(strDir, strDataFile);
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "Files", "Data", strDataFile), strCopy);
            return strCopy;
        }

        internal class FolderINIFileFactory : INIFileFactory
        {
            public FolderINIFileFactory(string strFolder)
                : base(strFolder)
            {
            }
        }
    }
}
