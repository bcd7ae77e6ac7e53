/*
 * Reads and writes the press tool and measurement settings, keeping them in two INI files that the
 * injected factory creates. Every setting goes through the press tool file except the net profiler
 * switch, which lives in the instrument file. Each typed getter passes a section, a key and a
 * fallback to a private helper, and the helper forwards them to IFormattedINIFile. Enum settings
 * are stored as integers and checked against the enum when read. The graph visibility key is built
 * at run time from an attribute name and a patch name. The protected constructor leaves both file
 * fields null, so any member a subclass does not override would dereference a null file.
 */
using System;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.IniFile;

namespace ATSIICore.Util
{
    /// <summary>
    /// Press tool options kept in the press tool's INI file (PressTool.ini). The net profiler switch is the one
    /// kept by <see cref="InstrumentOptions"/> in the instrument INI file, so both classes read the same setting.
    /// </summary>
    public class PressToolOptionsFromIniFile : IPressToolOptions, IMeasurementOptions
    {
        /// <summary>
        /// File name handed to the factory for the file that holds every setting except the net
        /// profiler switch.
        /// </summary>
        private const string INIFileName = "PressTool.ini";
        /// <summary>
        /// File name handed to the factory for the instrument file, which is used only by the net
        /// profiler methods.
        /// </summary>
        private const string InstrumentINIFileName = "ATSIIInst.ini";

        /// <summary>
        /// Backs every getter and setter in this class except SetNetProfilerEnabled and
        /// IsNetProfilerEnabled.
        /// </summary>
        private readonly IFormattedINIFile _iniFile;
        /// <summary>
        /// Read and written only through Sections.INSTRUMENT, and never used for the other
        /// settings.
        /// </summary>
        private readonly IFormattedINIFile _instrumentIniFile;

        #region Constructor ------------------------------------------------------------
        /// <summary>
        /// Both files are created once, here, and kept for the object's lifetime; the factory
        /// decides what each name resolves to.
        /// </summary>
        public PressToolOptionsFromIniFile(INIFileFactory iniFileFactory)
        {
            _iniFile = iniFileFactory.CreateINIFile(INIFileName);
            _instrumentIniFile = iniFileFactory.CreateINIFile(InstrumentINIFileName);
        }

        /// <summary>
        /// Constructor for mocking in tests
        /// </summary>
        protected PressToolOptionsFromIniFile()
        {
        }
        #endregion

        #region Generic access ---------------------------------------------------------
        /// <summary>
        /// Every bool getter here routes through this virtual method, so a subclass that overrides
        /// it changes all bool settings at once; its default is returned when the file supplies no
        /// value.
        /// </summary>
        public virtual bool GetBool(string strSection, string strKey, bool bDefault)
        {
            return _iniFile.GetBool(strSection, strKey, bDefault);
        }

        /// <summary>
        /// Every bool property setter and SetG7JobSubstrateCompEnabled route through this method;
        /// it writes to the press tool file only.
        /// </summary>
        public virtual void SetBool(string strSection, string strKey, bool bValue)
        {
            _iniFile.SetBool(strSection, strKey, bValue);
        }

        private int GetInt(string strSection, string strKey, int iDefault)
        {
            return _iniFile.GetInt(strSection, strKey, iDefault);
        }

        private void SetInt(string strSection, string strKey, int iValue)
        {
            // Integers are written through SetValue and not through a typed int setter; enum
            // settings are first cast to int by their callers before they reach this method.
            _iniFile.SetValue(strSection, strKey, iValue);
        }

        private double GetDouble(string strSection, string strKey, double dDefault)
        {
            return _iniFile.GetDouble(strSection, strKey, dDefault);
        }

        /// <summary>
        /// TEnum must be an enum type, because Enum.IsDefined throws ArgumentException for any
        /// other struct. The default is converted to its integer form, so a missing key reads back
        /// as that integer and maps straight back to eDefault.
        /// </summary>
        private TEnum GetEnum<TEnum>(string strSection, string strKey, TEnum eDefault) where TEnum : struct
        {
            int iValue = GetInt(strSection, strKey, Convert.ToInt32(eDefault));
            // A stored number that matches no enum member yields eDefault instead of an undefined
            // enum value. For example, a stored 99 for an enum without a member 99 returns the
            // default; combined flag values also fall back, since IsDefined only accepts declared
            // members.
            return Enum.IsDefined(typeof(TEnum), iValue) ? (TEnum)Enum.ToObject(typeof(TEnum), iValue) : eDefault;
        }
        #endregion

