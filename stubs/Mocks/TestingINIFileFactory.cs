// Stand-in for the vendor library AlraLio.Utility.Rhino (its type in namespace AlraLio.Utility.IniFile): the INI file factory of tests.
using System;
using System.IO;

namespace AlraLio.Utility.IniFile
{
    // Hands out INI files kept in a fresh folder of their own under the temp folder instead of the application's
    // settings: a test starts from missing keys (so the defaults apply) and writes nothing to the installed product.
    // The folders of a test run are removed when the process ends.
    public class TestingINIFileFactory : INIFileFactory
    {
        private static readonly object s_lock = new object();
        private static string s_strRunDirectory;

        public TestingINIFileFactory()
            : base(CreateTestDirectory())
        {
        }

        private static string CreateTestDirectory()
        {
            lock (s_lock)
            {
                if (s_strRunDirectory == null)
                {
                    s_strRunDirectory = Path.Combine(Path.GetTempPath(), "ATSIICoreTestINI-" + Guid.NewGuid().ToString("N"));
                    AppDomain.CurrentDomain.ProcessExit += delegate { DeleteRunDirectory(); };
                    AppDomain.CurrentDomain.DomainUnload += delegate { DeleteRunDirectory(); };
                }
                string strDirectory = Path.Combine(s_strRunDirectory, Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(strDirectory);
                return strDirectory;
            }
        }

        private static void DeleteRunDirectory()
        {
            try
            {
                if (s_strRunDirectory != null && Directory.Exists(s_strRunDirectory))
                {
                    Directory.Delete(s_strRunDirectory, true);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
