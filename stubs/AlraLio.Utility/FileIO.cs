// Stand-in for the vendor library AlraLio.Utility.FileIO: file helpers (valid file names, path/existence
// checks behind an interface that tests can replace).
using System.IO;
using System.Text;

namespace AlraLio.Utility.FileIO
{
    public class FileIO
    {
        public static class File
        {
            // Replaces every character a file name may not hold with '_'.
            public static string ConvertToValidFilename(string strName)
            {
                if (strName == null)
                {
                    return null;
                }
                char[] arrInvalid = Path.GetInvalidFileNameChars();
                StringBuilder sbName = new StringBuilder(strName.Length);
                foreach (char c in strName)
                {
                    bool bInvalid = c < 32 || c == '\\' || c == '/' || c == ':' || c == '*' || c == '?' || c == '"' || c == '<' || c == '>' || c == '|'
                                    || System.Array.IndexOf(arrInvalid, c) >= 0;
                    sbName.Append(bInvalid ? '_' : c);
                }
                return sbName.ToString();
            }
        }
    }

    public interface IFileUtility
    {
        string CombinePath(string strPath1, string strPath2);
        bool FileExists(string strFileSpec);
    }

    public class FileUtility : IFileUtility
    {
        public string CombinePath(string strPath1, string strPath2)
        {
            return Path.Combine(strPath1 ?? string.Empty, strPath2 ?? string.Empty);
        }

        public bool FileExists(string strFileSpec)
        {
            return System.IO.File.Exists(strFileSpec);
        }
    }
}