        #region Sheets and alignment ---------------------------------------------------
        /// <summary>
        /// Falls back to 500 (Defaults.MAX_SHEETS_PER_SIDE) when the file gives no value.
        /// </summary>
        public virtual int GetMaximumSheetsAllowedInJobPerSide()
        {
            return GetInt(Sections.SHEETS, Keys.MAX_SHEETS_PER_SIDE, Defaults.MAX_SHEETS_PER_SIDE);
        }

        /// <summary>
        /// The override is off unless the file turns it on, while the centred setting below
        /// defaults to on.
        /// </summary>
        public virtual bool IsSheetAlignmentOverrideEnabled()
        {
            return GetBool(Sections.SHEETS, Keys.ALIGNMENT_OVERRIDE, false);
        }

        public virtual bool IsSheetAlignmentCentered()
        {
            return GetBool(Sections.SHEETS, Keys.ALIGNMENT_CENTERED, true);
        }

        /// <summary>
        /// Both zone offsets default to 0 and are returned as stored, with no range check.
        /// </summary>
        public virtual int GetSheetAlignmentZoneOffset()
        {
            return GetInt(Sections.SHEETS, Keys.ALIGNMENT_ZONE_OFFSET, 0);
        }

        public virtual int GetSheetAlignmentPartialZoneOffset()
        {
            return GetInt(Sections.SHEETS, Keys.ALIGNMENT_PARTIAL_ZONE_OFFSET, 0);
        }

        /// <summary>
        /// Colour bar alignment is verified in both production and make ready modes unless the file
        /// turns it off.
        /// </summary>
        public virtual bool GetVerifyColorbarAlignmetInProductionMode()
        {
            return GetBool(Sections.SHEETS, Keys.VERIFY_ALIGNMENT_PRODUCTION, true);
        }

        public virtual bool GetVerifyColorbarAlignmetInMakeReadyMode()
        {
            return GetBool(Sections.SHEETS, Keys.VERIFY_ALIGNMENT_MAKEREADY, true);
        }

        /// <summary>
        /// Whether the zones of the back side of a perfecting job are read in reverse order; defaults to the
        /// setting of the system (see SheetFlipDeterminer.FlipZonesOnPerfectingDefaultSetting).
        /// </summary>
        public virtual bool GetFlipZonesOnPerfecting(bool bDefault)
        {
            // The caller's bDefault is passed straight through, so the file value is returned
            // whenever the underlying read finds one, and the caller's default otherwise.
            return GetBool(Sections.SHEETS, Keys.FLIP_ZONES_ON_PERFECTING, bDefault);
        }

        /// <summary>
        /// This property and the next one sit in the ui section, not the sheets section; each
        /// setter writes the key on every assignment.
        /// </summary>
        public virtual bool DisableDeleteSheetButton
        {
            get { return GetBool(Sections.UI, Keys.DISABLE_DELETE_SHEET_BUTTON, false); }
            set { SetBool(Sections.UI, Keys.DISABLE_DELETE_SHEET_BUTTON, value); }
        }

        public virtual bool DisableDeleteBarcodedSheets
        {
            get { return GetBool(Sections.UI, Keys.DISABLE_DELETE_BARCODED_SHEETS, false); }
            set { SetBool(Sections.UI, Keys.DISABLE_DELETE_BARCODED_SHEETS, value); }
        }
        #endregion

        #region Job loading ------------------------------------------------------------
        /// <summary>
        /// Both job loading warnings are shown unless the file turns them off.
        /// </summary>
        public virtual bool ShowJobLoadingXRGAWarnings
        {
            get { return GetBool(Sections.UI, Keys.SHOW_XRGA_WARNINGS, true); }
            set { SetBool(Sections.UI, Keys.SHOW_XRGA_WARNINGS, value); }
        }

        public virtual bool ShowJobLoadingMeasurementConditionWarnings
        {
            get { return GetBool(Sections.UI, Keys.SHOW_MEASUREMENT_CONDITION_WARNINGS, true); }
            set { SetBool(Sections.UI, Keys.SHOW_MEASUREMENT_CONDITION_WARNINGS, value); }
        }

