/*
 * Static helper holding process-wide state that the apps share: test-mode and auto-job settings,
 * application type with its install info, instrument options, an error flag and the ini file
 * objects that callers register. It builds the SQL Server name from Database.ini, opens the
 * singleton connection and runs the schema updater, connects the handheld, and picks the
 * application mode from license status and configuration. It also loads culture and keyboard
 * settings, runs the password dialog, shows the license about box and turns instrument error codes
 * into localized text. Order matters: SetApplicationType or UpdateApplicationMode before GetAUI,
 * InitDatabase and SetInstrumentOptions before UpdateATSIIConst, and SetTestMode with keyZoneTest
 * true before LogEvent.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using ATSIICore.Targets;
using ATSIICore.Util;
using AlraLio.Localization;

namespace ATSIICore
{
	/// <summary>
	/// Helper to do things common to all the apps
	/// </summary>
	public class ATSIIAppsHelper
	{
        /// <summary>
        /// Set true just before the password dialog is posted to the parent's thread and cleared by
        /// that delegate once ShowDialog returns; the calling thread polls it every 100 ms.
        /// </summary>
        private static bool WaitForAuthenticationDialog;
        /// <summary>
        /// Replaced on every SetApplicationType call; CreateAboutBox fills it only while it is
        /// still null. GetAUI dereferences it, so it throws until one of those has run.
        /// </summary>
        private static AlraLio.ATSIICore.Installer.InstallInfo _installInfo;
        /// <summary>
        /// Path of the key-zone result log, assigned only when SetTestMode runs with keyZoneTest
        /// true; LogEvent writes to it.
        /// </summary>
        private static string logFile;

        private static bool _testMode = false;
        /// <summary>
        /// Default port, kept whenever SetTestMode receives a null or empty port.
        /// </summary>
        private static string _testModePort = "4900";
        /// <summary>
        /// Together with _jobProject and _jobName, all three must be non-empty for IsAutoJob to
        /// report an automatic job.
        /// </summary>
        private static string _jobTemplate = "";                       
        private static string _jobProject = "";
        private static string _jobName = "";
        /// <summary>
        /// Also names the key-zone log file, so it should be a valid file name when key-zone
        /// testing is on.
        /// </summary>
        private static string _vFolder = "";
        /// <summary>
        /// Process-wide flag that only SetError changes; nothing here resets it on its own.
        /// </summary>
        private static bool _error = false;

        /// <summary>
        /// Every member is static; the protected constructor blocks direct construction while still
        /// allowing derived classes.
        /// </summary>
        protected ATSIIAppsHelper()
        {
        }

#region test methods

        /// <summary>
        /// Overwrites every job field on each call, even with null or empty values, but only
        /// replaces the port when a non-empty one is given.
        /// </summary>
        public static void SetTestMode(bool enabled, string port, string jobTemplate, string jobProject, string jobName, string vFolder, bool keyZoneTest)
        {
            _testMode = enabled;
            _jobTemplate = jobTemplate;
            _jobProject = jobProject;
            _jobName = jobName;
            _vFolder = vFolder;

            if (!string.IsNullOrEmpty(port))
            {
                // No parsing or range check is done here; GetTestModePort returns the string
                // exactly as stored.
                _testModePort = port; // Assumption is that it is a valid value
            }

            // With keyZoneTest true the results folder is created, and {vFolder}.txt is created or
            // truncated with a "Start" line; vFolder "V1" gives KeyZoneResults\V1.txt.
            _keyZoneTest = keyZoneTest;
            if (_keyZoneTest)
            {
                Directory.CreateDirectory(@"C:\ProgramData\Vendor\IntelliTrax\KeyZoneResults");
                logFile = string.Format(@"C:\ProgramData\Vendor\IntelliTrax\KeyZoneResults\{0}.txt", _vFolder);
                using (StreamWriter sw = new StreamWriter(logFile))
                {
                    sw.WriteLine("Start");
                }
            }
        }

        /// <summary>
        /// Appends one line, opening and closing the file on each call. If logFile was never set,
        /// the StreamWriter constructor throws ArgumentNullException.
        /// </summary>
        public static void LogEvent(string msg)
        {
            using (StreamWriter sw = new StreamWriter(logFile, true))
            {
                sw.WriteLine(msg);
            }
        }

        public static bool IsTestMode()
        {
            return _testMode;
        }

        public static bool IsKeyZoneTest()
        {
            return _keyZoneTest;
        }

	    public static bool IsError()
        {
            return _error;
        }

        public static void SetError(bool value)
        {
            _error = value;
        }

        /// <summary>
        /// Example: template "T", project "P" and name "" gives false, because a single empty field
        /// disables the automatic job.
        /// </summary>
        public static bool IsAutoJob()
        {
            return (!String.IsNullOrEmpty(_jobTemplate) && !String.IsNullOrEmpty(_jobProject) && !String.IsNullOrEmpty(_jobName));
        }

        public static string GetTestModePort()
        {
            return _testModePort;
        }

        public static string GetTestModeJobTemplate()
        {
            return _jobTemplate;
        }

        public static string GetTestModeJobProject()
        {
            return _jobProject;
        }

        public static string GetTestModeJobName()
        {
            return _jobName;
        }

        public static string GetVirtualFolder()
        {
            return _vFolder;
        }

        /// <summary>
        /// None until SetApplicationType or UpdateApplicationMode assigns it.
        /// </summary>
        private static AlraLio.Utility.Application.EApplicationType _applicationType = AlraLio.Utility.Application.EApplicationType.None;

        /// <summary>
        /// Rebuilds the install info on every call, so GetAUI always reflects the most recently set
        /// type.
        /// </summary>
        public static void SetApplicationType(AlraLio.Utility.Application.EApplicationType applicationType)
        {
            _applicationType = applicationType;
            _installInfo = new AlraLio.ATSIICore.Installer.InstallInfo(applicationType);
        }

        public static AlraLio.Utility.Application.EApplicationType GetApplicationType()
        {
            return _applicationType;
        }

        /// <summary>
        /// Get the Application User Interface
        /// </summary>
        public static string GetAUI()
        {
            // Throws a NullReferenceException if _installInfo has not yet been created by
            // SetApplicationType or CreateAboutBox.
            return _installInfo.AUI;
        }

        /// <summary>
        /// Defaults to false; only SetAutoScan changes it.
        /// </summary>
        private static bool _autoScan = false;

        public static void SetAutoScan(bool value)
        {
            _autoScan = value;
        }

        public static bool IsAutoScan()
        {
            return _autoScan;
        }

        /// <summary>
        /// Null until SetInstrumentOptions runs; UpdateATSIIConst dereferences it without checking.
        /// </summary>
        private static InstrumentOptions _instrumentOptions;

        public static void SetInstrumentOptions(InstrumentOptions instrumentOptions)
        {
            _instrumentOptions = instrumentOptions;
        }

        public static InstrumentOptions GetInstrumentOptions()
        {
            return _instrumentOptions;
        }

#endregion

        #region Details Panel

        public static void InitDetailsPanels(IEditableTargetDeterminer editableTargetDeterminer)
        {
            // Delegates entirely to the details controller, passing along the determiner that
            // decides which targets can be edited.
            ATSIICore.UI.TarTolDetailsController.BuildDetailPanels(editableTargetDeterminer);
        }

        #endregion
        
        #region Database Init

        /// <summary>
        /// Despite its name, it returns only a server name. The default is "(local)\" plus the
        /// application type's instance, and it is passed as the fallback for the [ADO] ServerName
        /// key in Database.ini.
        /// </summary>
        public static string GetDatabaseConnectionString(AlraLio.Utility.IniFile.INIFileFactory iniFileFactory, AlraLio.Utility.Application.EApplicationType applicationType)
		{
            string strServerName = "(local)\\" + ATSIIConstants.GetDefaultDatabaseServerInstance(applicationType);
			
			AlraLio.Utility.IniFile.IINIFile iniFile = iniFileFactory.CreateINIFile("Database.ini");
			strServerName = iniFile.GetString("ADO", "ServerName", strServerName);

            return strServerName;
        }

        //Shared across all apps
        public static SqlConnection InitDatabase(AlraLio.Utility.IniFile.INIFileFactory iniFileFactory, AlraLio.Utility.Application.EApplicationType applicationType, AlraLio.Utility.GenericEventHandler handler)
        {
            //Attach listener here, before database is checked/updated
            Database.Version.DatabaseUpdater.AddDatabaseUpdatingListener(handler);
            return InitDatabase(iniFileFactory, applicationType);
        }

        //Shared across all apps
        public static SqlConnection InitDatabase(AlraLio.Utility.IniFile.INIFileFactory iniFileFactory, AlraLio.Utility.Application.EApplicationType applicationType)
        {
            // Full chain: server name from Database.ini, then connection string, then singleton
            // Init, then schema update.
            return InitDatabase(GetDatabaseConnectionString(iniFileFactory, applicationType));
        }

        public static SqlConnection GetSqlConnection()
        {
            // Returns whatever connection the singleton currently holds, which InitDatabase sets.
            return AlraLio.Utility.DB.DataBaseConnectionSingleton.GetSqlConnection();
        }

		//Shared across all apps
		public static SqlConnection InitDatabase(string strServerName)
		{
            // This overload always runs the schema updater.
            return InitDatabase(strServerName, true);
        }

        public static SqlConnection InitDatabase(string strServerName, bool bRunUpdate)
        {
            // The singleton is initialised before any update, so the updater and later
            // GetSqlConnection calls share this same connection.
            SqlConnection sqlConnection = AlraLio.Utility.DB.DataBaseConnectionSingleton.Init(CreateConnectionString(strServerName));

            if (bRunUpdate)
            {
                try
                {
                    Database.Version.DatabaseUpdater.Update(sqlConnection);
                }
                catch (Exception)
                {
                    // Disposed before rethrowing so a failed schema update does not leave the
                    // connection open; the bare throw keeps the original stack trace.
                    sqlConnection.Dispose();
                    throw;
                }
            }

            return sqlConnection;
        }

        public static String CreateConnectionString(string strServerName)
        {
            // Every connection made through this overload targets the "ATSII" database.
            return CreateConnectionString(strServerName, "ATSII");
        }

        /// <summary>
        /// Example: server "(local)\X" and database "ATSII" give
        /// "Server=(local)\X;Database=ATSII;Trusted_Connection=yes;Pooling=False;Enlist=false;",
        /// which uses Windows authentication, no pooling and no enlistment in an ambient
        /// transaction.
        /// </summary>
        public static String CreateConnectionString(string strServerName, string strDatabaseName)
        {
            // Create a connection string for the SQL client
            String strConnection = "Server=" + strServerName + ";Database=" + strDatabaseName + ";Trusted_Connection=yes;Pooling=False;Enlist=false;";
            return strConnection;
        }

        #endregion

        //Shared across all apps
		public static bool InitHandheldDevice()
		{
			// True only when the manager reports a connected device after Initialize; a missing
			// device is logged as a warning, and any exception is logged and returns false.
			bool result = false;
			try
			{
				// Connect to the Handheld
				Handheld.HandheldDeviceManager deviceManager = Handheld.HandheldDeviceManager.GetInstance();
				deviceManager.Initialize();
				if (deviceManager.IsDeviceConnected)
				{
					result = true;
				}
				else
				{
					AlraLio.Utility.Logging.ATSIIScanLogger.LogWarning("Could not connect to handheld");
				}
			}
			catch (Exception e)
			{
				AlraLio.Utility.Logging.ATSIIScanLogger.LogException(e);
			}
			return result;
		}

        //Shared across all apps
		public static void UpdateATSIIConst()
		{
            // Reads through the singleton connection, so InitDatabase must already have run.
            var dbsSystemSettings = new ATSIICore.DefaultSettings.DBSystemSettings(AlraLio.Utility.DB.DataBaseConnectionSingleton.GetSqlConnection());
            ATSIIConstants.SetIllumObs(dbsSystemSettings.GetIllumObs());
            ATSIIConstants.SetDensityStatus(dbsSystemSettings.GetDensityStatus());
            // Throws if SetInstrumentOptions has not supplied options first.
            ATSIIConstants.SetIsHandheldSpectroEye(_instrumentOptions.GetHandheldModel() == ATSIICore.EHandheldType.SpectroEye);
		}

		//Shared across all apps
		public static void UpdateApplicationMode(AlraLio.Utility.Application.EApplicationType applicationType)
		{
            // Must come first, because it creates the _installInfo that GetAUIInfo reads just
            // below.
            SetApplicationType(applicationType);

            AUIInfoFactory auiInfoFactory = new AUIInfoFactory();
            AUIUtility auiUtility = new AUIUtility(new BelreroApplicationLevel(), applicationType);
            AlraLio.Utility.AUI.IAUIInfo auiInfo = auiInfoFactory.GetAUIInfo(_installInfo, auiUtility);

            IConfigurationSettings configurationSettings = ConfigurationSettingsFactory.GetConfigurationSettings(applicationType);
            bool isG7Supported = configurationSettings.IsG7Enabled();
            bool isBarcodeEnabled = configurationSettings.IsBarcodeEnabled();
            AlraLio.Utility.AUI.ELicenseStatus licenseStatus = auiInfo.LicenseStatus;
            // A Valid license chooses only between density and ICC profile. Any other status uses
            // the configured mode. For example, SPECTRAL_MODE with a Valid license and no
            // density-only setting gives ICC profile, but with any other status it gives spectral.
            if (licenseStatus == AlraLio.Utility.AUI.ELicenseStatus.Valid)
            {
                if (configurationSettings.IsDensityOnly())
                {
                    SetDensityApplicationMode(auiUtility.IsBelreroApplication(), applicationType, isG7Supported, isBarcodeEnabled);
                }
                else
                {
                    SetICCProfileApplicationMode(auiUtility.IsBelreroApplication(), applicationType, isG7Supported, isBarcodeEnabled);
                }
            }
            else
            {
                if (configurationSettings.GetApplicationMode() == EApplicationMode.PROFILE_ICC)
                {
                    SetICCProfileApplicationMode(auiUtility.IsBelreroApplication(), applicationType, isG7Supported, isBarcodeEnabled);
                }
                else if (configurationSettings.GetApplicationMode() == EApplicationMode.SPECTRAL_MODE)
                {
                    ApplicationOptions.SetApplicationMode(EApplicationMode.SPECTRAL_MODE, auiUtility.IsBelreroApplication(), applicationType, isG7Supported, isBarcodeEnabled);
                    AlraLio.Utility.Logging.ATSIIScanLogger.LogEvent("Application running in full Spectral Mode");
                }
                else
                {
                    // Any configured mode other than PROFILE_ICC or SPECTRAL_MODE falls back to
                    // density.
                    SetDensityApplicationMode(auiUtility.IsBelreroApplication(), applicationType, isG7Supported, isBarcodeEnabled);
                }
            }
		}
		/// <summary>
		/// Both mode helpers set the global mode and then log which mode is active.
		/// </summary>
		private static void SetDensityApplicationMode(bool isBelrero, AlraLio.Utility.Application.EApplicationType applicationType, bool isG7IsoSupported, bool isBarcodeScanningEnabled)
		{
            ApplicationOptions.SetApplicationMode(EApplicationMode.DENSITY_MODE, isBelrero, applicationType, isG7IsoSupported, isBarcodeScanningEnabled);
            AlraLio.Utility.Logging.ATSIIScanLogger.LogEvent("Application running in Density Only Mode");
        }

		private static void SetICCProfileApplicationMode(bool isBelrero, AlraLio.Utility.Application.EApplicationType applicationType, bool isG7IsoSupported, bool isBarcodeScanningEnabled)
		{
            ApplicationOptions.SetApplicationMode(EApplicationMode.PROFILE_ICC, isBelrero, applicationType, isG7IsoSupported, isBarcodeScanningEnabled);
            AlraLio.Utility.Logging.ATSIIScanLogger.LogEvent("Application running in full ICC Profile Mode");
        }
		/// <summary>
		/// Shared code to setup: Culture, Keyboard, 
		/// </summary>
		public static void LoadCultureSettings(IATS2IniFile iniFile)
		{
            //Load Culture Settings
            try
            {
                // A culture failure is only logged, so the keyboard still loads afterwards.
                CultureManager.SetCurrentCulture(iniFile.GetCultureInfo());
            }
            catch (Exception e)
            {
                AlraLio.Utility.Logging.ATSIIScanLogger.LogException("Could not load culture setting", e);
            }

            //Load Virtual Keyboard
            LoadVirtualKeyboard(iniFile);
			
		}

		public static void LoadVirtualKeyboard(IATS2IniFile iniFile)
		{
            try
            {
                // Exceptions are logged and swallowed, so a bad keyboard setting never stops
                // startup.
                AlraLio.UI.VirtualKeyboard.VirtualKeyboardFactory.SetKeyboardType(iniFile.GetVirtualKeyboardType());
            }
            catch (Exception e)
            {
                AlraLio.Utility.Logging.ATSIIScanLogger.LogException("Could not load the virtual keyboard", e);
            }
		}
		
		/**
		 * Validates the users credentials.
		 * @param strPassword   IN The saved password loaded from the ini file to login the user.
		 * @param frmParent The add password windows needs a parent to show it's pop up.
		 * @returns true if the user password is verified, false if not.
		 */
		public static bool Authenticate(string strPassword, ATSIICore.Password.IChangePasswordView chpwdView, ATSIICore.Password.IEnterPasswordView pwdView, ATSIICore.Password.PasswordDataSourceFactory factory, GenericGUI.IErrorShower errorShower, Form frmParent)
		{
            ATSIICore.Password.IPasswordDataSource dataSource = factory.CreatePasswordDataSource(new ATSIICore.Password.SimpleEncryptionEmptyStringSupport());

			// if the password was authenticated in the registry, don't even bother to show the add password window.
			if ((strPassword != null) && dataSource.ValidatePassword(strPassword))
			{
				return true;
			}

			ATSIICore.Password.PasswordModel passwordModel = new ATSIICore.Password.PasswordModel(dataSource);
			ATSIICore.Password.IChangePasswordLogic chpwdLogic = new ATSIICore.Password.ChangePasswordLogic(passwordModel);

            ATSIICore.Password.IChangePasswordLauncher chpwdLauncher = new ATSIICore.Password.ChangePasswordLauncher(chpwdView, chpwdLogic, passwordModel, errorShower);

            // The entry view must also be a Form, otherwise the method returns false without
            // showing anything.
            Form pwdForm = pwdView as Form;
            if (pwdForm == null)
            {
                return false;
            }

            new ATSIICore.Password.EnterPasswordPresenter(pwdView, passwordModel, chpwdLauncher, errorShower);
            // On the parent's own thread the dialog is shown modally. From another thread it is
            // posted to the thread that created the parent, and this thread sleeps in 100 ms steps
            // until the delegate clears the flag.
            if (frmParent.InvokeRequired == false)
            {
                pwdForm.ShowDialog(frmParent);
            }
            else
            {
                WaitForAuthenticationDialog = true;
                AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(frmParent,
                    delegate
                       {
                           pwdForm.ShowDialog(
                                              frmParent);
                           WaitForAuthenticationDialog = false;
                       });
                

                while (WaitForAuthenticationDialog)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }

            // The result comes from the password model after the dialog closes, not from the
            // dialog's DialogResult.
            return passwordModel.IsAuthenticated();
		}

		/// <summary>
		/// Builds the default entry and change dialogs; errors are shown through a Shower built on
		/// the change dialog.
		/// </summary>
		public static bool Authenticate(string strPassword, Form frmParent)
		{

            ATSIICore.Password.View.DlgPasswordChange dlgPasswordChange = new ATSIICore.Password.View.DlgPasswordChange();

            ATSIICore.Password.View.DlgPasswordEntry dlgPasswordEntry = new ATSIICore.Password.View.DlgPasswordEntry();

			return Authenticate(strPassword, 
                                dlgPasswordChange,
                                dlgPasswordEntry,
                                new ATSIICore.Password.PasswordDataSourceFactory(),
                                new GenericGUI.Shower(dlgPasswordChange),
                                frmParent);
		}

        private static ATSIICore.Installer.Views.FrmAboutBox CreateAboutBox(AlraLio.Utility.Application.IApplicationInformation appInformation, AlraLio.ATSIICore.Installer.InstallInfo installInfo, AlraLio.Utility.AUI.IAUIInfo auiInfo, bool bAllowRegistration)
        {
            // An install info already set by SetApplicationType takes precedence over the one
            // passed in.
            if (_installInfo == null)
            {
                _installInfo = installInfo;
            }
            ATSIICore.Installer.Views.FrmAboutBox dlgAbout = new ATSIICore.Installer.Views.FrmAboutBox();
            AlraLio.Utility.ProcessFactory processFactory = new AlraLio.Utility.ProcessFactory();

            // The controllers are created only for their effect on the dialog; no reference to
            // them is kept here.
            new AlraLio.Utility.AboutController(dlgAbout, appInformation, _installInfo, auiInfo, bAllowRegistration, processFactory, new AlraLio.Utility.LicenseRegistrationAppInfo());

            new CopyriteController(dlgAbout);
            return dlgAbout;
        }


        /// <summary>
        /// Defaults to false; SetTestMode is the only place that sets it.
        /// </summary>
        private static bool _keyZoneTest = false;


        /// <summary>
        /// Validate that the current installation is licensed
        /// If there is a problem then pop up the About box
        /// </summary>
        /// <param name="bShowNagScreen">Should a grace window show if a valid license is not found</param>
        /// <returns></returns>
        public static bool IsLicenseValid(Type typeApplication, AlraLio.Utility.Application.EApplicationType applicationType, bool bShowNagScreen, Form parent)
        {
            // Builds fresh license information for the given type every time, independent of the
            // stored _installInfo.
            AlraLio.Utility.Application.ApplicationInformation appInformation = new AlraLio.Utility.Application.ApplicationInformation(typeApplication);
            AlraLio.ATSIICore.Installer.InstallInfo installInfo = new AlraLio.ATSIICore.Installer.InstallInfo(applicationType);
            AUIInfoFactory auiInfoFactory = new AUIInfoFactory();
            AUIUtility auiUtility = new AUIUtility(new BelreroApplicationLevel(), applicationType);
            AlraLio.Utility.AUI.IAUIInfo auiInfo = auiInfoFactory.GetAUIInfo(installInfo, auiUtility);

            if (auiInfo.LicenseStatus != AlraLio.Utility.AUI.ELicenseStatus.Expired)
            {
                // With the nag screen enabled, the about box allows registration only when the
                // application is not a Belrero application, and it is shown on the parent's
                // creating thread when a parent is given.
                if (bShowNagScreen)
                {
                    var dlgAbout = CreateAboutBox(appInformation, installInfo, auiInfo, !auiUtility.IsBelreroApplication());
                    if (parent == null)
                    {
                        dlgAbout.ShowDialog();
                    }
                    else
                    {
                        AlraLio.Utility.SynchronizedInvokeHelper.ExecuteOnCreateThread(parent,
                          delegate

                          {
                              dlgAbout.ShowDialog(parent);

                          });
                    }
                }
                return auiInfo.LicenseStatus == AlraLio.Utility.AUI.ELicenseStatus.Expired || auiInfo.LicenseStatus == AlraLio.Utility.AUI.ELicenseStatus.Valid;
            }

            return true;
        }

        /// <summary>
        /// Returns the about box without showing it; the caller decides how to display it.
        /// </summary>
        public static AlraLio.UI.Scalable.Form.ScalableForm CreateAboutBox(Type typeApplication, AlraLio.Utility.Application.EApplicationType applicationType)
        {
            AlraLio.Utility.Application.ApplicationInformation appInformation = new AlraLio.Utility.Application.ApplicationInformation(typeApplication);
            AlraLio.ATSIICore.Installer.InstallInfo installInfo = new AlraLio.ATSIICore.Installer.InstallInfo(applicationType);
            AUIInfoFactory auiInfoFactory = new AUIInfoFactory();
            AUIUtility auiUtility = new AUIUtility(new BelreroApplicationLevel(), applicationType);
            AlraLio.Utility.AUI.IAUIInfo auiInfo = auiInfoFactory.GetAUIInfo(installInfo, auiUtility);
            return CreateAboutBox(appInformation, installInfo, auiInfo, !auiUtility.IsBelreroApplication());
        }

        /**
	      * Given an int, converts to a developer friendly; internationalized string.
	      * First tries to find a non-default resource string.
	      * @param resources IN not NULL.
	      * @param errorCode IN (intended to match the known instrument error enum).
	      * @return String
	      */
        public static string GetErrorString(AlraLio.Localization.ResourceBundle resources, int errorCode)
        {
            string errorString = "";
            // Casting any int to the enum is legal in C#, so codes outside the listed members
            // reach the default case.
            switch ((ATSIICore.Connection.Exact.EKnownError)errorCode)
            {
                case ATSIICore.Connection.Exact.EKnownError.INCORRECT_MODEL:
                    errorString = resources.GetString("Incorrect instrument model");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.MEASURE_NEEDS_CAL:
                    errorString = resources.GetString("Instrument needs calibration");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.CALIBRATION_ERROR:
                    errorString = resources.GetString("Calibration Error");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.INVALID_MEASUREMENT:
                    errorString = resources.GetString("Invalid Measurement");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.INVALID_DATA:
                    errorString = resources.GetString("Invalid data returned from instrument");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.USER_ABORTED:
                    errorString = resources.GetString("Scan cancelled by user");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.INVALID_PATCH_WIDTH:
                    errorString = resources.GetString("Invalid patch width specified");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.TRACK_COMMUNICATIONS_ERROR:
                    errorString = resources.GetString("Track communications error");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.INVALID_SCAN_DATA:
                    errorString = resources.GetString("Invalid scan data");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.HEAD_NOT_HOME:
                    errorString = resources.GetString("Measurement head is not in the Home position");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.BATTERY_LACKS_CHARGE:
                    errorString = resources.GetString("Instrument battery needs charging");
                    break;
                case ATSIICore.Connection.Exact.EKnownError.BAD_CONFIGURATION:
                    errorString = resources.GetString("Instrument not configured properly");
                    break;
                default:
                    // Unlisted codes use the "ExactXDS4Error" resource as a format string with the
                    // code as {0}.
                    errorString = String.Format(resources.GetString("ExactXDS4Error"), errorCode);
                    break;
            }
            return errorString;
        }

        /// <summary>
        /// These setters and getters are plain static slots; each getter returns null until its
        /// matching setter has run.
        /// </summary>
        public static void SetATS2IniFile(ATS2IniFile ats2inifile)
        {
            _ats2IniFile = ats2inifile;
        }

        public static ATS2IniFile GetATS2IniFile()
        {
            return _ats2IniFile;
        }

        public static void SetG7TolerancesIniFile(G7TolerancesIniFile g7TolerancesIniFile)
        {
            _g7TolerancesIniFile = g7TolerancesIniFile;
        }

        public static G7TolerancesIniFile GetG7TolerancesIniFile()
        {
            return _g7TolerancesIniFile;
        }

        public static void SetTVICurvesIniFile(TVICurvesIniFile iniFile)
        {
            _tviCurveIniFile = iniFile;
        }

        public static TVICurvesIniFile GetTVICurveIniFile()
        {
            return _tviCurveIniFile;
        }

        private static ATS2IniFile _ats2IniFile = null;
        private static G7TolerancesIniFile _g7TolerancesIniFile = null;
        private static TVICurvesIniFile _tviCurveIniFile = null;
    }

}
