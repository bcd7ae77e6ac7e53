/*
 * Reads G7 tolerance values from an INI file opened through an INIFileFactory. Two readers may
 * exist: one opened at construction and an optional custom one. The useCustomFile flag decides
 * which reader INIReader hands out, so every getter follows whichever file is active at call time.
 * Each getter looks up one key in the tolerances section and passes a built-in default as the
 * fallback. ErrorsInIniFile compares eleven of those values against the same defaults to tell
 * whether a custom file yields anything different from them.
 */
using AlraLio.Utility.IniFile;

namespace ATSIICore
{
    public class G7TolerancesIniFile
    {
        #region Constants

        /// <summary>
        /// File name used when the constructor receives an empty tolerance file name.
        /// </summary>
        private const string INIFileName = "G7Tolerances.ini";       

        #region Key Definitions

        /// <summary>
        /// The protected constructor keeps this holder of section names from being instantiated
        /// except by derived types.
        /// </summary>
        public class Section
        {
            public const string Tolerances = "tolerances";

            protected Section()
            {
            }
        }

        /// <summary>
        /// Each getter below pairs one of these key names with its matching Default_ field.
        /// </summary>
        public class Key
        {
            public const string CMY_Graybalance_WeightedDeltaLAvgDE = "CMY_Graybalance_WeightedDeltaLAvgDE";
            public const string CMY_Graybalance_WeightedDeltaLMaxDE = "CMY_Graybalance_WeightedDeltaLMaxDE";

            public const string CMY_Graybalance_WeightedDeltaChAvgDE = "CMY_Graybalance_WeightedDeltaChAvgDE";
            public const string CMY_Graybalance_WeightedDeltaChMaxDE = "CMY_Graybalance_WeightedDeltaChMaxDE";

            public const string K_Graybalance_WeightedDeltaLAvgDE = "K_Graybalance_WeightedDeltaLAvgDE";
            public const string K_Graybalance_WeightedDeltaLMaxDE = "K_Graybalance_WeightedDeltaLMaxDE";

            public const string CyanSolidDE = "CyanSolidDE";
            public const string MagentaSolidDE = "MagentaSolidDE";
            public const string YellowSolidDE = "YellowSolidDE";

            public const string TwoColorOverprintsDE = "TwoColorOverprintsDE";

            public const string BlackSolidDE = "BlackSolidDE";

            public const string PaperDE = "PaperDE";

            protected Key()
            {
            }
        }
        #endregion
        #endregion

        #region Instance Members

        private readonly IFormattedINIFile _iniFileReader;
        /// <summary>
        /// Stays null until a non-empty name reaches the constructor or InitCustomIniFile runs.
        /// </summary>
        private IFormattedINIFile _customIniFileReader;
        private readonly string _defaultFileWriterDirectory;
        private readonly INIFileFactory _iniFileFactory;
        /// <summary>
        /// Chooses which reader INIReader returns.
        /// </summary>
        private bool useCustomFile;
        private string customIniFileName = "";

        #endregion

        #region Public Methods

        /// <summary>
        /// An empty name opens the default file and leaves the custom reader unset. Any other name,
        /// null included, opens that file and stores the same reader in both fields with
        /// useCustomFile true. So G7TolerancesIniFile(factory, "Press.ini") reads only Press.ini,
        /// whatever flag value is set later.
        /// </summary>
        public G7TolerancesIniFile(INIFileFactory iniFileFactory, string toleranceFileName = "")
        {
            if (toleranceFileName == "")
            {
                _iniFileReader = iniFileFactory.CreateINIFile(INIFileName);
                useCustomFile = false;
            }
            else
            {
                _iniFileReader = iniFileFactory.CreateINIFile(toleranceFileName);
                _customIniFileReader = _iniFileReader;
                useCustomFile = true;
            }
            _defaultFileWriterDirectory = iniFileFactory.GetDefaultFileWriterDirectory();

            _iniFileFactory = iniFileFactory;
        }

        /// <summary>
        /// Retrieves the INIFileFactory
        /// </summary>
        public INIFileFactory GetIniFileFactory()
        {
            return _iniFileFactory;
        }

        /// <summary>
        /// Replaces only the custom reader and switches to it. The reader from construction stays,
        /// so SetUseCustomIniFile(false) returns to it.
        /// </summary>
        public void InitCustomIniFile(string toleranceFileName)
        {
            _customIniFileReader = _iniFileFactory.CreateINIFile(toleranceFileName);
            useCustomFile = true;
        }

        /// <summary>
        /// Setting true while no custom reader exists makes INIReader return null, and every getter
        /// then throws NullReferenceException. In that case, call InitCustomIniFile first.
        /// </summary>
        public void SetUseCustomIniFile(bool b)
        {
            useCustomFile = b;
        }