        /// <summary>
        /// This getter and SetG7JobSubstrateCompEnabled share one key, so a value set here is the
        /// value read back; it reads false when the key is absent.
        /// </summary>
        public virtual bool IsG7JobSubstrateCompEnabled()
        {
            return GetBool(Sections.JOB, Keys.G7_SUBSTRATE_COMP, false);
        }

        public virtual void SetG7JobSubstrateCompEnabled(bool value)
        {
            SetBool(Sections.JOB, Keys.G7_SUBSTRATE_COMP, value);
        }

        public virtual bool GetAlwaysUseJobPaperForCalculations()
        {
            return GetBool(Sections.JOB, Keys.ALWAYS_USE_JOB_PAPER, false);
        }

        /// <summary>
        /// Defaults to true, unlike the other job section switches, which default to false.
        /// </summary>
        public virtual bool IsUsingMinusPaperForDensity()
        {
            return GetBool(Sections.JOB, Keys.MINUS_PAPER, true);
        }

        /// <summary>
        /// Falls back to 1.0 (Defaults.DOT_GAIN_COMPENSATION_FACTOR).
        /// </summary>
        public virtual double GetCompensationFactorForDotGain()
        {
            return GetDouble(Sections.JOB, Keys.DOT_GAIN_COMPENSATION_FACTOR, Defaults.DOT_GAIN_COMPENSATION_FACTOR);
        }
        #endregion

        #region Delta E ----------------------------------------------------------------
        /// <summary>
        /// Falls back to CIE_2000 both when the key is missing and when it holds a number that is
        /// not an EDeltaECalculation member.
        /// </summary>
        public virtual EDeltaECalculation GetDeltaECalculation()
        {
            return GetEnum(Sections.DELTAE, Keys.DELTAE_CALCULATION, EDeltaECalculation.CIE_2000);
        }

        /// <summary>
        /// CMC weights fall back to the Defaults constants, 2.0 for l and 1.0 for c; the CIE94 and
        /// CIE2000 weights below fall back to an inline 1 instead.
        /// </summary>
        public virtual double GetKLValueForDeltaECMC()
        {
            return GetDouble(Sections.DELTAE, Keys.CMC_L, Defaults.CMC_L);
        }

        public virtual double GetKCValueForDeltaECMC()
        {
            return GetDouble(Sections.DELTAE, Keys.CMC_C, Defaults.CMC_C);
        }

        public virtual double GetKLValueForDeltaECIE94()
        {
            return GetDouble(Sections.DELTAE, Keys.CIE94_KL, 1d);
        }

        public virtual double GetKCValueForDeltaECIE94()
        {
            return GetDouble(Sections.DELTAE, Keys.CIE94_KC, 1d);
        }

        public virtual double GetKLValueForDeltaECIE2000()
        {
            return GetDouble(Sections.DELTAE, Keys.CIE2000_KL, 1d);
        }

        public virtual double GetKCValueForDeltaECIE2000()
        {
            return GetDouble(Sections.DELTAE, Keys.CIE2000_KC, 1d);
        }

        public virtual double GetKHValueForDeltaECIE2000()
        {
            return GetDouble(Sections.DELTAE, Keys.CIE2000_KH, 1d);
        }
        #endregion

        #region Calibration ------------------------------------------------------------
        /// <summary>
        /// Minutes between two reminders to calibrate the instrument
        /// </summary>
        public virtual int GetCalIntervalMinutes()
        {
            // Falls back to 240 minutes; the value is not range-checked, so 0 or a negative number
            // from the file is returned as is.
            return GetInt(Sections.CALIBRATION, Keys.CAL_INTERVAL_MINUTES, Defaults.CAL_INTERVAL_MINUTES);
        }

        /// <summary>
        /// Minutes a calibration reminder is postponed when the user snoozes it
        /// </summary>
        public virtual int GetCalSnooze()
        {
            // Falls back to 15 minutes (Defaults.CAL_SNOOZE_MINUTES).
            return GetInt(Sections.CALIBRATION, Keys.CAL_SNOOZE_MINUTES, Defaults.CAL_SNOOZE_MINUTES);
        }
        #endregion

