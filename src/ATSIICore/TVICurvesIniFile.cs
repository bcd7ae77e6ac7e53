using System.IO;
using AlraLio.Utility.IniFile;

namespace ATSIICore
{
    /// <summary>
    /// TVI curve INI file: the tone value increase of the 25%, 40%, 50%, 75% and 80% tints, imported by the
    /// target editor to set the dot gain targets of an ink. The user may choose another file (SetIniFileName);
    /// values missing from the file are those of ISO 12647-2 curve B.
    /// </summary>
    public class TVICurvesIniFile
    {
        private const string INIFileName = "TVICurves.ini";

        public class Section
        {
            public const string TVI = "tvi";

            protected Section()
            {
            }
        }

        public class Key
        {
            public const string TVI25 = "TVI25";
            public const string TVI40 = "TVI40";
            public const string TVI50 = "TVI50";
            public const string TVI75 = "TVI75";
            public const string TVI80 = "TVI80";

            protected Key()
            {
            }
        }

        public const double Default_TVI25 = 11.5;
        public const double Default_TVI40 = 14.5;
        public const double Default_TVI50 = 15.0;
        public const double Default_TVI75 = 11.5;
        public const double Default_TVI80 = 10.0;

        private IFormattedINIFile _iniFileReader;

        public TVICurvesIniFile(INIFileFactory iniFileFactory)
        {
            _iniFileReader = iniFileFactory.CreateINIFile(INIFileName);
        }

        /// <summary>
        /// Constructor for mocking in tests
        /// </summary>
        protected TVICurvesIniFile()
        {
        }

        /// <summary>
        /// Reads the TVI values from the given file (full path) from now on
        /// </summary>
        public void SetIniFileName(string strFileName)
        {
            if (!File.Exists(strFileName))
            {
                throw new FileNotFoundException("TVI curve file not found", strFileName);
            }
            _iniFileReader = INIFileFactory.CreateSpecifiedDirectoryINIFile(Path.GetDirectoryName(strFileName), Path.GetFileName(strFileName));
        }

        public double Get25PercentTVI()
        {
            return _iniFileReader.GetDouble(Section.TVI, Key.TVI25, Default_TVI25);
        }

        public double Get40PercentTVI()
        {
            return _iniFileReader.GetDouble(Section.TVI, Key.TVI40, Default_TVI40);
        }

        public double Get50PercentTVI()
        {
            return _iniFileReader.GetDouble(Section.TVI, Key.TVI50, Default_TVI50);
        }

        public double Get75PercentTVI()
        {
            return _iniFileReader.GetDouble(Section.TVI, Key.TVI75, Default_TVI75);
        }

        public double Get80PercentTVI()
        {
            return _iniFileReader.GetDouble(Section.TVI, Key.TVI80, Default_TVI80);
        }
    }
}
