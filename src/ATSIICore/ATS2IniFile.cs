/*
 * Reads and writes the application's settings in ATSII.ini through one ini reader made by an
 * injected factory. Each setting maps to a fixed section and key name from the nested Section and
 * Key classes. Most members are one-line getters that pass a per-setting default to that reader,
 * or setters that write straight back. The only state kept is the reader, the factory and the
 * default output directory, all captured at construction. Colors are stored as 31 numbered keys
 * per prefix, and where a fallback array exists it replaces unreadable values and is written back.
 * Tags are stored as up to 18 numbered keys, and numeric text falls back to defaults when it does
 * not parse.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using AlraLio.UI.VirtualKeyboard;
using AlraLio.Utility.IniFile;

namespace ATSIICore
{
    /// <summary>
    /// Serves both IATS2IniFile and IPostScanOptions from the same methods; the virtual members let
    /// a derived type replace individual settings without touching the rest.
    /// </summary>
    public class ATS2IniFile : IATS2IniFile, IPostScanOptions
    {
        private const string INIFileName = "ATSII.ini";
        /// <summary>
        /// The single reader and writer for ATSII.ini, created in the constructor; every getter and
        /// setter, and the INIReader property, go through this one instance.
        /// </summary>
        private readonly IFormattedINIFile _iniFileReader;
        /// <summary>
        /// Fallback for the SDF path and for the SVF, TVF and import directories, and the folder of
        /// the default SDF and CLF file names; read once from the factory at construction.
        /// </summary>
        private readonly string _defaultFileWriterDirectory;
        /// <summary>
        /// Kept so default output file names can be requested by extension, as in
        /// DefaultFileWriterName("sdf").
        /// </summary>
        private readonly INIFileFactory _iniFileFactory;

        private const string DEFAULT_LICENSEKEY = "";
        private const string DEFAULT_JOB_NAME = "DefaultJob";
        /// <summary>
        /// Fallbacks handed to the reader when a key is absent; all of these flags are false except
        /// DEFAULT_LAUNCH_CLC_AFTER_TARTOL_CHANGE.
        /// </summary>
        private const bool DEFAULT_IS_SDF_ON_AFTER_SCAN = false;
        private const bool DEFAULT_IS_SDF_PRINT_START_MODE = false;
        private const bool DEFAULT_IS_SDF_APPEND_MODE = false;
        private const bool DEFAULT_IS_SVF_ON_AFTER_SCAN = false;
        private const bool DEFAULT_IS_PCPO_ON_AFTER_SCAN = false;
        private const bool DEFAULT_SVF_OUTPUT_MANAGED_ZONES_AS_DUDS = false;
        private const bool DEFAULT_IS_TVF_ON_AFTER_SCAN = false;
        private const bool DEFAULT_IS_TVF_TARGET_MODE = false;
        private const bool DEFAULT_IS_CLF_ON_AFTER_SCAN = false;
        private const bool DEFAULT_LAUNCH_CLC_AFTER_TARTOL_CHANGE = true;
        private const bool DEFAULT_IS_CONTINUOUS_MEASUREMENT_ON = false;
        private const bool DEFAULT_IS_LOGGING_ON = false;
        private const bool DEFAULT_CREATE_PATTERN_REC_TEST_FILES = false;
        private const bool DEFAULT_IS_XML_ON_AFTER_SCAN = false;
        private const bool DEFAULT_PANTONELIVE_ISLANDMODE = false;
        /// <summary>
        /// The public constants below are compiled into any assembly that uses them, so a changed
        /// value reaches those assemblies only when they are rebuilt. The keyboard setting is text
        /// because GetVirtualKeyboardType parses it with Convert.ToInt32 before casting to
        /// EKeyboardType.
        /// </summary>
        public const string DEFAULT_KEYBOARD_SETTING = "1";
        /// <summary>
        /// Passed to the reader as text and parsed back in GetPerfectingStartOnBottom, which also
        /// returns it when the stored text does not parse.
        /// </summary>
        public const int DEFAULT_PERFECTING_START_ON_BOTTOM = 1;
        public const bool DEFAULT_USE_ACTUAL_MODE_FOR_SHEET_REPORT = true;
        public const bool DEFAULT_LAUNCH_EDITOR_TUTORIAL_ON_STARTUP = true;

        /// <summary>
        /// Section names in the ini file; the protected constructor blocks direct creation while
        /// still allowing derived classes.
        /// </summary>
        public class Section
        {
            public const string DEFAULT = "Default";
            public const string OUTPUT_FILE_GENERATION = "OutputFileGeneration";
            public const string PROCESS_COLORS = "ProcessColors";
            public const string COLORBAREDITOR_INKWELL_COLORS = "ColorBarEditorInkWellColors";
            public const string TAGS = "Tags";
            public const string PRESS_TYPE = "PressType";
            public const string UI = "UI";

            protected Section()
            {
            }
        }

        /// <summary>
        /// Key names within those sections. The file is searched by the string values, not the
        /// constant names, and several values differ from their names (PCPO settings use
        /// EnhancedSVF keys, the SVF and TVF directories use ...FileName keys), so changing a value
        /// would leave existing entries unread.
        /// </summary>
        public class Key
        {
            // Default Section
            public const string MEASUREMENT_TIMEOUT_S = "MeasurementTimeOutS";
            public const string DEFAULT_JOB = "DefaultJob";
            public const string DEFAULT_JOB_NAME = "DefaultJobName";

            public const string DEFAULT_PAPERVALUES = "DefaultPaperValues";

            /// <summary>
            /// Color prefixes get an index appended by SetColor and GetColor, e.g. BlackRefl0
            /// through BlackRefl30 for one 31-value color.
            /// </summary>
            public const string BLACK_PROC_COLOR_PREFIX = "BlackRefl";

            public const string CYAN_PROC_COLOR_PREFIX = "CyanRefl";

            public const string MAGENTA_PROC_COLOR_PREFIX = "MagentaRefl";

            public const string YELLOW_PROC_COLOR_PREFIX = "YellowRefl";

            /// <summary>
            /// Inkwell keys insert the inkwell number before the index, e.g.
            /// ColorBarEditorInkWellColor-5-0 through ColorBarEditorInkWellColor-5-30.
            /// </summary>
            public const string COLORBAREDITOR_INKWELL_COLOR_PREFIX = "ColorBarEditorInkWellColor";

            /// <summary>
            /// Tag prefixes get an index from 0 to 17, e.g. JobTag0, JobTag1, and so on.
            /// </summary>
            public const string JOB_TAG_PREFIX = "JobTag";

            public const string SHEET_TAG_PREFIX = "SheetTag";

            public const string IS_SDF_ON_AFTER_SCAN = "IsSDFOnAfterScan";

            public const string SDF_PATH = "SdfPath";

            public const string IS_SDF_PRINT_START_MODE = "IsSDFPrintStartMode";

            public const string IsTagSDFCalibrationStandard = "IsTagSDFCalibrationStandard";

            public const string IsTagSVFCalibrationStandard = "IsTagSVFCalibrationStandard";

            public const string IsTagTVFCalibrationStandard = "IsTagTVFCalibrationStandard";

            /// <summary>
            /// The stored key text is IsTagEnhancedSVFCalibrationStandard, so the PCPO tag flag
            /// reads and writes that entry.
            /// </summary>
            public const string IsTagPCPOCalibrationStandard = "IsTagEnhancedSVFCalibrationStandard";

            public const string IsTagCLFCalibrationStandard = "IsTagCLFCalibrationStandard";

            public const string IS_SDF_APPEND_MODE = "IsSDFAppendMode";

            public const string SDF_FILE_NAME = "SDFFileName";

            public const string SDF_FILE_NAME_LAST = "SDFFileNamelast";

            public const string IS_SVF_ON_AFTER_SCAN = "IsSVFOnAfterScan";

            public const string SVF_MAKE_SVF_COPY_AFTER_SCAN = "IsMakeSVFCopyAfterScan";

            public const string SVF_OUTPUT_MANAGED_ZONES_AS_DUDS = "SVFOutputManagedZonesAsDuds";

            public const string SVF_FILE_DIR = "SVFFileName";

            public const string XML_PostScan_FILE_DIR = "XML_PS_FileName";

            public const string IS_XML_ON_AFTER_SCAN = "IsXMLOnAfterScan";

            public const string IMPORT_FILE_DIR = "ImportFileName";

            public const string PCPO_DIR = "EnhancedSVFDirectory";

            public const string IS_PCPO_ON_AFTER_SCAN = "IsEnhancedSVFOnAfterScan";

            public const string IS_TVF_ON_AFTER_SCAN = "IsTVFOnAfterScan";

            public const string IS_TVF_TARGET_MODE = "IsTVFTargetMode";

            public const string TVF_FILE_DIR = "TVFFileName";

            public const string IS_CLF_ON_AFTER_SCAN = "IsCLFOnAfterScan";

            public const string LAUNCH_CLC_AFTER_TARTOL_CHANGE = "LaunchCLCAfterTarTolChange";

            public const string CLF_FILE_NAME = "CLFFileName";

            public const string IS_CONTINUOUS_MEASUREMENT_ON = "IsContinuousMeasurementModeOn";

            public const string IS_LOGGING_ON = "IsLoggingOn";

            public const string CREATE_PATTERN_REC_TEST_FILES = "CreatePatternRecTestFiles";

            public const string CURRENT_CULTURE = "Culture";

            public const string LICENSE_KEY = "LicenseKey";

            public const string KEYBOARD_SETTING = "VirtualKeyboardSetting";

            public const string SHOW_SYSTEM_TOOL_CONFIG_MESSAGE = "ShowSystemToolConfigurationMessage";
            
            public const string SHOW_SYSTEM_CALSPACE_MISMATCH_WARNING = "ShowSystemCalSpaceMismatchWarning";

            /// <summary>
            /// static readonly rather than const, so callers read the value at run time instead of
            /// having it copied into their own code.
            /// </summary>
            public readonly static string SHOW_HANDHELD_MEASUREMENT_START_MESSAGE = "ShowHandheldMeasurementStartMessage";

            public const string SHOW_HIDE_APP_IN_TASKBAR = "ShowTaskBar";

            public const string PRINTER_NAME = "PrinterName";

            public const string LABEL_PRINTER_NAME = "LabelPrinterName";

            public const string DYNAMICG7 = "DynamicG7";

            public const string SCCA = "SCCA";

            public const string DISPLAY_PRECISION = "DisplayPrecision";

            public const string COLORBAR_TOP_SETTING = "ColorBarTopSetting";

            public const string COLORBAR_BOTTOM_SETTING = "ColorBarBottomSetting";

            public const string PERFECTING_START_ON_BOTTOM = "Perfecting_start_on_bottom";

            public const string USE_ACTUAL_MODE_FOR_SHEET_REPORT = "UseActualModeForSheetReport";

            public static string LAUNCH_EDITOR_TUTORIAL_ON_STARTUP = "LaunchEditorTutorialOnStartup";

            public const string POST_MEASUREMENT_APPLICATION = "PostMeasurementApplication";

            public const string POST_MEASUREMENT_APPLICATION_PATH = "PostMeasurementApplicationPath";

            public const string SHOW_NEED_TO_ENABLE_XRGA_WARNING = "ShowNeedToEnableXRGAWarning";

            public const string PANTONELIVE_ISLANDMODE = "PantoneLIVEIslandMode";

            public const string PANTONELIVE_CACHEFOLDER = "PantoneLIVECacheFolder";

            public const string PANTONELIVE_SUBSCRIPTIONS = "PantoneLIVESubscriptions";

            public const string HIDE_PASS_FAIL_IMAGES = "HidePassFailImages";

            protected Key()
            {
            }
        }

        /// <summary>
        /// Creates the reader for ATSII.ini and stores the factory's default output directory once,
        /// so this instance keeps using that directory for its whole life.
        /// </summary>
        public ATS2IniFile(INIFileFactory iniFileFactory)
        {
            _iniFileReader = iniFileFactory.CreateINIFile(INIFileName);
            _defaultFileWriterDirectory = iniFileFactory.GetDefaultFileWriterDirectory();
            _iniFileFactory = iniFileFactory;
        }

        /// <summary>
        /// Hands out the same reader used internally, so writes made through it and through this
        /// class go to the same reader.
        /// </summary>
        public IINIFile INIReader
        {
            get
            {
                return this._iniFileReader;
            }
        }

        /// <summary>
        /// Leaves the reader, directory and factory fields null, so on such an instance only
        /// members a derived type overrides can run without those fields.
        /// </summary>
        protected ATS2IniFile()
        {
        }

        public bool GetIsSVFOnAfterScan()
        {
            return this._iniFileReader.GetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_SVF_ON_AFTER_SCAN, DEFAULT_IS_SVF_ON_AFTER_SCAN);
        }

        /// <summary>
        /// Public pass-through for any section and key; GetDynamicG7, GetSCCA and
        /// GetDisplayPrecision also go through it.
        /// </summary>
        public bool GetBool(string section, string key, bool defaultValue)
        {
            return this._iniFileReader.GetBool(section, key, defaultValue);
        }

        public bool GetSVFOutputManagedZonesAsDuds()
        {
            return _iniFileReader.GetBool(Section.OUTPUT_FILE_GENERATION, Key.SVF_OUTPUT_MANAGED_ZONES_AS_DUDS, DEFAULT_SVF_OUTPUT_MANAGED_ZONES_AS_DUDS);
        }

        public void SetIsSVFOnAfterScan(bool value)
        {
            _iniFileReader.SetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_SVF_ON_AFTER_SCAN, value);
        }

        public bool IsMakeCopyOfPreviousSVFFile()
        {
            // Unlike the other SVF flags this falls back to true, so an absent key reads as
            // enabled.
            return _iniFileReader.GetBool(Section.OUTPUT_FILE_GENERATION, Key.SVF_MAKE_SVF_COPY_AFTER_SCAN, true);
        }

        public void SetIsPCPOOnAfterScan(bool value)
        {
            _iniFileReader.SetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_PCPO_ON_AFTER_SCAN, value);
        }

        public bool GetShowTaskBar()
        {
            return _iniFileReader.GetBool(Section.UI, Key.SHOW_HIDE_APP_IN_TASKBAR, false);
        }

        public void SetShowTaskBar(bool value)
        {
            _iniFileReader.SetBool(Section.UI, Key.SHOW_HIDE_APP_IN_TASKBAR, value);
        }

        public virtual bool GetIsTVFOnAfterScan()
        {
            return _iniFileReader.GetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_TVF_ON_AFTER_SCAN, DEFAULT_IS_TVF_ON_AFTER_SCAN);
        }

        public void SetIsTVFOnAfterScan(bool value)
        {
            _iniFileReader.SetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_TVF_ON_AFTER_SCAN, value);
        }

        public virtual int GetPerfectingStartOnBottom()
        {
            // The integer default is passed as text because GetIniValue works with strings; an
            // absent key yields "1", which parses to 1.
            var iniValue = _iniFileReader.GetIniValue(Section.PRESS_TYPE, Key.PERFECTING_START_ON_BOTTOM, DEFAULT_PERFECTING_START_ON_BOTTOM.ToString());
            var startOnBottom = DEFAULT_PERFECTING_START_ON_BOTTOM;

            // Any conversion failure, such as "abc" (FormatException) or a number beyond Int32
            // range (OverflowException), falls back to 1 instead of propagating.
            try
            {
                startOnBottom = Convert.ToInt32(iniValue);
            }
            catch
            {
                startOnBottom = DEFAULT_PERFECTING_START_ON_BOTTOM;
            }

            return startOnBottom;
        }

        public int GetDefaultMeasurementTimeOutS()
        {
            try
            {
                // Timeout in seconds. "300" returns 300; "0" and "-5" fail the positive test;
                // "abc" throws FormatException, which is swallowed; a null string converts to 0.
                // Every case except the first ends at 180.
                var iTemp = Convert.ToInt32(_iniFileReader.GetIniValue(Section.DEFAULT, Key.MEASUREMENT_TIMEOUT_S));

                if (iTemp > 0)
                {
                    return iTemp;
                }
            }
            catch
            {
            }

            return 180;
        }

        public string GetDefaultJobToLoad()
        {
            try
            {
                // Returns the reader's value unchanged; the null below is returned only when this
                // lookup throws.
                return _iniFileReader.GetIniValue(Section.DEFAULT, Key.DEFAULT_JOB);
            }
            catch
            {
            }

            return null;
        }

        public string GetDefaultJobName()
        {
            // Falls back to "DefaultJob" when no name is stored.
            return GetString(Section.DEFAULT, Key.DEFAULT_JOB_NAME, DEFAULT_JOB_NAME);
        }

        public string GetLastColorBarTopLocation()
        {
            // Null when no location has been saved, so callers receive null rather than a default
            // location.
            return GetString(Section.DEFAULT, Key.COLORBAR_TOP_SETTING, null);
        }

        public string GetLastColorBarBottomLocation()
        {
            return GetString(Section.DEFAULT, Key.COLORBAR_BOTTOM_SETTING, null);
        }

        public void SetLastColorBarTopLocation(string colorBarTopLocation)
        {
            _iniFileReader.SetValue(Section.DEFAULT, Key.COLORBAR_TOP_SETTING, colorBarTopLocation);
        }

        public void SetLastColorBarBottomLocation(string colorBarBottomLocation)
        {
            _iniFileReader.SetValue(Section.DEFAULT, Key.COLORBAR_BOTTOM_SETTING, colorBarBottomLocation);
        }

        public double[] GetPaperValues()
        {
            // Reads 31 paper values from the Default section; on any read or parse failure the
            // built-in DefaultPaperColor array is written to the file and returned.
            return (GetColor(Section.DEFAULT, Key.DEFAULT_PAPERVALUES, DefaultPaperColor));
        }

        /// <summary>
        /// IsTrue and GetString are private shorthands that forward their arguments unchanged to
        /// the reader.
        /// </summary>
        private bool IsTrue(string strSection, string strKey, bool bDefault)
        {
            return this._iniFileReader.GetBool(strSection, strKey, bDefault);
        }

        private string GetString(string strSection, string strKey, string strDefault)
        {
            return this._iniFileReader.GetString(strSection, strKey, strDefault);
        }
        

        public bool IsSDFPrintOnAfterScan()
        {
            return this.IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IS_SDF_ON_AFTER_SCAN, DEFAULT_IS_SDF_ON_AFTER_SCAN);
        }

        public void SetSDFPrintOnAfterScan(bool value)
        {
            this._iniFileReader.SetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_SDF_ON_AFTER_SCAN, value);
        }

        public bool IsSDFPrintStartMode()
        {
            return this.IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IS_SDF_PRINT_START_MODE, DEFAULT_IS_SDF_PRINT_START_MODE);
        }

        public void SetSDFPrintStartModeEnabled(bool isTurnedOn)
        {
            this._iniFileReader.SetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_SDF_PRINT_START_MODE, isTurnedOn);
        }

        // IsXMLOnAfterScan
        public virtual bool GetIsXMLOnAfterScan()
        {
            return _iniFileReader.GetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_XML_ON_AFTER_SCAN, DEFAULT_IS_XML_ON_AFTER_SCAN);
        }

        public void SetIsXMLOnAfterScan(bool value)
        {
            _iniFileReader.SetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_XML_ON_AFTER_SCAN, value);
        }

        public bool IsTagSDFCalibrationStandard()
        {
            return IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IsTagSDFCalibrationStandard, false);
        }

        public bool IsTagSVFCalibrationStandard()
        {
            return IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IsTagSVFCalibrationStandard, false);
        }

        public bool IsTagTVFCalibrationStandard()
        {
            return IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IsTagTVFCalibrationStandard, false);
        }

        public bool IsTagPCPOCalibrationStandard()
        {
            return IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IsTagPCPOCalibrationStandard, true);
        }

        public bool IsTagCLFCalibrationStandard()
        {
            return IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IsTagCLFCalibrationStandard, false);
        }

        public bool IsSDFAppendMode()
        {
            return IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IS_SDF_APPEND_MODE, DEFAULT_IS_SDF_APPEND_MODE);
        }

        public void SetSDFAppendMode(bool isEnabled)
        {
            _iniFileReader.SetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_SDF_APPEND_MODE, isEnabled);
        }

        public void SetSDFJobPath(string path)
        {
            // Once stored, this path replaces the default output directory that GetSDFJobPath
            // otherwise returns.
            this._iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.SDF_PATH, path);
        }

        public void SetIsTagSDFCalibrationStandard(bool isTagEnabled)
        {
            _iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.IsTagSDFCalibrationStandard, isTagEnabled);
        }

        public void SetIsTagSVFCalibrationStandard(bool isTagEnabled)
        {
            _iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.IsTagSVFCalibrationStandard, isTagEnabled);
        }

        public void SetIsTagTVFCalibrationStandard(bool isTagEnabled)
        {
            _iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.IsTagTVFCalibrationStandard, isTagEnabled);
        }

        public void SetIsTagPCPOCalibrationStandard(bool isTagEnabled)
        {
            _iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.IsTagPCPOCalibrationStandard, isTagEnabled);
        }

        public void SetIsTagCLFCalibrationStandard(bool isTagEnabled)
        {
            _iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.IsTagCLFCalibrationStandard, isTagEnabled);
        }

        public string GetSDFJobPath()
        {
            return GetString(Section.OUTPUT_FILE_GENERATION, Key.SDF_PATH, _defaultFileWriterDirectory);
        }

        public string GetSDFFileName()
        {
            // The fallback is built on every call from the default directory and the factory's
            // name for the "sdf" extension.
            return GetString(Section.OUTPUT_FILE_GENERATION, Key.SDF_FILE_NAME, Path.Combine(_defaultFileWriterDirectory, _iniFileFactory.DefaultFileWriterName("sdf")));
        }

        public void SetValue(string appName, string keyName, string value)
        {
            _iniFileReader.SetValue(appName, keyName, value);
        }

        public void SetBool(string section, string key, bool value)
        {
            _iniFileReader.SetBool(section, key, value);
        }

        public void SetSDFFileName(string fileName)
        {
            this._iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.SDF_FILE_NAME, fileName);
        }

        public string GetSDFFileNameLast()
        {
            // Uses the same fallback as GetSDFFileName, so the two report the same path until
            // either key is stored.
            return this._iniFileReader.GetString(Section.OUTPUT_FILE_GENERATION, Key.SDF_FILE_NAME_LAST, Path.Combine(_defaultFileWriterDirectory, _iniFileFactory.DefaultFileWriterName("sdf")));
        }

        public void SetSDFFileNameLast(string value)
        {
            this._iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.SDF_FILE_NAME_LAST, value);
        }

        public bool IsSVFPrintOnAfterScan()
        {
            // Reads the same key with the same default as GetIsSVFOnAfterScan, so the two always
            // agree.
            return this.IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IS_SVF_ON_AFTER_SCAN, DEFAULT_IS_SVF_ON_AFTER_SCAN);
        }

        public bool GetIsPCPOOnAfterScan()
        {
            return this.IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IS_PCPO_ON_AFTER_SCAN, DEFAULT_IS_PCPO_ON_AFTER_SCAN);
        }

        public string GetSVFFileDirectory()
        {
            return this.GetString(Section.OUTPUT_FILE_GENERATION, Key.SVF_FILE_DIR, _defaultFileWriterDirectory);
        }

        public string GetImportFileDirectory()
        {
            return this.GetString(Section.OUTPUT_FILE_GENERATION, Key.IMPORT_FILE_DIR, _defaultFileWriterDirectory);
        }

        public void SetImportFileDirectory(string fileName)
        {
            // Stores only the directory part of the given file path, e.g. C:\Data\import.csv is
            // saved as C:\Data, which GetImportFileDirectory then returns.
            this._iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.IMPORT_FILE_DIR, Path.GetDirectoryName(fileName));
        }

        public string GetPCPODirectory()
        {
            // No fallback directory here: null when unset, unlike the SVF, TVF and import
            // directories.
            return GetString(Section.OUTPUT_FILE_GENERATION, Key.PCPO_DIR, null);
        }

        public void SetPCPODirectory(string directory)
        {
            _iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.PCPO_DIR, directory);
        }

        public string GetXMLFileDirectory()
        {
            // Also null when unset; there is no default directory for the XML output.
            return GetString(Section.OUTPUT_FILE_GENERATION, Key.XML_PostScan_FILE_DIR, null);
        }

        public void SetXMLFileDirectory(string filePath)
        {
            _iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.XML_PostScan_FILE_DIR, filePath);
        }

        public void SetSVFFileDirectory(string fileName)
        {
            // Stores the argument as given, without reducing it to its directory as
            // SetImportFileDirectory does.
            this._iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.SVF_FILE_DIR, fileName);
        }

        public bool IsTVFTargetMode()
        {
            return _iniFileReader.GetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_TVF_TARGET_MODE, DEFAULT_IS_TVF_TARGET_MODE);
        }

        public string GetTVFFileDirectory()
        {
            return this.GetString(Section.OUTPUT_FILE_GENERATION, Key.TVF_FILE_DIR, _defaultFileWriterDirectory);
        }

        public void SetTVFFileDirectory(string fileName)
        {
            this._iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.TVF_FILE_DIR, fileName);
        }

        /// <summary>
        /// Accesses key/value that indicates if a warning message should
        /// be shown when a user tries to configure the system tool.
        /// </summary>
        /// <returns>true if a warning message should be shown, false otherwise.</returns>
        public bool ShowSystemToolConfigurationMessage()
        {
            // The message is on by default: an absent key reads as true.
            return this.IsTrue(Section.UI, Key.SHOW_SYSTEM_TOOL_CONFIG_MESSAGE, true);
        }

        /// <summary>
        /// Sets key/value that indicates if a warning message should
        /// be shown when a user tries to configure the system tool.
        /// </summary>
        /// <param name="bValue">true if a warning message should be shown, false otherwise.</param>
        public void SetShowSystemToolConfigurationMessage(bool bValue)
        {
            this._iniFileReader.SetBool(Section.UI, Key.SHOW_SYSTEM_TOOL_CONFIG_MESSAGE, bValue);
        }

        /// <summary>
        /// Accesses key/value that indicates if a warning message should
        /// be shown if the user selects a target space that is not compatible with the
        /// handheld's hardware calibration
        /// </summary>
        /// <returns>true if a warning message should be shown, false otherwise.</returns>
        public bool ShowHandheldCalSpaceMismatchWarning()
        {
            return IsTrue(Section.UI, Key.SHOW_SYSTEM_CALSPACE_MISMATCH_WARNING, true);
        }

        /// <summary>
        /// Accesses key/value that indicates if a warning message should
        /// be shown if the user selects a target space that is not compatible with the
        /// handheld's hardware calibration
        /// </summary>
        /// <param name="showWarning">true if a warning message should be shown, false otherwise.</param>
        public void SetShowHandheldCalSpaceMismatchWarning(bool showWarning)
        {
            this._iniFileReader.SetBool(Section.UI, Key.SHOW_SYSTEM_CALSPACE_MISMATCH_WARNING, showWarning);
        }

        /// <summary>
        /// Accesses key/value that indicates if a measure message should
        /// be shown before measurement begins on a hand held device
        /// </summary>
        /// <returns>true if a start measurement message should be shown, false otherwise.</returns>
        public bool ShowHandheldMeasurementStartMessage()
        {
            return IsTrue(Section.UI, Key.SHOW_HANDHELD_MEASUREMENT_START_MESSAGE, true);
        }

        /// <summary>
        /// Sets key/value that indicates if a measure message should
        /// be shown before measurement begins on a hand held device
        /// </summary>
        /// <param name="bValue">true if a start measurement message should be shown, false otherwise.</param>
        public void SetShowHandheldMeasurementStartMessage(bool bValue)
        {
            this._iniFileReader.SetBool(Section.UI, Key.SHOW_HANDHELD_MEASUREMENT_START_MESSAGE, bValue);
        }

        public bool IsLoggingOn()
        {
            // The logging and pattern-recognition flags live in the OutputFileGeneration section,
            // not Default.
            return this.IsTrue(Section.OUTPUT_FILE_GENERATION, Key.IS_LOGGING_ON, DEFAULT_IS_LOGGING_ON);
        }

        public bool CreatePatternRecTestFiles()
        {
            return this.IsTrue(Section.OUTPUT_FILE_GENERATION, Key.CREATE_PATTERN_REC_TEST_FILES, DEFAULT_CREATE_PATTERN_REC_TEST_FILES);
        }

        public void SetLoggingOn(bool value)
        {
            // Goes through the INIReader property, which returns the same reader as
            // _iniFileReader.
            this.INIReader.SetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_LOGGING_ON, value);
        }

        public bool IsCLFOnAfterScan()
        {
            return this._iniFileReader.GetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_CLF_ON_AFTER_SCAN, DEFAULT_IS_CLF_ON_AFTER_SCAN);
        }

        public void SetIsCLFOnAfterScan(bool value)
        {
            this._iniFileReader.SetBool(Section.OUTPUT_FILE_GENERATION, Key.IS_CLF_ON_AFTER_SCAN, value);
        }

        public bool LaunchCLCAfterTarTolChange()
        {
            return this._iniFileReader.GetBool(Section.OUTPUT_FILE_GENERATION, Key.LAUNCH_CLC_AFTER_TARTOL_CHANGE, DEFAULT_LAUNCH_CLC_AFTER_TARTOL_CHANGE);
        }

        public void SetLaunchCLCAfterTarTolChange(bool launchEnabled)
        {
            this._iniFileReader.SetBool(Section.OUTPUT_FILE_GENERATION, Key.LAUNCH_CLC_AFTER_TARTOL_CHANGE, launchEnabled);
        }

        public string GetCLFFileName()
        {
            return GetString(Section.OUTPUT_FILE_GENERATION, Key.CLF_FILE_NAME, Path.Combine(_defaultFileWriterDirectory, _iniFileFactory.DefaultFileWriterName("clf")));
        }

        public void SetCLFFileName(string fileName)
        {
            this._iniFileReader.SetValue(Section.OUTPUT_FILE_GENERATION, Key.CLF_FILE_NAME, fileName);
        }

        public bool IsContinuousMeasurementModeOn()
        {
            // Continuous measurement is kept in the Default section, not with the output-file
            // flags.
            return this._iniFileReader.GetBool(Section.DEFAULT, Key.IS_CONTINUOUS_MEASUREMENT_ON, DEFAULT_IS_CONTINUOUS_MEASUREMENT_ON);
        }

        public void SetContinuousMeasurementModeOn(bool value)
        {
            this._iniFileReader.SetBool(Section.DEFAULT, Key.IS_CONTINUOUS_MEASUREMENT_ON, value);
        }

        public void SetBlackProcessColor(double[] refls)
        {
            this.SetColor(Section.PROCESS_COLORS, Key.BLACK_PROC_COLOR_PREFIX, refls);
        }

        public void SetCyanProcessColor(double[] refls)
        {
            this.SetColor(Section.PROCESS_COLORS, Key.CYAN_PROC_COLOR_PREFIX, refls);
        }

        public void SetMagentaProcessColor(double[] refls)
        {
            this.SetColor(Section.PROCESS_COLORS, Key.MAGENTA_PROC_COLOR_PREFIX, refls);
        }

        public void SetYellowProcessColor(double[] refls)
        {
            this.SetColor(Section.PROCESS_COLORS, Key.YELLOW_PROC_COLOR_PREFIX, refls);
        }

        public double[] GetBlackProcessColor()
        {
            // When the stored values are missing or unreadable, the built-in black array is
            // written into ProcessColors and returned; the cyan, magenta and yellow getters below
            // work the same with their own arrays.
            return GetColor(Section.PROCESS_COLORS, Key.BLACK_PROC_COLOR_PREFIX, DefaultBlackProcessColor);
        }

        public double[] GetCyanProcessColor()
        {
            return this.GetColor(Section.PROCESS_COLORS, Key.CYAN_PROC_COLOR_PREFIX, DefaultCyanProcessColor);
        }

        public double[] GetMagentaProcessColor()
        {
            return this.GetColor(Section.PROCESS_COLORS, Key.MAGENTA_PROC_COLOR_PREFIX, DefaultMagentaProcessColor);
        }

        public double[] GetYellowProcessColor()
        {
            return this.GetColor(Section.PROCESS_COLORS, Key.YELLOW_PROC_COLOR_PREFIX, DefaultYellowProcessColor);
        }

        public double[] GetColorBarInkWellColor(int inkwell)
        {
            // Inkwells are numbered 1 to 16; 0, 17 and negative numbers throw before any key is
            // read, with the message text looked up in the resource bundle.
            if (inkwell < 1 || inkwell > 16)
            {
                throw new ArgumentException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Inkwell out of range [{0}]"), inkwell));
            }

            // Inkwells 1 to 4 fall back to the black, cyan, magenta and yellow process colors. The
            // fallback argument is evaluated before the lookup, so each call for these inkwells
            // also reads that process color, and may write its defaults into ProcessColors, even
            // when the inkwell has stored values.
            switch (inkwell)
            {
                case 1:
                    return this.GetColor(Section.COLORBAREDITOR_INKWELL_COLORS, Key.COLORBAREDITOR_INKWELL_COLOR_PREFIX + "-" + inkwell + "-", this.GetBlackProcessColor());
                case 2:
                    return this.GetColor(Section.COLORBAREDITOR_INKWELL_COLORS, Key.COLORBAREDITOR_INKWELL_COLOR_PREFIX + "-" + inkwell + "-", this.GetCyanProcessColor());
                case 3:
                    return this.GetColor(Section.COLORBAREDITOR_INKWELL_COLORS, Key.COLORBAREDITOR_INKWELL_COLOR_PREFIX + "-" + inkwell + "-", this.GetMagentaProcessColor());
                case 4:
                    return this.GetColor(Section.COLORBAREDITOR_INKWELL_COLORS, Key.COLORBAREDITOR_INKWELL_COLOR_PREFIX + "-" + inkwell + "-", this.GetYellowProcessColor());
                // Inkwells 5 to 16 have no fallback, so missing or unparsable values reach the
                // caller as the exception thrown by the two-argument GetColor.
                default:
                    return this.GetColor(Section.COLORBAREDITOR_INKWELL_COLORS, Key.COLORBAREDITOR_INKWELL_COLOR_PREFIX + "-" + inkwell + "-");
            }
        }

        public void SetColorBarInkWellColor(int inkwell, double[] refls)
        {
            if (inkwell < 1 || inkwell > 16)
            {
                throw new ArgumentException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Inkwell out of range [{0}]"), inkwell));
            }

            // SetColor enforces 31 values, so exactly the keys that GetColorBarInkWellColor reads
            // are written.
            this.SetColor(Section.COLORBAREDITOR_INKWELL_COLORS, Key.COLORBAREDITOR_INKWELL_COLOR_PREFIX + "-" + inkwell + "-", refls);
        }

        public void RemoveColorBarInkWellColor(int inkwell)
        {
            if (inkwell < 1 || inkwell > 16)
            {
                throw new ArgumentException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Inkwell out of range [{0}]"), inkwell));
            }

            // Writes null to each of this inkwell's 31 indexed keys, e.g.
            // ColorBarEditorInkWellColor-7-0 through ColorBarEditorInkWellColor-7-30.
            for (var index = 0; index < 31; index++)
            {
                this._iniFileReader.SetValue(Section.COLORBAREDITOR_INKWELL_COLORS, Key.COLORBAREDITOR_INKWELL_COLOR_PREFIX + "-" + inkwell + "-" + index, null);
            }
        }

        /// <summary>
        /// Returns the stored color or, if reading fails for any reason, the given fallback after
        /// trying to save it under the same keys. A failed save is ignored. The fallback array
        /// itself is returned, not a copy, so callers of the static defaults all share one
        /// instance.
        /// </summary>
        private double[] GetColor(string sectionName, string keyPrefix, double[] defaultColor)
        {
            try
            {
                return this.GetColor(sectionName, keyPrefix);
            }
            catch (Exception)
            {
                try
                {
                    // Saving the fallback lets the next read find all 31 values; if the fallback
                    // is null or not 31 long, SetColor throws and the catch below keeps that
                    // exception from escaping.
                    this.SetColor(sectionName, keyPrefix, defaultColor);
                }
                catch (Exception)
                {
                }

                return defaultColor;
            }
        }

        /// <summary>
        /// Validates every argument before writing, so a null argument or an array whose length is
        /// not 31 leaves the file unchanged.
        /// </summary>
        private void SetColor(string sectionName, string keyPrefix, double[] refls)
        {
            if (refls == null)
            {
                throw new ArgumentNullException("refls");
            }

            if (sectionName == null)
            {
                throw new ArgumentNullException("sectionName");
            }

            if (keyPrefix == null)
            {
                throw new ArgumentNullException("keyPrefix");
            }

            if (refls.Length != 31)
            {
                throw new ArgumentException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Array must be of size 31, was {0}."), refls.Length), "refls");
            }

            for (var i = 0; i < refls.Length; i++)
            {
                // double.ToString() uses the current culture, so the decimal mark written may be a
                // point or a comma; GetColor accepts either.
                this._iniFileReader.SetValue(sectionName, keyPrefix + i, refls[i].ToString());
            }
        }

        /// <summary>
        /// Reads keys prefix0 to prefix30 in order and throws at the first one that is absent or
        /// does not parse, so a partly stored color is never returned.
        /// </summary>
        private double[] GetColor(string sectionName, string keyPrefix)
        {
            if (sectionName == null)
            {
                throw new ArgumentNullException("sectionName");
            }

            if (keyPrefix == null)
            {
                throw new ArgumentNullException("keyPrefix");
            }

            var refls = new double[31];
            for (var i = 0; i < refls.Length; i++)
            {
                // The two-argument GetIniValue is expected to return null for an absent key, which
                // the check below turns into an ApplicationException.
                var strVal = this._iniFileReader.GetIniValue(sectionName, keyPrefix + i);

                if (strVal == null)
                {
                    throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not read section=[{0}] key=[{1}] from ATSII.ini."), sectionName, keyPrefix + i));
                }

                //09/22/06 Get the dot if there
                var nfi = new NumberFormatInfo();
                // Picks the decimal separator from the text itself: "12.5" parses with "." and
                // "12,5" with ",", both giving 12.5 whatever the current culture.
                nfi.NumberDecimalSeparator = strVal.Contains(".") ? "." : ",";
                refls[i] = double.Parse(strVal, nfi);
            }

            return refls;
        }

        /// <summary>
        /// Collects tags from keys prefix0 up to prefix17 and stops at the first missing or empty
        /// one; with JobTag0 and JobTag1 set and JobTag2 empty, two tags come back even if JobTag3
        /// holds a value.
        /// </summary>
        private ArrayList GetTags(string strKeyPrefix)
        {
            var alTags = new ArrayList();
            for (var i = 0; i < 18; i++)
            {
                var tag = this._iniFileReader.GetIniValue(Section.TAGS, strKeyPrefix + i, string.Empty);

                // An empty string is the default passed above, so an absent key and an empty value
                // both end the list.
                if (string.IsNullOrEmpty(tag))
                {
                    break;
                }

                alTags.Add(tag);
            }

            return alTags;
        }

        public ArrayList GetJobTags()
        {
            return this.GetTags(Key.JOB_TAG_PREFIX);
        }

        public ArrayList GetSheetTags()
        {
            return this.GetTags(Key.SHEET_TAG_PREFIX);
        }

        public CultureInfo GetCultureInfo()
        {
            // Uses the stored culture name, or the current thread's UI culture name when none is
            // stored; the CultureInfo constructor throws for a name it does not recognise.
            return new CultureInfo(this.GetString(Section.DEFAULT, Key.CURRENT_CULTURE, Thread.CurrentThread.CurrentUICulture.Name));
        }

        public string GetPrinterName()
        {
            // When nothing is stored, the literal text "No printer selected" is returned in place
            // of a printer name.
            return this.GetString(Section.DEFAULT, Key.PRINTER_NAME, "No printer selected");
        }
        public string GetLabelPrinterName()
        {
            return this.GetString(Section.DEFAULT, Key.LABEL_PRINTER_NAME, "No printer selected");
        }

        public bool GetDynamicG7()
        {
            // DynamicG7, SCCA and DisplayPrecision are read through the public GetBool
            // pass-through, each with a false default.
            return this.GetBool(Section.DEFAULT, Key.DYNAMICG7, false);
        }

        public bool GetSCCA()
        {
            return this.GetBool(Section.DEFAULT, Key.SCCA, false);
        }

        public bool GetDisplayPrecision()
        {
            return this.GetBool(Section.DEFAULT, Key.DISPLAY_PRECISION, false);
        }

        public void SetDisplayPrecision(bool digits)
        {
            SetBool(Section.DEFAULT, Key.DISPLAY_PRECISION, digits);
        }

        /// <summary>
        /// Replaces a whole tag list: null is first written to all 18 indexed keys, then the new
        /// tags are written from index 0, so indexes past the new list hold null rather than
        /// earlier tags. Entries that are not strings become null through the as cast.
        /// </summary>
        private void StoreTags(string strKeyPrefix, IList alTags)
        {
            if (strKeyPrefix == null)
            {
                throw new ArgumentNullException("strKeyPrefix");
            }

            if (alTags == null)
            {
                throw new ArgumentNullException("alTags");
            }

            // Wipe out the tags
            for (var i = 0; i < 18; i++)
            {
                this._iniFileReader.SetValue(Section.TAGS, strKeyPrefix + i, null);
            }

            // A list longer than 18 writes keys beyond index 17, which GetTags never reads.
            for (var i = 0; i < alTags.Count; i++)
            {
                this._iniFileReader.SetValue(Section.TAGS, strKeyPrefix + i, alTags[i] as string);
            }
        }

        public void StoreJobTags(ArrayList alTags)
        {
            this.StoreTags(Key.JOB_TAG_PREFIX, alTags);
        }

        public void StoreSheetTags(ArrayList alTags)
        {
            this.StoreTags(Key.SHEET_TAG_PREFIX, alTags);
        }

        public void StoreLicenseKey(string strLicenseKey)
        {
            // Only null is rejected; any other string is stored as given.
            if (strLicenseKey == null)
            {
                throw new ArgumentNullException("strLicenseKey");
            }

            this._iniFileReader.SetValue(Section.DEFAULT, Key.LICENSE_KEY, strLicenseKey);
        }

        public string GetLicenseKey()
        {
            return GetString(Section.DEFAULT, Key.LICENSE_KEY, DEFAULT_LICENSEKEY);
        }

        public EKeyboardType GetVirtualKeyboardType()
        {
            // Parses the stored text as an integer and casts it to EKeyboardType with no range
            // check; non-numeric text throws FormatException to the caller.
            return (EKeyboardType)Convert.ToInt32(this.GetString(Section.DEFAULT, Key.KEYBOARD_SETTING, DEFAULT_KEYBOARD_SETTING));
        }

        public void SetVirtualKeyBoardType(EKeyboardType keyBoardType)
        {
            // Stored as the enum's integer value, the form GetVirtualKeyboardType parses back.
            this._iniFileReader.SetValue(Section.DEFAULT, Key.KEYBOARD_SETTING, ((int)keyBoardType).ToString());
        }

        public void SetCulture(string culture)
        {
            this._iniFileReader.SetValue(Section.DEFAULT, Key.CURRENT_CULTURE, culture);
        }

        public void SetPrinterName(string printerName)
        {
            this._iniFileReader.SetValue(Section.DEFAULT, Key.PRINTER_NAME, printerName);
        }

        public void SetLabelPrinterName(string printerName)
        {
            this._iniFileReader.SetValue(Section.DEFAULT, Key.LABEL_PRINTER_NAME, printerName);
        }

        public void SetDynamicG7(bool dynamicG7)
        {
            _iniFileReader.SetValue(Section.DEFAULT, Key.DYNAMICG7, dynamicG7);
        }

        public void SetSCCA(bool scca)
        {
            _iniFileReader.SetValue(Section.DEFAULT, Key.SCCA, scca);
        }

        public bool GetUseActualModeForSheetReport()
        {
            // Reads through the reader's IsTrue method rather than GetBool; an absent key gives
            // true.
            return _iniFileReader.IsTrue(Section.UI, Key.USE_ACTUAL_MODE_FOR_SHEET_REPORT, DEFAULT_USE_ACTUAL_MODE_FOR_SHEET_REPORT);
        }

        public void SetUseActualModeForSheetReport(bool value)
        {
            _iniFileReader.SetBool(Section.UI, Key.USE_ACTUAL_MODE_FOR_SHEET_REPORT, value);
        }

        public CustomProcess[] GetCustomProcesses()
        {
            // Returns at most one process: an empty array when no application path is stored,
            // otherwise a single entry.
            var applicationPath = _iniFileReader.GetString(Section.DEFAULT, Key.POST_MEASUREMENT_APPLICATION, null);
            if(applicationPath == null)
            {
                return new CustomProcess[0];
            }
            var workingDirectory = _iniFileReader.GetString(Section.DEFAULT, Key.POST_MEASUREMENT_APPLICATION_PATH, null);
            // Without a stored working directory, the application's own folder is used, e.g.
            // C:\Tools\post.exe runs in C:\Tools.
            if(workingDirectory == null)
            {
                workingDirectory = Path.GetDirectoryName(applicationPath);
            }

            return new[] { new CustomProcess(applicationPath, workingDirectory) };
        }

        public virtual bool IsHidePassFailImages()
        {
            return IsTrue(Section.UI, Key.HIDE_PASS_FAIL_IMAGES, false);
        }

        public virtual bool IsLaunchEditorsTutorialOnStartup()
        {
            return IsTrue(Section.DEFAULT, Key.LAUNCH_EDITOR_TUTORIAL_ON_STARTUP, DEFAULT_LAUNCH_EDITOR_TUTORIAL_ON_STARTUP);
        }

        public virtual void SetLaunchEditorsTutorialOnStartup(bool enabled)
        {
            SetBool(Section.DEFAULT, Key.LAUNCH_EDITOR_TUTORIAL_ON_STARTUP, enabled);
        }

        public virtual bool IsPantoneLiveIslandModeActive()
        {
            return IsTrue(Section.DEFAULT, Key.PANTONELIVE_ISLANDMODE, DEFAULT_PANTONELIVE_ISLANDMODE);
        }

        public virtual void SetPantoneLiveIslandMode(bool enabled)
        {
            SetBool(Section.DEFAULT, Key.PANTONELIVE_ISLANDMODE, enabled);
        }

        public virtual string GetPantoneLiveCacheFolder()
        {
            return _iniFileReader.GetString(Section.DEFAULT, Key.PANTONELIVE_CACHEFOLDER, string.Empty);
        }

        public virtual void SetPantoneLiveCacheFolder(string folder)
        {
            _iniFileReader.SetValue(Section.DEFAULT, Key.PANTONELIVE_CACHEFOLDER, folder);
        }

        public virtual System.Collections.Generic.IList<string> GetPantoneLiveSubscriptions()
        {
            // Splits the stored comma-separated text; an absent value yields a list holding one
            // empty string, not an empty list.
            return _iniFileReader.GetString(Section.DEFAULT, Key.PANTONELIVE_SUBSCRIPTIONS,string.Empty).Split(',').ToList();
        }

        public virtual void SetPantoneLiveSubscriptions(System.Collections.Generic.IList<string> subscriptions)
        {
            // Joins with commas, the separator GetPantoneLiveSubscriptions splits on, so a name
            // that contains a comma comes back as two entries.
            var arr = string.Join(@",",subscriptions);
            _iniFileReader.SetValue(Section.DEFAULT, Key.PANTONELIVE_SUBSCRIPTIONS, arr);
        }

        public bool ShowEnableXRGAMessage()
        {
            return IsTrue(Section.UI, Key.SHOW_NEED_TO_ENABLE_XRGA_WARNING, true);
        }

        public void SetShowEnableXRGAMessage(bool showIt)
        {
            this.SetBool(Section.UI, Key.SHOW_NEED_TO_ENABLE_XRGA_WARNING, showIt);
        }

        /// <summary>
        /// Fallback arrays for GetColor; each holds 31 values, the length SetColor requires when
        /// they are written back.
        /// </summary>
        private static readonly double[] DefaultPaperColor = new[] { 69.92, 73.68, 76.75, 79.45, 81.15, 82.72, 84.18, 84.95, 85.61, 85.98, 86.30, 86.40, 86.45, 86.6, 86.6, 86.55, 86.59, 87.01, 87.55, 87.91, 88.18, 88.33, 88.52, 88.95, 89.46, 89.83, 90.10, 90.22, 90.21, 90.05, 89.78 };
        private static readonly double[] DefaultBlackProcessColor = new[] { 7.67, 7.80, 7.89, 7.94, 7.96, 8.01, 8.07, 8.17, 8.25, 8.29, 8.30, 8.26, 8.20, 8.20, 8.19, 8.16, 8.12, 8.08, 8.08, 8.15, 8.25, 8.37, 8.51, 8.68, 8.84, 9.02, 9.18, 9.28, 9.39, 9.55, 9.75 };
        private static readonly double[] DefaultCyanProcessColor = new[] { 33.18, 39.67, 46.11, 52.78, 58.71, 63.19, 66.31, 67.98, 67.97, 65.99, 62.06, 55.92, 48.55, 40.70, 32.90, 25.77, 19.85, 16.09, 13.68, 12.20, 11.43, 11.03, 10.98, 11.14, 11.58, 12.36, 13.07, 13.24, 13.07, 12.66, 11.98 };
        private static readonly double[] DefaultMagentaProcessColor = new[] { 19.86, 20.10, 20.54, 21.40, 21.88, 21.32, 20.10, 18.28, 16.26, 14.51, 12.84, 11.17, 9.84, 9.33, 9.02, 8.22, 7.84, 7.46, 10.93, 23.75, 40.45, 58.5, 74.33, 82.75, 87.10, 89.43, 90.26, 90.69, 90.84, 91.21, 91.69 };
        private static readonly double[] DefaultYellowProcessColor = new[] { 12.57, 11.68, 11.13, 10.89, 11.04, 11.61, 12.58, 13.06, 16.42, 26.47, 40.52, 58.49, 74.69, 81.70, 85.17, 88.13, 89.88, 90.51, 90.62, 90.87, 91.16, 91.73, 92.37, 92.91, 93.39, 93.79, 94.04, 93.94, 93.84, 94.09, 94.61 };
    }
}