        #region Graphs -----------------------------------------------------------------
        /// <summary>
        /// Whether the graph of an attribute is shown for a patch type: key show_attribute_ATTRIBUTE_PATCHTYPE
        /// of the ui section (e.g. show_attribute_dot_gain_tint), shown unless set to false
        /// </summary>
        public virtual bool ShowGraphFor(EAttributeType attributeType, ColorBar.EPatchType patchType)
        {
            // Only the attribute and patch types named in the two switches below can have a
            // setting; every other type maps to null.
            string strAttribute = GetAttributeKeyName(attributeType);
            string strPatch = GetPatchKeyName(patchType);
            // When either name is unmapped, no key exists for the pair, so the graph is shown
            // without reading the file.
            if (strAttribute == null || strPatch == null)
            {
                return true;
            }
            // For example, ATTRIBUTE_TRAPPING with OVERPRINT reads the key
            // show_attribute_trapping_overprint in the ui section, and it defaults to shown.
            return GetBool(Sections.UI, "show_attribute_" + strAttribute + "_" + strPatch, true);
        }

        /// <summary>
        /// These names are part of the stored key strings, so changing one stops existing files
        /// from matching that attribute.
        /// </summary>
        private static string GetAttributeKeyName(EAttributeType attributeType)
        {
            switch (attributeType)
            {
                case EAttributeType.ATTRIBUTE_DENSITY: return "density";
                case EAttributeType.ATTRIBUTE_DOT_GAIN: return "dot_gain";
                case EAttributeType.ATTRIBUTE_TRAPPING: return "trapping";
                case EAttributeType.ATTRIBUTE_PRINT_CONTRAST: return "print_contrast";
                case EAttributeType.ATTRIBUTE_HUE_ERROR: return "hue_error";
                case EAttributeType.ATTRIBUTE_GRAY_BALANCE: return "gray_balance";
                case EAttributeType.ATTRIBUTE_DELTAE_LAB: return "deltae_lab";
                case EAttributeType.ATTRIBUTE_DELTAE_CMC: return "deltae_cmc";
                case EAttributeType.ATTRIBUTE_DELTAE_CIE94: return "deltae_cie94";
                case EAttributeType.ATTRIBUTE_DELTAE_CIE2000: return "deltae_cie2000";
                case EAttributeType.ATTRIBUTE_GRAYNESS: return "grayness";
                case EAttributeType.ATTRIBUTE_BRIGHTNESS: return "brightness";
                case EAttributeType.ATTRIBUTE_CTV: return "ctv";
                default: return null;
            }
        }

        /// <summary>
        /// PAPER has a key name here, while any patch type not listed (such as BREAK or NOT_USED)
        /// returns null, so its graphs are always shown.
        /// </summary>
        private static string GetPatchKeyName(ColorBar.EPatchType patchType)
        {
            switch (patchType)
            {
                case ColorBar.EPatchType.SOLID: return "solid";
                case ColorBar.EPatchType.TINT: return "tint";
                case ColorBar.EPatchType.OVERPRINT: return "overprint";
                case ColorBar.EPatchType.GRAYSOLID: return "graysolid";
                case ColorBar.EPatchType.OVERPRINTTINT: return "overprinttint";
                case ColorBar.EPatchType.PAPER: return "paper";
                case ColorBar.EPatchType.GRAYTINT: return "graytint";
                default: return null;
            }
        }
        #endregion

        #region External applications and printers ------------------------------------
        /// <summary>
        /// Up to two external applications are configured; this property and the other unsuffixed
        /// properties describe the first one.
        /// </summary>
        public virtual bool IsLaunchExternalApplicationEnabled
        {
            get { return GetBool(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_ENABLED, false); }
            set { SetBool(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_ENABLED, value); }
        }

        /// <summary>
        /// The second application uses the same keys with a "2" appended, for example
        /// launch_enabled2, in the same section.
        /// </summary>
        public virtual bool IsLaunchExternalApplicationEnabled2
        {
            get { return GetBool(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_ENABLED + "2", false); }
            set { SetBool(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_ENABLED + "2", value); }
        }