        /// <summary>
        /// Returns the custom reader whenever useCustomFile is set, and otherwise the reader opened
        /// at construction.
        /// </summary>
        public IINIFile INIReader
        {
            get
            {
                if (!useCustomFile)
                    return _iniFileReader;
                return _customIniFileReader;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="G7TolerancesIniFile"/> class.
        /// </summary>
        protected G7TolerancesIniFile()
        {
        }

        #region Check methods

        /// <summary>
        /// Returns true only when a custom file is in use and every compared value equals its
        /// default, whether keys are missing or simply repeat the built-in limits. For example, a
        /// custom file setting only CyanSolidDE=3.5 returns true, while CyanSolidDE=3.0 returns
        /// false. The check uses exact double equality.
        /// </summary>
        public bool ErrorsInIniFile()
        {
            if (!useCustomFile)
                return false;

            if (GetCMYGraybalanceWeightedDeltaLAvgDE() == Default_CMY_Graybalance_WeightedDeltaLAvgDE &&
                GetCMYGraybalanceWeightedDeltaLMaxDE() == Default_CMY_Graybalance_WeightedDeltaLMaxDE &&
                GetCMYGraybalanceWeightedDeltaChAvgDE() == Default_CMY_Graybalance_WeightedDeltaChAvgDE &&
                GetCMYGraybalanceWeightedDeltaChMaxDE() == Default_CMY_Graybalance_WeightedDeltaChMaxDE &&
                GetKGraybalanceWeightedDeltaLAvgDE() == Default_K_Graybalance_WeightedDeltaLAvgDE &&
                GetKGraybalanceWeightedDeltaLMaxDE() == Default_K_Graybalance_WeightedDeltaLMaxDE &&
                GetCyanSolidDE() == Default_CyanSolidDE &&
                GetMagentaSolidDE() == Default_MagentaSolidDE &&
                GetYellowSolidDE() == Default_YellowSolidDE &&
                GetBlackSolidDE() == Default_BlackSolidDE &&
                GetPaperDE() == Default_PaperDE)
                return true;

            return false;
        }

        #endregion


        /// <summary>
        /// Reads any section and key from the active reader, falling back to the value the caller
        /// supplies.
        /// </summary>
        public double GetDouble(string section, string key, double defaultValue)
        {
            return INIReader.GetDouble(section, key, defaultValue);
        }

        /// <summary>
        /// Each getter reads one key from the tolerances section of the active reader and passes
        /// the matching Default_ field as the fallback.
        /// </summary>
        public double GetCMYGraybalanceWeightedDeltaLAvgDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.CMY_Graybalance_WeightedDeltaLAvgDE, Default_CMY_Graybalance_WeightedDeltaLAvgDE);
        }

        public double GetCMYGraybalanceWeightedDeltaLMaxDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.CMY_Graybalance_WeightedDeltaLMaxDE, Default_CMY_Graybalance_WeightedDeltaLMaxDE);
        }

        public double GetCMYGraybalanceWeightedDeltaChAvgDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.CMY_Graybalance_WeightedDeltaChAvgDE, Default_CMY_Graybalance_WeightedDeltaChAvgDE);
        }

        public double GetCMYGraybalanceWeightedDeltaChMaxDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.CMY_Graybalance_WeightedDeltaChMaxDE, Default_CMY_Graybalance_WeightedDeltaChMaxDE);
        }

        public double GetKGraybalanceWeightedDeltaLAvgDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.K_Graybalance_WeightedDeltaLAvgDE, Default_K_Graybalance_WeightedDeltaLAvgDE);
        }

        public double GetKGraybalanceWeightedDeltaLMaxDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.K_Graybalance_WeightedDeltaLMaxDE, Default_K_Graybalance_WeightedDeltaLMaxDE);
        }

        public double GetCyanSolidDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.CyanSolidDE, Default_CyanSolidDE);
        }

        public double GetMagentaSolidDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.MagentaSolidDE, Default_MagentaSolidDE);
        }

        public double GetYellowSolidDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.YellowSolidDE, Default_YellowSolidDE);
        }

        public double GetBlackSolidDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.BlackSolidDE, Default_BlackSolidDE);
        }

        public double GetTwoColorOverprintsDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.TwoColorOverprintsDE, Default_TwoColorOverprintsDE);
        }

        public double GetPaperDE()
        {
            return INIReader.GetDouble(Section.Tolerances, Key.PaperDE, Default_PaperDE);
        }

        #endregion

        #region Default properties

        /// <summary>
        /// These fields act both as fallbacks for the getters and as the baseline ErrorsInIniFile
        /// compares against, so changing one shifts both.
        /// </summary>
        private double Default_CMY_Graybalance_WeightedDeltaLAvgDE = 1.5;
        private double Default_CMY_Graybalance_WeightedDeltaLMaxDE = 3.0;

        private double Default_CMY_Graybalance_WeightedDeltaChAvgDE = 1.5;
        private double Default_CMY_Graybalance_WeightedDeltaChMaxDE = 3.0;

        private double Default_K_Graybalance_WeightedDeltaLAvgDE = 1.5;
        private double Default_K_Graybalance_WeightedDeltaLMaxDE = 3.0;

        private double Default_CyanSolidDE = 3.5;
        private double Default_MagentaSolidDE = 3.5;
        private double Default_YellowSolidDE = 3.5;

        private double Default_TwoColorOverprintsDE = 4.2;

        private double Default_BlackSolidDE = 5.0;

        private double Default_PaperDE = 3.0;

        #endregion
    }
}
