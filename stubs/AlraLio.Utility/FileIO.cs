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
        // Joins with the separator the first path already uses: a Windows path (the program folders the
        // registry names) keeps its backslashes, anything else is joined as this system joins paths.
        public string CombinePath(string strPath1, string strPath2)
        {
            strPath1 = strPath1 ?? string.Empty;
            strPath2 = strPath2 ?? string.Empty;
            if (strPath1.Contains("\\") && !strPath1.Contains("/"))
            {
                bool bRooted = strPath2.StartsWith("\\") || (strPath2.Length > 1 && strPath2[1] == ':');
                return bRooted ? strPath2 : strPath1.TrimEnd('\\') + "\\" + strPath2;
            }
            return Path.Combine(strPath1, strPath2);
        }

        public bool FileExists(string strFileSpec)
        {
            return System.IO.File.Exists(strFileSpec);
        }
    }
}