        public virtual string LaunchExternalApplicationFilePath
        {
            // String settings call the file directly because there is no private string helper; a
            // missing key reads as an empty string.
            get { return _iniFile.GetString(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_FILE_PATH, string.Empty); }
            // The value is written as given; no check is made here that the path exists.
            set { _iniFile.SetValue(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_FILE_PATH, value); }
        }

        public virtual string LaunchExternalApplicationFilePath2
        {
            get { return _iniFile.GetString(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_FILE_PATH + "2", string.Empty); }
            set { _iniFile.SetValue(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_FILE_PATH + "2", value); }
        }

        public virtual string LaunchExternalApplicationLabel
        {
            get { return _iniFile.GetString(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_LABEL, string.Empty); }
            set { _iniFile.SetValue(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_LABEL, value); }
        }

        public virtual string LaunchExternalApplicationLabel2
        {
            get { return _iniFile.GetString(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_LABEL + "2", string.Empty); }
            set { _iniFile.SetValue(Sections.EXTERNAL_APPLICATION, Keys.LAUNCH_LABEL + "2", value); }
        }

        /// <summary>
        /// The regular printer and the label printer each have their own enable switch, and both
        /// default to off.
        /// </summary>
        public virtual bool IsPrinterEnabled
        {
            get { return GetBool(Sections.PRINTER, Keys.PRINTER_ENABLED, false); }
            set { SetBool(Sections.PRINTER, Keys.PRINTER_ENABLED, value); }
        }

        public virtual bool IsLabelPrinterEnabled
        {
            get { return GetBool(Sections.PRINTER, Keys.LABEL_PRINTER_ENABLED, false); }
            set { SetBool(Sections.PRINTER, Keys.LABEL_PRINTER_ENABLED, value); }
        }

        /// <summary>
        /// A missing name reads as an empty string, not null.
        /// </summary>
        public virtual string PrinterName
        {
            get { return _iniFile.GetString(Sections.PRINTER, Keys.PRINTER_NAME, string.Empty); }
            set { _iniFile.SetValue(Sections.PRINTER, Keys.PRINTER_NAME, value); }
        }

        public virtual string LabelPrinterName
        {
            get { return _iniFile.GetString(Sections.PRINTER, Keys.LABEL_PRINTER_NAME, string.Empty); }
            set { _iniFile.SetValue(Sections.PRINTER, Keys.LABEL_PRINTER_NAME, value); }
        }
        #endregion

        #region IMeasurementOptions ----------------------------------------------------
        /// <summary>
        /// isBelrero selects both the key and the fallback: true reads
        /// belrero_vacuum_warmup_sleep_ms with a fallback of 1500, and false reads
        /// vacuum_warmup_sleep_ms with a fallback of 500.
        /// </summary>
        public virtual int GetVacuumWarmupSleepMS(bool isBelrero)
        {
            return isBelrero
                ? GetInt(Sections.MEASUREMENT, Keys.BELRERO_VACUUM_WARMUP_SLEEP_MS, Defaults.BELRERO_VACUUM_WARMUP_SLEEP_MS)
                : GetInt(Sections.MEASUREMENT, Keys.VACUUM_WARMUP_SLEEP_MS, Defaults.VACUUM_WARMUP_SLEEP_MS);
        }

        /// <summary>
        /// Falls back to ECalSpaceType_None for a missing key or a number that is not an
        /// ECalSpaceType member.
        /// </summary>
        public virtual ECalSpaceType GetCalSpaceTypeSystemSetting()
        {
            return GetEnum(Sections.MEASUREMENT, Keys.CALSPACE_TYPE, ECalSpaceType.ECalSpaceType_None);
        }

        /// <summary>
        /// Stored as the enum's integer value, which is the form GetCalSpaceTypeSystemSetting reads
        /// back.
        /// </summary>
        public virtual void SetCalSpaceTypeSystemSetting(ECalSpaceType calSpaceType)
        {
            SetInt(Sections.MEASUREMENT, Keys.CALSPACE_TYPE, (int)calSpaceType);
        }

        /// <summary>
        /// The colorimetric and densitometric conditions are separate keys, and each falls back to
        /// M0 on its own.
        /// </summary>
        public virtual DeviceMeasurementCondition GetSystemColorimetricMeasurementCondition()
        {
            return GetEnum(Sections.MEASUREMENT, Keys.COLORIMETRIC_CONDITION, DeviceMeasurementCondition.M0);
        }

