// Stand-in for the vendor library AlraLio.Utility.IniFile: reading and writing Windows INI files
// ([section] / key=value lines, names case-insensitive, ';' or '#' comments), typed reads with defaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace AlraLio.Utility.IniFile
{
    public interface IINIFile
    {
        // The value, or null when the key is missing.
        string GetIniValue(string strSection, string strKey);
        string GetIniValue(string strSection, string strKey, string strDefault);
        string GetString(string strSection, string strKey, string strDefault);
        bool GetBool(string strSection, string strKey, bool bDefault);
        int GetInt(string strSection, string strKey, int iDefault);
        double GetDouble(string strSection, string strKey, double dDefault);
        // Like GetBool, but a missing key is written with the default.
        bool IsTrue(string strSection, string strKey, bool bDefault);
        bool IsTrue(string strSection, string strKey, string strDefault);
        bool IsTrueNoWrite(string strSection, string strKey, bool bDefault);

        // A null value removes the key.
        void SetValue(string strSection, string strKey, string strValue);
        void SetValue(string strSection, string strKey, bool bValue);
        void SetValue(string strSection, string strKey, int iValue);
        void SetBool(string strSection, string strKey, bool bValue);
    }

    // An INI file whose numbers are read and written culture-independently.
    public interface IFormattedINIFile : IINIFile
    {
    }

    public class FormattedINIFile : IFormattedINIFile
    {
        private static readonly Encoding s_encoding = new UTF8Encoding(false);

        private readonly string _strFileSpec;
        private readonly object _lock = new object();
        private List<string> _lines = new List<string>();
        private DateTime _lastReadTime = DateTime.MinValue;
        private long _lLastReadLength = -1;

        public FormattedINIFile(string strFileSpec)
        {
            if (string.IsNullOrEmpty(strFileSpec))
            {
                throw new ArgumentException("The INI file name must be given.", "strFileSpec");
            }
            _strFileSpec = strFileSpec;
        }

        public string GetIniValue(string strSection, string strKey)
        {
            lock (_lock)
            {
                Reload();
                int iLine = FindKeyLine(strSection, strKey);
                return iLine < 0 ? null : ParseValue(_lines[iLine]);
            }
        }

        public string GetIniValue(string strSection, string strKey, string strDefault)
        {
            return GetIniValue(strSection, strKey) ?? strDefault;
        }

        public string GetString(string strSection, string strKey, string strDefault)
        {
            return GetIniValue(strSection, strKey) ?? strDefault;
        }

        public bool GetBool(string strSection, string strKey, bool bDefault)
        {
            bool bValue;
            return TryParseBool(GetIniValue(strSection, strKey), out bValue) ? bValue : bDefault;
        }

        public int GetInt(string strSection, string strKey, int iDefault)
        {
            string strValue = GetIniValue(strSection, strKey);
            int iValue;
            if (strValue != null && int.TryParse(strValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
            {
                return iValue;
            }
            return iDefault;
        }

        public double GetDouble(string strSection, string strKey, double dDefault)
        {
            string strValue = GetIniValue(strSection, strKey);
            if (strValue == null)
            {
                return dDefault;
            }
            double dValue;
            // files written on machines with a decimal comma hold "1,5"
            string strNormalized = strValue.Trim().Replace(',', '.');
            if (double.TryParse(strNormalized, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
            {
                return dValue;
            }
            return dDefault;
        }

        public bool IsTrue(string strSection, string strKey, bool bDefault)
        {
            string strValue = GetIniValue(strSection, strKey);
            bool bValue;
            if (TryParseBool(strValue, out bValue))
            {
                return bValue;
            }
            if (strValue == null)
            {
                SetBool(strSection, strKey, bDefault);
            }
            return bDefault;
        }

        // The default as the file would hold it ("1", "true", ...).
        public bool IsTrue(string strSection, string strKey, string strDefault)
        {
            string strValue = GetIniValue(strSection, strKey);
            bool bValue;
            if (TryParseBool(strValue, out bValue))
            {
                return bValue;
            }
            if (strValue == null && strDefault != null)
            {
                SetValue(strSection, strKey, strDefault);
            }
            return TryParseBool(strDefault, out bValue) && bValue;
        }

        public bool IsTrueNoWrite(string strSection, string strKey, bool bDefault)
        {
            return GetBool(strSection, strKey, bDefault);
        }

        public void SetValue(string strSection, string strKey, string strValue)
        {
            if (string.IsNullOrEmpty(strSection) || string.IsNullOrEmpty(strKey))
            {
                throw new ArgumentException("Section and key must be given.");
            }
            lock (_lock)
            {
                Reload();
                int iLine = FindKeyLine(strSection, strKey);
                if (strValue == null)
                {
                    if (iLine >= 0)
                    {
                        _lines.RemoveAt(iLine);
                        Save();
                    }
                    return;
                }
                string strLine = strKey + "=" + strValue;
                if (iLine >= 0)
                {
                    _lines[iLine] = strLine;
                }
                else
                {
                    int iSection = FindSectionLine(strSection);
                    if (iSection < 0)
                    {
                        if (_lines.Count > 0 && _lines[_lines.Count - 1].Trim().Length > 0)
                        {
                            _lines.Add(string.Empty);
                        }
                        _lines.Add("[" + strSection + "]");
                        _lines.Add(strLine);
                    }
                    else
                    {
                        // after the last key line of the section
                        int iInsert = iSection + 1;
                        for (int i = iSection + 1; i < _lines.Count && !IsSectionLine(_lines[i]); i++)
                        {
                            if (_lines[i].Trim().Length > 0)
                            {
                                iInsert = i + 1;
                            }
                        }
                        _lines.Insert(iInsert, strLine);
                    }
                }
                Save();
            }
        }

        public void SetValue(string strSection, string strKey, bool bValue)
        {
            SetBool(strSection, strKey, bValue);
        }

        public void SetValue(string strSection, string strKey, int iValue)
        {
            SetValue(strSection, strKey, iValue.ToString(CultureInfo.InvariantCulture));
        }

        public void SetBool(string strSection, string strKey, bool bValue)
        {
            SetValue(strSection, strKey, bValue ? "1" : "0");
        }

        private static bool TryParseBool(string strValue, out bool bValue)
        {
            bValue = false;
            if (strValue == null)
            {
                return false;
            }
            switch (strValue.Trim().ToLowerInvariant())
            {
                case "1":
                case "true":
                case "yes":
                case "on":
                    bValue = true;
                    return true;
                case "0":
                case "false":
                case "no":
                case "off":
                    return true;
                default:
                    int iValue;
                    if (int.TryParse(strValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
                    {
                        bValue = iValue != 0;
                        return true;
                    }
                    return false;
            }
        }

        // Reads the file again when it changed on disk since the last read.
        private void Reload()
        {
            if (!File.Exists(_strFileSpec))
            {
                _lines = new List<string>();
                _lastReadTime = DateTime.MinValue;
                _lLastReadLength = -1;
                return;
            }
            FileInfo info = new FileInfo(_strFileSpec);
            if (info.LastWriteTimeUtc != _lastReadTime || info.Length != _lLastReadLength)
            {
                _lines = new List<string>(File.ReadAllLines(_strFileSpec, s_encoding));
                _lastReadTime = info.LastWriteTimeUtc;
                _lLastReadLength = info.Length;
            }
        }

        private void Save()
        {
            string strDirectory = Path.GetDirectoryName(_strFileSpec);
            if (!string.IsNullOrEmpty(strDirectory) && !Directory.Exists(strDirectory))
            {
                Directory.CreateDirectory(strDirectory);
            }
            File.WriteAllLines(_strFileSpec, _lines.ToArray(), s_encoding);
            FileInfo info = new FileInfo(_strFileSpec);
            _lastReadTime = info.LastWriteTimeUtc;
            _lLastReadLength = info.Length;
        }

        private static bool IsSectionLine(string strLine)
        {
            string strTrimmed = strLine.Trim();
            return strTrimmed.StartsWith("[") && strTrimmed.IndexOf(']') > 0;
        }

        private static string SectionName(string strLine)
        {
            string strTrimmed = strLine.Trim();
            return strTrimmed.Substring(1, strTrimmed.IndexOf(']') - 1).Trim();
        }

        private int FindSectionLine(string strSection)
        {
            for (int i = 0; i < _lines.Count; i++)
            {
                if (IsSectionLine(_lines[i]) && string.Equals(SectionName(_lines[i]), strSection, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private int FindKeyLine(string strSection, string strKey)
        {
            int iSection = FindSectionLine(strSection);
            if (iSection < 0)
            {
                return -1;
            }
            for (int i = iSection + 1; i < _lines.Count && !IsSectionLine(_lines[i]); i++)
            {
                string strTrimmed = _lines[i].TrimStart();
                if (strTrimmed.StartsWith(";") || strTrimmed.StartsWith("#"))
                {
                    continue;
                }
                int iEquals = strTrimmed.IndexOf('=');
                if (iEquals > 0 && string.Equals(strTrimmed.Substring(0, iEquals).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static string ParseValue(string strLine)
        {
            string strValue = strLine.Substring(strLine.IndexOf('=') + 1).Trim();
            if (strValue.Length >= 2 && ((strValue[0] == '"' && strValue[strValue.Length - 1] == '"') || (strValue[0] == '\'' && strValue[strValue.Length - 1] == '\'')))
            {
                strValue = strValue.Substring(1, strValue.Length - 2);
            }
            return strValue;
        }
    }

    // Hands out the INI files of an application (in its settings folder) and its default output location.
    // Members are virtual so tests can substitute files (TestingINIFileFactory, mocks).
    public class INIFileFactory
    {
        private readonly FileLocationHelper _fileLocationHelper;
        private readonly string _strINIDirectory;

        public INIFileFactory(FileLocationHelper fileLocationHelper)
        {
            if (fileLocationHelper == null)
            {
                throw new ArgumentNullException("fileLocationHelper");
            }
            _fileLocationHelper = fileLocationHelper;
            _strINIDirectory = fileLocationHelper.GetINIFileDirectory();
        }

        // For subclasses that keep their INI files in a folder of their own.
        protected INIFileFactory(string strINIDirectory)
        {
            _strINIDirectory = strINIDirectory;
        }

        protected INIFileFactory()
            : this(new FileLocationHelper(false, Application.EApplicationType.None, false))
        {
        }

        public virtual IFormattedINIFile CreateINIFile(string strFileName)
        {
            return CreateSpecifiedDirectoryINIFile(_strINIDirectory, strFileName);
        }

        public virtual string GetDefaultFileWriterDirectory()
        {
            if (_fileLocationHelper != null)
            {
                return _fileLocationHelper.GetFileWriterDirectory();
            }
            return Path.Combine(_strINIDirectory ?? string.Empty, "Output");
        }

        // File name (without folder) of an output file of the given type, e.g. "IntelliTrax.sdf".
        public virtual string DefaultFileWriterName(string strExtension)
        {
            string strName = _fileLocationHelper != null ? _fileLocationHelper.ProductName : "ATSII";
            return string.IsNullOrEmpty(strExtension) ? strName : strName + "." + strExtension.TrimStart('.');
        }

        // An INI file in a given folder (an empty folder means the file name is used as it is).
        public static IFormattedINIFile CreateSpecifiedDirectoryINIFile(string strDirectory, string strFileName)
        {
            string strFileSpec = string.IsNullOrEmpty(strDirectory) ? strFileName : Path.Combine(strDirectory, strFileName);
            return new FormattedINIFile(strFileSpec);
        }
    }
}
