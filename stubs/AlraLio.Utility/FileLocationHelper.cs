// Stand-in for the vendor library AlraLio.Utility (FileLocationHelper): where an application keeps its
// settings, logs, output files, database backups and profiles.
using System;
using System.IO;
using AlraLio.Utility.Application;

namespace AlraLio.Utility
{
    public interface IProfileDirectoryHelper
    {
        string GetProfileOutputDirectory();
    }

    // Folders live under the common application data folder, in AlraLio\[Belrero\]<product>[ Density]\...
    public class FileLocationHelper : IProfileDirectoryHelper
    {
        private readonly bool _bIsBelrero;
        private readonly EApplicationType _applicationType;
        private readonly bool _bIsDensityOnly;

        public FileLocationHelper(bool bIsBelrero, EApplicationType applicationType, bool bIsDensityOnly)
        {
            _bIsBelrero = bIsBelrero;
            _applicationType = applicationType;
            _bIsDensityOnly = bIsDensityOnly;
        }

        public string ProductName
        {
            get
            {
                switch (_applicationType)
                {
                    case EApplicationType.IntelliTrax:
                        return "IntelliTrax";
                    case EApplicationType.ZoneControl:
                        return "ZoneControl";
                    case EApplicationType.Capricorn:
                        return "Capricorn";
                    case EApplicationType.None:
                        return "ATSII";
                    default:
                        return _applicationType.ToString();
                }
            }
        }

        private string GetRootDirectory()
        {
            string strBase = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            if (string.IsNullOrEmpty(strBase))
            {
                strBase = Path.GetTempPath();
            }
            string strRoot = Path.Combine(strBase, "AlraLio");
            if (_bIsBelrero)
            {
                strRoot = Path.Combine(strRoot, "Belrero");
            }
            return Path.Combine(strRoot, _bIsDensityOnly ? ProductName + " Density" : ProductName);
        }

        // Not created here: the folder appears with the first INI file written into it.
        public virtual string GetINIFileDirectory()
        {
            return Path.Combine(GetRootDirectory(), "Config");
        }

        public virtual string GetLogFileDirectory()
        {
            return GetSubDirectory("Logs");
        }

        public virtual string GetDatabaseBackupDirectory()
        {
            return GetSubDirectory("Backup");
        }

        public virtual string GetFileWriterDirectory()
        {
            return GetSubDirectory("Output");
        }

        public virtual string GetProfileOutputDirectory()
        {
            return GetSubDirectory("Profiles");
        }

        // The folder, created when it does not exist yet.
        private string GetSubDirectory(string strName)
        {
            string strDirectory = Path.Combine(GetRootDirectory(), strName);
            try
            {
                Directory.CreateDirectory(strDirectory);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return strDirectory;
        }
    }
}
