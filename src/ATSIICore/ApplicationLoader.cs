/*
 * Drives application start-up. Load checks the primary screen resolution, validates the license,
 * sets the application mode, names the current thread, turns on logging and can initialise the
 * database, returning false at the first check that fails. The password overloads run that
 * sequence and then authenticate. Error popups go through a ShowerWaitDialog bound to the main
 * form once SetForm has been called, and fall back to an ownerless message box before that. Two
 * prompt methods show warnings guarded by INI settings and save the user's choice to stop seeing
 * them.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.Utility.Logging;
using GenericGUI;
using AlraLio.UI;
using ATSIICore.Util;
using AlraLio.Utility.IniFile;
using ATS2IniFile = ATSIICore.ATS2IniFile;

namespace ATSIICore
{
    public class ApplicationLoader : IShowerHolder
    {
        private readonly ATS2IniFile _ats2INIFile;
        private readonly FileLocationHelper _fileLocationHelper;
    	private readonly INIFileFactory _iniFileFactory;

    	/// <summary>
    	/// Used as the current thread's name and as the prefix of the logger name; SetInstanceName
    	/// keeps it non-null.
    	/// </summary>
    	private String _strApplicationInstanceName;

        private Form _frmMainForm;
        /// <summary>
        /// Null until SetForm runs. PopupErrorMessageBox checks for that, while the two prompt
        /// methods call Shower directly and so expect SetForm to have been called.
        /// </summary>
        protected ShowerWaitDialog _mainFrmShower;

        /// <summary>
        /// Minimum primary-screen sizes: the Belrero pair applies when bIsBelreroApp is true, the
        /// Alralio pair otherwise.
        /// </summary>
        const int MinWidthBelrero = 800;
        const int MinHeightBelrero = 600;
        const int MinWidthAlralio = 1024;
        const int MinHeightAlralio = 768;

    	/// <summary>
    	/// Chains to the form-less constructor first, so the instance name and exception hook are
    	/// set before SetForm binds the form and its dialog helper.
    	/// </summary>
    	public ApplicationLoader(string strInstanceName, Form frmMainForm, INIFileFactory iniFileFactory, ATS2IniFile ats2INIFile, FileLocationHelper fileLocationHelper)
            : this(strInstanceName, iniFileFactory, ats2INIFile, fileLocationHelper)
        {
            SetForm(frmMainForm);
        }

		public ApplicationLoader(string strInstanceName, INIFileFactory iniFileFactory, ATS2IniFile ats2INIFile, FileLocationHelper fileLocationHelper)
        {
        	_iniFileFactory = iniFileFactory;
        	this._ats2INIFile = ats2INIFile;
            _fileLocationHelper = fileLocationHelper;
            SetInstanceName(strInstanceName);
            // Subscribes on the whole AppDomain, so an unhandled exception on any thread reaches
            // CatchClrExceptions.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CatchClrExceptions);
        }

        /// <summary>
        /// Compares only against EApplicationType.Capricorn and does not read the static
        /// ApplicationOptions state.
        /// </summary>
        public static bool IsCapricorn(EApplicationType applicationType)
        {
            if (applicationType == EApplicationType.Capricorn)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Convenience overload that always initialises the database.
        /// </summary>
        public bool Load(Type type, bool bShowNagScreen, ISplashScreen splashScreen, bool bIsBelreroApp, EApplicationType applicationType)
        {
            return Load(type, bShowNagScreen, true, splashScreen, bIsBelreroApp, applicationType);
        }

        /// <summary>
        /// Steps run in a fixed order and stop at the first failure: resolution, license, mode,
        /// thread name, logging, database. A false return before the license passes leaves the mode
        /// and logging untouched.
        /// </summary>
        public bool Load(Type type, bool bShowNagScreen, bool bInitDatabase, ISplashScreen splashScreen, bool bIsBelreroApp, EApplicationType applicationType)
        {
            if (!IsValidResolution(bIsBelreroApp))
            {
                return false;
            }

            UpdateSplashCurrentItem(splashScreen, ResourceBundleATSIICore.GetResourceBundle().GetString("Validating Registration"));
            if (!ATSIIAppsHelper.IsLicenseValid(type, applicationType, bShowNagScreen, _frmMainForm))
            {
                return false;
            }

            ATSIIAppsHelper.UpdateApplicationMode(applicationType);

            Thread.CurrentThread.Name = _strApplicationInstanceName;

            // Logging is switched on only after the resolution and license checks pass, so
            // failures before this point are not written through ATSIIScanLogger.
            InitLoggingOptions();

            if (bInitDatabase)
            {
                // The callback only changes the splash text to the "Updating Database" entry; when
                // and whether it runs is decided inside InitDatabase.
                ATSIIAppsHelper.InitDatabase(_iniFileFactory, applicationType, delegate
                                        {
                                            UpdateSplashCurrentItem(splashScreen, ResourceBundleATSIICore.GetResourceBundle().GetString("Updating Database"));
                                        });
            }

            return true;
        }

        /// <summary>
        /// When either dimension falls short, shows an error naming the required size and returns
        /// false. For example, a non-Belrero app gets "...1024x768".
        /// </summary>
        private static bool IsValidResolution(bool bIsBelreroApp)
        {
            if (!IsResolutionSufficient(GetMinResolutionWidth(bIsBelreroApp), GetMinResolutionHeight(bIsBelreroApp)))
            {
                String str = ResourceBundleATSIICore.GetResourceBundle().GetString("The minimum supported resolution is ") + GetMinResolutionWidth(bIsBelreroApp) + "x" + GetMinResolutionHeight(bIsBelreroApp);
                String title = ResourceBundleATSIICore.GetResourceBundle().GetString("Error");
                GenericGUI.Shower.PopupMessageBox(str, title);
                return false;
            }
            return true;
        }

        public bool Load(Type type, bool bShowNagScreen, string strPassword, ISplashScreen splashScreen, bool bIsBelreroApp, EApplicationType applicationType)
        {
            return Load(type, bShowNagScreen, strPassword, splashScreen, bIsBelreroApp, true, applicationType);
        }

        /// <summary>
        /// Runs the database-initialising Load first. If bAuthenticate is false the password is
        /// ignored; otherwise the result of Authenticate decides the outcome.
        /// </summary>
        public bool Load(Type type, bool bShowNagScreen, string strPassword, ISplashScreen splashScreen, bool bIsBelreroApp, bool bAuthenticate, EApplicationType applicationType)
        {
            if (!Load(type, bShowNagScreen, splashScreen, bIsBelreroApp, applicationType))
            {
                return false;
            }

            return !bAuthenticate || ATSIIAppsHelper.Authenticate(strPassword, _frmMainForm);
        }

		public ShowerWaitDialog Shower
		{
			get { return _mainFrmShower; }
		}

        /// <summary>
        /// Rejects null. Each call creates a new ShowerWaitDialog for the given form, replacing any
        /// earlier one.
        /// </summary>
        public void SetForm(Form frmMainForm)
        {
            if (frmMainForm == null)
            {
                throw new ArgumentNullException("frmMainForm");
            }
            _frmMainForm = frmMainForm;
            _mainFrmShower = new ShowerWaitDialog(_frmMainForm);
        }

        public Form AppWindow
        {
            get { return _frmMainForm; }
        }

        public virtual void PopupErrorMessageBox(string strDescription, string strDetail)
        {
            if (_mainFrmShower != null)
            {
                _mainFrmShower.PopupErrorMessageBox(strDescription, strDetail);
            }
            else
            {
                GenericGUI.Shower.PopupErrorMessageBoxNoOwner(strDescription, strDetail);
            }
        }

        /// <summary>
        /// Ignores a null or disposed splash screen, so loading works without one or after it has
        /// closed.
        /// </summary>
        static void UpdateSplashCurrentItem(ISplashScreen splashScreen, string strText)
        {
            if (splashScreen != null && !splashScreen.IsDisposed)
            {
                splashScreen.CurrentItem = strText;
            }
        }

        /// <summary>
        /// Checks only the primary screen's full bounds, and both sides must meet the minimum. For
        /// example, a 1280x720 screen fails 1024x768 because 720 &lt; 768.
        /// </summary>
        static bool IsResolutionSufficient(int iMinWidth, int iMinHeight)
        {
            if (Screen.PrimaryScreen.Bounds.Width >= iMinWidth
                && Screen.PrimaryScreen.Bounds.Height >= iMinHeight)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        static int GetMinResolutionWidth(bool bBelreroApp)
        {
            if (bBelreroApp)
            {
                return MinWidthBelrero;
            }
            else
            {
                return MinWidthAlralio;
            }
        }

        static int GetMinResolutionHeight(bool bBelreroApp)
        {
            if (bBelreroApp)
            {
                return MinHeightBelrero;
            }
            else
            {
                return MinHeightAlralio;
            }
        }

        void SetInstanceName(String strInstanceName)
        {
            if (strInstanceName == null)
            {
                throw new ArgumentNullException("strInstanceName");
            }
            _strApplicationInstanceName = strInstanceName;
        }

        /// <summary>
        /// Terminating exceptions show an error dialog with the exception text and then call
        /// Application.Exit; non-terminating ones are only logged.
        /// </summary>
        void CatchClrExceptions(Object sender, UnhandledExceptionEventArgs e)
        {
            if (e.IsTerminating)
            {
                PopupErrorMessageBox(ResourceBundleATSIICore.GetResourceBundle().GetString("CLR Critical Error. The application will now terminate."), e.ExceptionObject.ToString());
                Application.Exit();
            }
            else
            {
                ATSIIScanLogger.LogException("An Exception was thrown by the CLR.", (Exception)e.ExceptionObject);
            }
        }

        /// <summary>
        /// DirectoryInfo.Create also builds any missing parent directories; an existing directory
        /// is left as is.
        /// </summary>
        public static void CreateLogDirectoryIfNecessary(String logFileDirectory)
        {
            DirectoryInfo logDirectory = new DirectoryInfo(logFileDirectory);
            if (!logDirectory.Exists)
            {
                logDirectory.Create();
            }
        }

        /// <summary>
        /// The log directory is created even when logging is off in the INI file. The logger name
        /// is the instance name followed by "Logger".
        /// </summary>
        void InitLoggingOptions()
        {
            string strLogFileDir = _fileLocationHelper.GetLogFileDirectory();

            CreateLogDirectoryIfNecessary(strLogFileDir);

            if (_ats2INIFile.IsLoggingOn())
            {
                ATSIIScanLogger.TurnOnLogger(strLogFileDir, _strApplicationInstanceName + "Logger");
            }
        }

        /// <summary>
        /// Prompts only when a calibration space type other than None is set and the INI flag
        /// allows it; otherwise it returns true. bYes starts true and is passed by reference. If
        /// the dialog leaves it false, the INI flag is cleared so the prompt is not shown again.
        /// The dialog's result is returned, with true meaning proceed.
        /// </summary>
        public bool DisplayEnableXRGAMessage(IMeasurementOptions measurementOptions)
        {
            bool bYes = true;
            if ((measurementOptions.GetCalSpaceTypeSystemSetting() != AlraLio.ColorEnumerations.ECalSpaceType.ECalSpaceType_None) &&
                _ats2INIFile.ShowEnableXRGAMessage())
            {
                bool result;
                result = Shower.PopupWarningMessageBoxWithTitle(ResourceBundleATSIICore.GetResourceBundle().GetString("UpdateXRGANag"),
                        ResourceBundleATSIICore.GetResourceBundle().GetString("INFORMATION"),
                        ref bYes);

                if (!bYes)
                {
                    _ats2INIFile.SetShowEnableXRGAMessage(false);//remember to not show this dialog anymore
                }

                if (result)
                {
                    return true;//we want to proceed to the editor
                }
                else
                {
                    return false;//the user wants to abort this run.
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Picks the warning text by application type but only when the INI flag is set. Any type
        /// other than the three listed throws ArgumentOutOfRangeException, while with the flag
        /// cleared every type returns true. Unlike the XRGA prompt, bYes starts false here.
        /// </summary>
        public bool DisplaySystemConfigurationMessage(EApplicationType applicationType)
        {
            if (_ats2INIFile.ShowSystemToolConfigurationMessage())
            {
                String warningText;
                switch (applicationType)
                {
                    case EApplicationType.ColorBar:
                        warningText = ResourceBundleATSIICore.GetResourceBundle().GetString("Editor System Config Warning");
                        break;
                    case EApplicationType.Capricorn:
                        warningText = ResourceBundleATSIICore.GetResourceBundle().GetString("Capricorn Editor System Config Warning");
                        break;
                        case EApplicationType.ZoneControl:
                        warningText = ResourceBundleATSIICore.GetResourceBundle().GetString("ZoneControlSystemConfigWarning");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(String.Format("Application Type of {0} is not recognized.", applicationType));
                }
                bool bYes = false;
                bool result = Shower.PopupWarningMessageBoxWithTitle(warningText,
                        ResourceBundleATSIICore.GetResourceBundle().GetString("INFORMATION"),
                        ref bYes);

                if (!bYes)
                {
                    _ats2INIFile.SetShowSystemToolConfigurationMessage(false);//remember to not show this dialog anymore
                }

                if (result)
                {
                    return true;//we want to proceed to the editor
                }
                else
                {
                    return false;//the user wants to abort this run.
                }
            }
            return true;
        }
    }
}
