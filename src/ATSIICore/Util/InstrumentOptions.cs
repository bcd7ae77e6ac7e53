/*
 * Exposes the settings in one INI file, ATSIIInst.ini, through several option interfaces,
 * converting between typed values (enums, bools, ints, uints, doubles) and the file's string
 * entries. Most entries live in three named sections, and the color tolerances and exact-pattern
 * limits use two section names written inline. Each getter reads through the shared file object
 * and passes a fallback, taken from the nested Defaults class or an inline literal. Several
 * getters also catch parse failures and return a fixed value. When ATSIIAppsHelper reports test
 * mode, the instrument name and port come from a test port, and some setters return without
 * writing. The class caches no values, so every call goes back to the file object.
 */
using System;
using System.Globalization;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.IniFile;

namespace ATSIICore.Util
{
    /// <summary>
    /// One instance implements eight interfaces, so it can be handed to consumers of any of them,
    /// and all of them read and write the same file.
    /// </summary>
    public class InstrumentOptions : IInstrumentOptions,
                                     IProfileLogFileOutput,
                                     IScanFileOutput,
                                     ICBRLogFileOutput,
                                     IScanFilePrefixOutput,
                                     ITableTopValues,
                                     IInstrumentCalSpaceOptions,
                                     IRecognitionColorTolerances
    {
        /// <summary>
        /// Numbers are parsed with a fixed en-US culture so that a stored value such as "152.4"
        /// reads the same on machines whose own culture uses a comma as the decimal separator.
        /// </summary>
        private static readonly CultureInfo ParseCulture = new CultureInfo("en-US");

        #region Constructor ------------------------------------------------------------
        public InstrumentOptions(INIFileFactory iniFileFactory)

        {
            // The base name must be assigned before the file is created on the next line, because
            // the file name "ATSIIInst.ini" is built from it.
            m_strAtsiiInst = "ATSIIInst";

            m_iniFile = iniFileFactory.CreateINIFile(m_strAtsiiInst + ".ini");
        }

        /// <summary>
        /// Constructor for mocking in tests
        /// </summary>
        protected InstrumentOptions()
        {
            // no init
        }
        #endregion

        #region IInstrumentOptions implementation --------------------------------------

        /// <summary>
        /// Returns the instrument options' ini file name ie ATSIIInst
        /// </summary>
        public virtual string GetAtsiiInst()
        {
            // Returns the base name without the ".ini" extension. It is null on an instance made
            // by the protected constructor.
            return m_strAtsiiInst;
        }

        public virtual string GetForceAlignment()
        {
            // Returns the stored text unconverted. When the key is missing, the integer default 3
            // is offered as the string "3".
            return m_iniFile.GetString(Sections.INSTRUMENT,
                                              Keys.FORCEALIGNMENT,
                                              Defaults.FORCEALIGNMENT.ToString());
        }

        /// <summary>
        /// Typed form of the same ForceAlignment key: the stored integer is cast straight to
        /// ColorBar.EAlignment.
        /// </summary>
        public virtual ColorBar.EAlignment GetForceAlignmentSetting()
        {
            try
            {
                // An int-to-enum cast in C# does not check range, so a stored number with no
                // matching EAlignment member still comes back as that number.
                return (ColorBar.EAlignment)m_iniFile.GetInt(Sections.INSTRUMENT, Keys.FORCEALIGNMENT, Defaults.FORCEALIGNMENT);
            }
            catch (Exception)
            {
                // Any exception raised while reading or converting the key yields AutoAlignment
                // rather than the Defaults value 3.
                return ColorBar.EAlignment.AutoAlignment;
            }
        }

        public virtual void SetForceAlignment(string alignmentCode)
        {
            // The code is written as given, with no validation; GetForceAlignmentSetting later
            // reads it back as an integer.
            m_iniFile.SetValue(Sections.INSTRUMENT,
                                   Keys.FORCEALIGNMENT,
                                   alignmentCode);
        }

        public virtual void SetIsCapricornMode(bool bCapricornMode)
        {
            // The flag is stored as "1" or "0" text.
            m_iniFile.SetValue(Sections.INSTRUMENT, Keys.CAPRICORNMODE, bCapricornMode ? "1" : "0");
        }

        public virtual bool GetIsCapricornMode()
        {
            return m_iniFile.IsTrue(Sections.INSTRUMENT, Keys.CAPRICORNMODE, Defaults.CAPRICORN_MODE);
        }

        public virtual void SetInstrumentName(string strInstrumentName)
        {
            // In test mode the call returns without writing, so a test run never changes the
            // stored instrument name.
            if (ATSIIAppsHelper.IsTestMode())
            {
                return;
            }
            m_iniFile.SetValue(Sections.INSTRUMENT,
                                    Keys.INSTRUMENTNAME,
                                    strInstrumentName);
        }

        public virtual string GetInstrumentName()
        {
            if (ATSIIAppsHelper.IsTestMode())
            {
                // The value assigned here is always overwritten, because int.TryParse sets its out
                // argument to 0 when parsing fails.
                int iTestPort = Defaults.PORT;
                int.TryParse(ATSIIAppsHelper.GetTestModePort(), out iTestPort);
                // Only a test port above the default 4900 switches to "localhost". For example,
                // "4901" returns "localhost", while "4900" or an unparsable string (parsed as 0)
                // falls through to the stored name.
                if (iTestPort > Defaults.PORT) // test port
                    return "localhost"; 
            }
            return m_iniFile.GetString(Sections.INSTRUMENT,
                                              Keys.INSTRUMENTNAME,
                                              Defaults.INSTRUMENTNAME);            
        }
        
        public virtual void SetInstrumentPort( int iPort )
        {
            m_iniFile.SetValue(Sections.INSTRUMENT,
                                    Keys.PORT,
                                    iPort.ToString());
        }

        public virtual string GetInstrumentPort()
        {
            if (ATSIIAppsHelper.IsTestMode())
            {
                // In test mode the test port string is returned as is, without parsing and without
                // reading the file.
                return ATSIIAppsHelper.GetTestModePort();
            }
            return m_iniFile.GetString(Sections.INSTRUMENT,
                                              Keys.PORT,
                                              Defaults.PORT.ToString());
        }

        public virtual bool ShouldCreateBinFiles ()
        {
            return m_iniFile.IsTrue (Sections.INSTRUMENT,
                                     Keys.CREATEBINFILES,
                                     Defaults.CREATEBINFILES);
        }

        public virtual void SetScanFileOutputSpec(string strScanFileOutputSpec)
        {
            m_iniFile.SetValue(Sections.INSTRUMENT,
                                          Keys.SCANFILEOUTPUTSPEC,
                                          strScanFileOutputSpec);
        }

        public virtual void RemoveScanFileOutputSpec()
        {
            // Unlike SetScanFileOutputSpec, the removal is skipped in test mode. Removal stores an
            // empty string instead of deleting the key.
            if (ATSIIAppsHelper.IsTestMode())
            {
                return;
            }
            m_iniFile.SetValue(Sections.INSTRUMENT,
                                          Keys.SCANFILEOUTPUTSPEC,
                                          string.Empty);
        }

        public void SetScanFilePrefixOutputSpec(string strScanFilePrefixOutputSpec)
        {
            m_iniFile.SetValue(Sections.INSTRUMENT,
                               Keys.SCANFILEPREFIXOUTPUTSPEC,
                               strScanFilePrefixOutputSpec);
        }
        
        /// <summary>
        /// Define whether a scan file with debugging information will be created
        /// </summary>
        public virtual bool ShouldCreateScanFile ()
        {
            // The fallback here is the literal false rather than a Defaults entry. The method
            // reads through IsTrueNoWrite, while the other flags use IsTrue.
            return m_iniFile.IsTrueNoWrite (Sections.INSTRUMENT,
                                    Keys.CREATESCANFILE,
                                    false);
        }

        public virtual bool IsNetProfilerAvailable()
        {
            return m_iniFile.IsTrue(Sections.INSTRUMENT,
                                            Keys.NETPROFILER_AVAILABLE,
                                            Defaults.NETPROFILER_AVAILABLE);
        }

        public virtual bool IsNetProfilerEnabled()
        {
            return m_iniFile.IsTrue(Sections.INSTRUMENT,
                                            Keys.NETPROFILER_ENABLED,
                                            Defaults.NETPROFILER_ENABLED);
        }

        public void SetNetProfilerEnabled(bool enable)
        {
            // The flag is passed as the integer 1 or 0, through the int overload of SetValue.
            int value = (enable == true) ? 1 : 0;
            m_iniFile.SetValue(Sections.INSTRUMENT,
                                                Keys.NETPROFILER_ENABLED,
                                                value);
        }

        public virtual bool GetIsDensityOnlyMode()
        {
            return m_iniFile.IsTrue (Sections.INSTRUMENT,
                                     Keys.DENSITYONLYMODE,
                                     Defaults.DENSITYONLYMODE);
        }

        public virtual uint GetCapricornPort()
        {
            // The literal "port" is the same key that SetCapricornPort writes through Keys.PORT,
            // read from the Capricorn section.
            string sPort = m_iniFile.GetIniValue (Sections.INSTRUMENT_CAPRICORN,
                                                 "port",
                                                 Defaults.CAPRICORN_PORT.ToString());

            try
            {
                // Convert.ToUInt32 throws on text that is not a number and on values outside the
                // uint range. For example, "-1" or "abc" both end in the catch below.
                return Convert.ToUInt32 (sPort);
            }
            catch
            {
                // Any conversion failure yields the default port 23.
                return Defaults.CAPRICORN_PORT;
            }

        }

        public virtual double GetHueTolerance()
        {
            // The tolerance getters read the "ColorTolerances" section, which has no entry in
            // Sections, and each passes its own inline default: 30 for hue, 20 for achroma, 30 for
            // L, and 15, 10 and 12 for the stock L, C and H tolerances.
            return m_iniFile.GetDouble("ColorTolerances", "HueTol", 30d);
        }

        public virtual double GetAChromaTolerance()
        {
            return m_iniFile.GetDouble("ColorTolerances", "AchromaTol", 20d);
        }

        public virtual double GetLTolerance()
        {
            return m_iniFile.GetDouble("ColorTolerances", "LTol", 30d);
        }

        public virtual double GetStockLTolerance()
        {
            return m_iniFile.GetDouble("ColorTolerances", "StockLTol", 15d);
        }

        public virtual double GetStockCTolerance()
        {
            return m_iniFile.GetDouble("ColorTolerances", "StockCTol", 10d);
        }

        public virtual double GetStockHTolerance()
        {
            return m_iniFile.GetDouble("ColorTolerances", "StockHTol", 12d);
        }

        public virtual int GetMaxAllowedCenterPatchShift()
        {
            // The exact-pattern limits share the "eXactPatternRecognition" section: a center patch
            // shift of 2, an end-of-scan dE of 3.5 and a dud-detection dE of 50 when their keys
            // are absent.
            return m_iniFile.GetInt("eXactPatternRecognition", "AllowedCenterPatchShift", 2);
        }

        public virtual double GetMaxEndOfExactScanDeltaE()
        {
            return m_iniFile.GetDouble("eXactPatternRecognition", "EndOfScanMaxdE", 3.5);
        }

        public virtual double GetExactDudDetectionMaxDeltaE()
        {
            return m_iniFile.GetDouble("eXactPatternRecognition", "DudDetectionMaxdE", 50d);
        }

        public virtual bool GetIsHandheldEnabled()
        {
            return m_iniFile.IsTrue (Sections.HANDHELDDEVICE,
                                     Keys.HANDHELDENABLED,
                                     Defaults.HANDHELDENABLED);
        }

        public virtual string GetHandheldPort (EHandheldType handheldType)
        {
            // The Aries model always reports "USB" without reading the file; the stored port
            // applies only to the other models.
            if (handheldType == EHandheldType.Aries)
                return "USB";
            return m_iniFile.GetString (Sections.HANDHELDDEVICE,
                                        Keys.HANDHELDPORT,
                                        Defaults.HANDHELDPORT);
        }

        public virtual void SetHandheldPort(EHandheldType handheldType,string port)
        {
            // Writes for Aries are skipped, so the stored port survives for when another model is
            // chosen again.
            if (handheldType != EHandheldType.Aries)
                m_iniFile.SetValue(Sections.HANDHELDDEVICE, Keys.HANDHELDPORT, port);
        }

        public virtual bool GetIsHandheldThroughPCSerial()
        {
            return m_iniFile.IsTrue(Sections.HANDHELDDEVICE,
                                     Keys.HANDHELDISTHROUGHPCSERIAL,
                                     Defaults.HANDHELDISTHROUGHPCSERIAL);
        }

        public virtual void SetIsHandheldThroughPCSerial(bool value)
        {
            // The flag is written with bool.ToString(), that is, as "True" or "False", whereas
            // other flags in this class are written as "1" or "0".
            m_iniFile.SetValue (Sections.HANDHELDDEVICE,
                                Keys.HANDHELDISTHROUGHPCSERIAL,
                                value.ToString());
        }

        public virtual bool GetIsHandheldSpectroEye()
        {
            return m_iniFile.IsTrue (Sections.HANDHELDDEVICE,
                                     Keys.SPECTROEYEENABLED,
                                     Defaults.HANDHELDISTHROUGHPCSERIAL);
        }

        public virtual void SetIsHandheldSpectroEye(bool value)
        {
            m_iniFile.SetValue (Sections.HANDHELDDEVICE,
                                Keys.SPECTROEYEENABLED,
                                value.ToString());
        }

        public EHandheldType GetHandheldModel()
        {
            // Resolution order: a numeric HandheldModel entry wins; otherwise the older
            // IsHandheldSpectroEye key decides.
            var number = m_iniFile.GetIniValue(Sections.HANDHELDDEVICE, Keys.HandheldModel, "");
            int intValue;
            // A value that is present but not an integer, such as "abc", does not stop here; it
            // falls through to the older key.
            if (!string.IsNullOrEmpty(number) && int.TryParse(number, out intValue))
            {
                // The cast does not check range, so any stored integer is returned as an
                // EHandheldType.
                return (EHandheldType)intValue;
            }
            // the initialize file was not used to determine handheld type so use previous setting to get the EHandheldType
            var oldModeString = m_iniFile.GetIniValue(Sections.HANDHELDDEVICE, Keys.SPECTROEYEENABLED, "");
            // With neither key set, the model is Aries. For example, a fresh file with no
            // HandheldModel and no IsHandheldSpectroEye entry gives Aries.
            if (string.IsNullOrEmpty(oldModeString))
            {
                return EHandheldType.Aries;
            }
            // The older key is present at this point, so its truth value picks between the two
            // remaining models. For example, IsHandheldSpectroEye="0" gives Handheld530.
            if (!GetIsHandheldSpectroEye())
            {
                // Not spectro eye and not empty, then is "handheld530"
                return EHandheldType.Handheld530;
            }
            return EHandheldType.SpectroEye;
        }

        public void SetHandheldModel(EHandheldType handheldType)
        {
            var intValue = (int) handheldType;
            // The model is stored as its integer value, so later calls to GetHandheldModel take
            // the first branch and never look at the older key.
            m_iniFile.SetValue(Sections.HANDHELDDEVICE, Keys.HandheldModel, intValue.ToString());
        }

        public bool IsPolarizedSystem()
        {
            // A missing entry means the system is not polarized.
            return m_iniFile.GetBool(Sections.HANDHELDDEVICE, Keys.PolarizedSystem, false);
        }

        public void SetIsPolarizedSystem(bool isPolarizedSystem)
        {
            m_iniFile.SetBool(Sections.HANDHELDDEVICE, Keys.PolarizedSystem, isPolarizedSystem);
        }

        public bool ConnectHandheldThroughUSB()
        {
            // Unlike most flags here, this one falls back to true, so a file without the key
            // reports a USB connection.
            return m_iniFile.GetBool(Sections.HANDHELDDEVICE, Keys.HandheldIsThroughUSB, true);
        }

        public void SetConnectHandheldThroughUSB(bool connectUSB)
        {
            m_iniFile.SetBool(Sections.HANDHELDDEVICE, Keys.HandheldIsThroughUSB, connectUSB);
        }

        public string GetHandheldBluetoothIdentifier()
        {
            // Falls back to an empty identifier when none is stored.
            return m_iniFile.GetString(Sections.HANDHELDDEVICE, Keys.HandheldBluetoothIdentifier,"");
        }

        public void SetHandheldBluetoothIdentifier(string identifier)
        {
            m_iniFile.SetValue(Sections.HANDHELDDEVICE, Keys.HandheldBluetoothIdentifier,identifier);
        }

        public void SetCBRLogFileOutputSpec(string strCBRLogFileOutputSpec)
        {
            // The CBR and profile log setters and removers all return without writing in test
            // mode. The removers clear the entry by storing an empty string.
            if (ATSIIAppsHelper.IsTestMode())
            {
                return;
            }
            m_iniFile.SetValue(Sections.INSTRUMENT,
                                    Keys.CBRLOGFILEOUTPUTSPEC,
                                    strCBRLogFileOutputSpec);
        }

        public void RemoveCBRLogFileOutputSpec()
        {
            if(ATSIIAppsHelper.IsTestMode())
            {
                return;
            }
            m_iniFile.SetValue(Sections.INSTRUMENT,
                                    Keys.CBRLOGFILEOUTPUTSPEC,
                                    string.Empty);
        }

        public void SetProfileLogFileOutputSpec(string strProfileLogFileOutputSpec)
        {
            if (ATSIIAppsHelper.IsTestMode())
            {
                return;
            }
            m_iniFile.SetValue(Sections.INSTRUMENT,
                                    Keys.PROFILEOUTPUTSPEC,
                                    strProfileLogFileOutputSpec);
        }

        public void RemoveProfileLogFileOutputSpec()
        {
            if (ATSIIAppsHelper.IsTestMode())
            {
                return;
            }
            m_iniFile.SetValue(Sections.INSTRUMENT,
                                    Keys.PROFILEOUTPUTSPEC,
                                    string.Empty);
        }

        public virtual string GetCapricornName()
        {
            // Uses the same instrumentname key as GetInstrumentName, but in the Capricorn section,
            // so the two names are stored separately.
            return m_iniFile.GetString(Sections.INSTRUMENT_CAPRICORN,
                                              Keys.INSTRUMENTNAME,
                                              Defaults.CAPRICORN_INSTRUMENT_NAME);
        }

        public virtual void SetCapricornInstrumentName(string name)
        {
            m_iniFile.SetValue(Sections.INSTRUMENT_CAPRICORN,
                                   Keys.INSTRUMENTNAME,
                                   name);
        }

        public virtual void SetCapricornPort(int port)
        {
            m_iniFile.SetValue(Sections.INSTRUMENT_CAPRICORN,
                                   Keys.PORT,
                                   port.ToString());
        }

        public void SetConsoleValues(int nm460, int nm540, int nm620)
        {
            // Each of the three readings is written with its own SetValue call, in the order 460,
            // 540 and 620 nm.
            m_iniFile.SetValue(Sections.INSTRUMENT_CAPRICORN,
                                   Keys.CONSOLE_460_NM,
                                   nm460.ToString());

            m_iniFile.SetValue(Sections.INSTRUMENT_CAPRICORN,
                                   Keys.CONSOLE_540_NM,
                                   nm540.ToString());
            
            m_iniFile.SetValue(Sections.INSTRUMENT_CAPRICORN,
                                   Keys.CONSOLE_620_NM,
                                   nm620.ToString());
        }

        public virtual ECalSpaceType GetCalSpaceStandardType()
        {
            int index;
            // The fallback string "0" parses to 0, so a missing key and an unparsable value both
            // give the enum member with value 0.
            if (int.TryParse(m_iniFile.GetString(Sections.INSTRUMENT_CAPRICORN,
                                                 Keys.CAPRICORN_MEASUREMENT_STANDARD,
                                                 Defaults.CAPRICORN_MEASUREMENT_STANDARD), out index))
            {
                return (ECalSpaceType)index;
            }
            // default(ECalSpaceType) is the value 0, the same result the "0" fallback gives.
            return default(ECalSpaceType);
        }

        public virtual void SetCalSpaceStandardType(ECalSpaceType calSpaceType)
        {
            int spaceIndex = (int)calSpaceType;
            m_iniFile.SetValue (Sections.INSTRUMENT_CAPRICORN,
                                Keys.CAPRICORN_MEASUREMENT_STANDARD,
                                spaceIndex.ToString());
        }

        public virtual ECalSpaceType GetITXCalSpaceStandardType()
        {
            int index;
            // Same logic as the Capricorn standard, but it reads the MeasurementStandard key from
            // the main instrument section.
            if (int.TryParse(m_iniFile.GetString(Sections.INSTRUMENT,
                                                 Keys.ITX_MEASUREMENT_STANDARD,
                                                 Defaults.ITX_MEASUREMENT_STANDARD), out index))
            {
                return (ECalSpaceType)index;
            }
            return default(ECalSpaceType);
        }

        public virtual void SetITXCalSpaceStandardType(ECalSpaceType calSpaceType)
        {
            // In test mode the ITX standard is never written, although GetITXCalSpaceStandardType
            // still reads it.
            if (ATSIIAppsHelper.IsTestMode())
            {
                return;
            }
            int spaceIndex = (int)calSpaceType;
            m_iniFile.SetValue(Sections.INSTRUMENT,
                               Keys.ITX_MEASUREMENT_STANDARD,
                               spaceIndex.ToString());
        }

        public double GetSolidBarScanSpeedMMPerS()
        {
            try
            {
                // The string default is parsed only when the key is absent; the catch handles
                // stored text that does not parse under en-US.
                return double.Parse (m_iniFile.GetIniValue (Sections.INSTRUMENT_CAPRICORN,
                                                            Keys.SCANSPEED,
                                                            Defaults.SCANSPEED_STRING),
                                     ParseCulture);
            }
            catch
            {
                // On a parse failure the numeric twin 152.4 is returned, so SCANSPEED_STRING and
                // SCANSPEED_VALUE must agree.
                return Defaults.SCANSPEED_VALUE;
            }
        }

        public double GetSolidBarSampleRateSamplePerMS()
        {
            try
            {
                // Same pattern as the scan speed: the string fallback "4.0" when the key is
                // absent, and the double 4.0 when parsing fails.
                return double.Parse(m_iniFile.GetIniValue(Sections.INSTRUMENT_CAPRICORN,
                                                          Keys.SAMPLERATE,
                                                          Defaults.SAMPLERATE_STRING),
                                    ParseCulture);
            }
            catch
            {
                return Defaults.SAMPLERATE_VALUE;
            }
        }

        public bool GetFootPedalStartsVaccumOnly()
        {
            // Reads a bool from the instrument section, with false when the key is missing.
            return m_iniFile.GetBool(Sections.INSTRUMENT, Keys.FOOT_PEDAL_STARTS_VACUUM_ONLY, Defaults.FOOT_PEDAL_STARTS_VACUUM_ONLY);
        }

        #endregion

        /// <summary>
        /// Both fields stay null when the protected constructor is used. Any method a test double
        /// calls without overriding, including the non-virtual ones, would then dereference null.
        /// </summary>
        private readonly IFormattedINIFile m_iniFile;
        private readonly string m_strAtsiiInst;

        #region Defaults ---------------------------------------------------------------
        /// <summary>
        /// Public so that other code can see the fallback values. Each getter passes the one it
        /// needs with its read.
        /// </summary>
        public class Defaults
        {
            public const string INSTRUMENTNAME = "172.16.1.100";
            public const int PORT = 4900;
            public const string CREATESCANFILE = "0";               // 0 for false, 1 for true
            public const string SCANFILESPEC = "lastscandata.csv";
            public const bool CREATEBINFILES = false;
            public const bool DENSITYONLYMODE = false;
            /// <summary>
            /// GetForceAlignment uses this as text and GetForceAlignmentSetting uses it as an
            /// integer.
            /// </summary>
            public const int FORCEALIGNMENT = 3;
            public const bool HANDHELDENABLED = true;
            public const string HANDHELDPORT = "COM1";
            public const bool HANDHELDISTHROUGHPCSERIAL = false;
            public const bool SPECTROEYEENABLED = false;
            public const bool CAPRICORN_MODE = false;
            public const int CAPRICORN_PORT = 23;
            public const string CAPRICORN_INSTRUMENT_NAME = "172.16.1.100";
            public const string CAPRICORN_MEASUREMENT_STANDARD = "0";
            /// <summary>
            /// The string and double versions of the scan speed and of the sample rate must hold
            /// equal values, because the getters use one when the key is missing and the other when
            /// parsing fails.
            /// </summary>
            public const string SCANSPEED_STRING = "152.4";
            public const double SCANSPEED_VALUE = 152.4;
            public const string SAMPLERATE_STRING = "4.0";
            public const double SAMPLERATE_VALUE = 4.0;
            public const string ITX_MEASUREMENT_STANDARD = "0";
            public const string NETPROFILER_AVAILABLE = "0";
            public const string NETPROFILER_ENABLED = "0";
            public const bool FOOT_PEDAL_STARTS_VACUUM_ONLY = false;
        }
        #endregion

        #region Keys -------------------------------------------------------------------
        /// <summary>
        /// Key names are matched only within a section, so "port" here serves the instrument,
        /// Capricorn and handheld sections alike.
        /// </summary>
        private static class Keys
        {
            public const string INSTRUMENTNAME = "instrumentname";
            public const string PORT = "port";
            public const string CREATESCANFILE = "CreateDebugScanFile";
            public const string SCANFILEOUTPUTSPEC = "scanfileoutputspec";
            public const string SCANFILEPREFIXOUTPUTSPEC = "scanfileprefixoutputspec";
            public const string CBRLOGFILEOUTPUTSPEC = "CBRLogFileOutputSpec";
            public const string PROFILEOUTPUTSPEC = "profileoutputspec";
            public const string CREATEBINFILES = "createbinfiles";
            public const string DENSITYONLYMODE = "densityonlymode";
            public const string FORCEALIGNMENT = "ForceAlignment";
            public const string SCANSPEED = "scanspeed";
            public const string SAMPLERATE = "samplerate";
            public const string HANDHELDENABLED = "enabled";
            public const string HANDHELDPORT = "port";
            public const string HANDHELDISTHROUGHPCSERIAL = "IsThroughPCSerial";
            public const string SPECTROEYEENABLED = "IsHandheldSpectroEye";
            public const string HandheldModel = "HandheldModel";
            public const string PolarizedSystem = "PolarizedSystem";
            public const string HandheldIsThroughUSB = "HandheldIsThroughUSB";
            public const string HandheldBluetoothIdentifier = "HandheldBluetoothIdentifier";
            public const string CAPRICORNMODE = "CapricornMode";
            public const string CAPRICORN_MEASUREMENT_STANDARD = "CapricornMeasurementStandard";
            public const string CONSOLE_460_NM = "Console460nm";
            public const string CONSOLE_540_NM = "Console540nm";
            public const string CONSOLE_620_NM = "Console620nm";
            public const string ITX_MEASUREMENT_STANDARD = "MeasurementStandard";
            public const string NETPROFILER_AVAILABLE = "NetProfilerAvailable";
            public const string NETPROFILER_ENABLED = "NetProfilerEnabled";
            public const string FOOT_PEDAL_STARTS_VACUUM_ONLY = "FootPedalStartsVacuumOnly";
        }
        #endregion

        #region Sections ---------------------------------------------------------------
        /// <summary>
        /// Each getter and setter pairs one of these sections with a key. The color tolerance and
        /// exact-pattern sections are passed as literals instead.
        /// </summary>
        private static class Sections
        {
            public const string INSTRUMENT = "instrument";
            public const string HANDHELDDEVICE = "handhelddevice";
            public const string INSTRUMENT_CAPRICORN = "capricorninstrument";
        }
        #endregion
    }
}