        public virtual DeviceMeasurementCondition GetSystemDensitometricMeasurementCondition()
        {
            return GetEnum(Sections.MEASUREMENT, Keys.DENSITOMETRIC_CONDITION, DeviceMeasurementCondition.M0);
        }

        /// <summary>
        /// The integer is written unchecked; an undefined value can be stored, and it then reads
        /// back as M0.
        /// </summary>
        public virtual void SetSystemColorimetricMeasurementCondition(DeviceMeasurementCondition value)
        {
            SetInt(Sections.MEASUREMENT, Keys.COLORIMETRIC_CONDITION, (int)value);
        }

        public virtual void SetSystemDensitometricMeasurementCondition(DeviceMeasurementCondition value)
        {
            SetInt(Sections.MEASUREMENT, Keys.DENSITOMETRIC_CONDITION, (int)value);
        }

        /// <summary>
        /// Writes the text "1" or "0" to the instrument file rather than going through SetBool,
        /// which would write to the press tool file.
        /// </summary>
        public virtual void SetNetProfilerEnabled(bool isEnabled)
        {
            _instrumentIniFile.SetValue(Sections.INSTRUMENT, Keys.NETPROFILER_ENABLED, isEnabled ? "1" : "0");
        }

        public virtual bool IsNetProfilerEnabled()
        {
            // Reads from the instrument file through IsTrueNoWrite, returning false when no value
            // applies.
            return _instrumentIniFile.IsTrueNoWrite(Sections.INSTRUMENT, Keys.NETPROFILER_ENABLED, false);
        }

        /// <summary>
        /// Both scan flags in the measurement section default to false.
        /// </summary>
        public virtual bool ForceRecognitionScan
        {
            get { return GetBool(Sections.MEASUREMENT, Keys.FORCE_RECOGNITION_SCAN, false); }
            set { SetBool(Sections.MEASUREMENT, Keys.FORCE_RECOGNITION_SCAN, value); }
        }

        public virtual bool BarcodeRequired
        {
            get { return GetBool(Sections.MEASUREMENT, Keys.BARCODE_REQUIRED, false); }
            set { SetBool(Sections.MEASUREMENT, Keys.BARCODE_REQUIRED, value); }
        }

        public virtual void SetScanningDeviceType(EScanningDeviceType scanningDeviceType)
        {
            SetInt(Sections.MEASUREMENT, Keys.SCANNING_DEVICE_TYPE, (int)scanningDeviceType);
        }

        /// <summary>
        /// Falls back to AutoScan for a missing or undefined value; SetScanningDeviceType stores
        /// the integer that this getter reads.
        /// </summary>
        public virtual EScanningDeviceType GetScanningDeviceType()
        {
            return GetEnum(Sections.MEASUREMENT, Keys.SCANNING_DEVICE_TYPE, EScanningDeviceType.AutoScan);
        }
        #endregion

        #region Defaults ---------------------------------------------------------------
        /// <summary>
        /// These are public fallbacks used by the getters above; defaults written inline in a
        /// getter (0, true, false, 1d) do not appear here.
        /// </summary>
        public static class Defaults
        {
            public const int MAX_SHEETS_PER_SIDE = 500;
            public const double DOT_GAIN_COMPENSATION_FACTOR = 1.0;   // Murray-Davies
            public const double CMC_L = 2.0;                          // CMC(l:c) 2:1 acceptability
            public const double CMC_C = 1.0;
            public const int CAL_INTERVAL_MINUTES = 240;
            public const int CAL_SNOOZE_MINUTES = 15;
            /// <summary>
            /// Both warm-up values are in milliseconds, as their names state;
            /// GetVacuumWarmupSleepMS chooses between them.
            /// </summary>
            public const int VACUUM_WARMUP_SLEEP_MS = 500;
            public const int BELRERO_VACUUM_WARMUP_SLEEP_MS = 1500;
        }
        #endregion

        #region Keys -------------------------------------------------------------------
        /// <summary>
        /// Each constant is the literal key text in the INI file, so renaming a value makes
        /// existing files read as defaults.
        /// </summary>
        private static class Keys
        {
            public const string MAX_SHEETS_PER_SIDE = "max_sheets_per_side";
            public const string ALIGNMENT_OVERRIDE = "sheet_alignment_override";
            public const string ALIGNMENT_CENTERED = "sheet_alignment_centered";
            public const string ALIGNMENT_ZONE_OFFSET = "sheet_alignment_zone_offset";
            public const string ALIGNMENT_PARTIAL_ZONE_OFFSET = "sheet_alignment_partial_zone_offset";
            public const string VERIFY_ALIGNMENT_PRODUCTION = "verify_colorbar_alignment_production";
            public const string VERIFY_ALIGNMENT_MAKEREADY = "verify_colorbar_alignment_makeready";
            public const string FLIP_ZONES_ON_PERFECTING = "flip_zones_on_perfecting";
            public const string DISABLE_DELETE_SHEET_BUTTON = "disable_delete_sheet_button";
            public const string DISABLE_DELETE_BARCODED_SHEETS = "disable_delete_barcoded_sheets";
            public const string SHOW_XRGA_WARNINGS = "show_job_loading_xrga_warnings";
            public const string SHOW_MEASUREMENT_CONDITION_WARNINGS = "show_job_loading_measurement_condition_warnings";
            public const string G7_SUBSTRATE_COMP = "g7_job_substrate_compensation";
            public const string ALWAYS_USE_JOB_PAPER = "always_use_job_paper_for_calculations";
            public const string MINUS_PAPER = "minus_paper_density";
            public const string DOT_GAIN_COMPENSATION_FACTOR = "dot_gain_compensation_factor";
            public const string DELTAE_CALCULATION = "deltae_calculation";
            public const string CMC_L = "cmc_l";
            public const string CMC_C = "cmc_c";
            public const string CIE94_KL = "cie94_kl";
            public const string CIE94_KC = "cie94_kc";
            public const string CIE2000_KL = "cie2000_kl";
            public const string CIE2000_KC = "cie2000_kc";
            public const string CIE2000_KH = "cie2000_kh";
            public const string CAL_INTERVAL_MINUTES = "cal_interval_minutes";
            public const string CAL_SNOOZE_MINUTES = "cal_snooze_minutes";
            /// <summary>
            /// The three launch keys also serve the second application, with "2" appended to each
            /// by its property.
            /// </summary>
            public const string LAUNCH_ENABLED = "launch_enabled";
            public const string LAUNCH_FILE_PATH = "launch_file_path";
            public const string LAUNCH_LABEL = "launch_label";
            public const string PRINTER_ENABLED = "printer_enabled";
            public const string LABEL_PRINTER_ENABLED = "label_printer_enabled";
            public const string PRINTER_NAME = "printer_name";
            public const string LABEL_PRINTER_NAME = "label_printer_name";
            public const string VACUUM_WARMUP_SLEEP_MS = "vacuum_warmup_sleep_ms";
            public const string BELRERO_VACUUM_WARMUP_SLEEP_MS = "belrero_vacuum_warmup_sleep_ms";
            public const string CALSPACE_TYPE = "calspace_type";
            public const string COLORIMETRIC_CONDITION = "colorimetric_measurement_condition";
            public const string DENSITOMETRIC_CONDITION = "densitometric_measurement_condition";
            public const string FORCE_RECOGNITION_SCAN = "force_recognition_scan";
            public const string BARCODE_REQUIRED = "barcode_required";
            public const string SCANNING_DEVICE_TYPE = "scanning_device_type";
            public const string NETPROFILER_ENABLED = "NetProfilerEnabled";      // as InstrumentOptions writes it
        }
        #endregion

        #region Sections ---------------------------------------------------------------
        /// <summary>
        /// Section names as they appear in the files; INSTRUMENT is used only with the instrument
        /// file, and every other section only with the press tool file.
        /// </summary>
        private static class Sections
        {
            public const string UI = "ui";
            public const string SHEETS = "sheets";
            public const string JOB = "job";
            public const string DELTAE = "deltae";
            public const string CALIBRATION = "calibration";
            public const string EXTERNAL_APPLICATION = "externalapplication";
            public const string PRINTER = "printer";
            public const string MEASUREMENT = "measurement";
            public const string INSTRUMENT = "instrument";                       // section of ATSIIInst.ini
        }
        #endregion
    }
}
