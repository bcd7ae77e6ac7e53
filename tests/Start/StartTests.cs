using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlraLio.ATSIICore.Installer;
using AlraLio.ATSIICore.Installer.UI;
using AlraLio.Localization;
using AlraLio.UI.VirtualKeyboard;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.Utility.AUI;
using AlraLio.Utility.IniFile;
using ATSIICore.Help;
using ATSIICore.Installer.Views;
using ATSIICore.Password;
using ATSIICore.Password.View;
using GenericGUI;
using NUnit.Framework;

namespace ATSIICore.Tests.Start
{
    // Start of an application on the library: ApplicationLoader.Load, edition settings, install info (AUI),
    // password, culture and keyboard, error strings, test mode and the help launcher, the About box's copyright
    // and register dialog. The licence check
    // (AUIInfo stand-in, always unlicensed) stays in force; the jobs behind it are called directly.
    [TestFixture]
    public class StartTests
    {
        private string _strDir;
        private string _strWinDir;

        [SetUp]
        public void SetUp()
        {
            // A new folder per test, so no ini file written by one test is seen by another.
            _strDir = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_strDir);
            // InstallInfo reads AlraLio.ini from the Windows folder: the kernel32 stand-in answers WINDIR
            _strWinDir = Environment.GetEnvironmentVariable("WINDIR");
            Environment.SetEnvironmentVariable("WINDIR", _strDir);
        }

        [TearDown]
        public void TearDown()
        {
            Environment.SetEnvironmentVariable("WINDIR", _strWinDir);
            // Cleared so the next test rebuilds settings from its own ini file.
            ConfigurationSettingsFactory.SetConfigurationSettings(null);
            ApplicationOptions.SetApplicationMode(EApplicationMode.DENSITY_MODE, false, EApplicationType.ColorBar, false, false);
            // Recursive, after WINDIR is back on its old value.
            Directory.Delete(_strDir, true);
        }

        private void WriteAlraLioIni(string strSection, string strAUI)
        {
            // Overwrites the file each time: one section holding only the AUI key.
            File.WriteAllText(Path.Combine(_strDir, "AlraLio.ini"), "[" + strSection + "]\nAUI=" + strAUI + "\n");
        }

        private ATS2IniFile WriteATSIIIni(string strText)
        {
            File.WriteAllText(Path.Combine(_strDir, "ATSII.ini"), strText);
            // A new reader per call, so the second culture load reads the rewritten file.
            return new ATS2IniFile(new FolderINIFileFactory(_strDir));
        }

        // The start stops at the licence check, before logging and the database.
        [Test]
        public void LoadRefusesAtLicenceCheck()
        {
            var fileLocationHelper = new FolderFileLocationHelper(_strDir);
            var iniFileFactory = new FolderINIFileFactory(_strDir);
            // No ini files are written for this test.
            var loader = new ApplicationLoader("StartTest", iniFileFactory, new ATS2IniFile(iniFileFactory), fileLocationHelper);

            Assert.IsFalse(loader.Load(typeof(StartTests), false, true, null, false, EApplicationType.IntelliTrax));
            // The log folder is the Logs subfolder of the test folder; it exists only if logging
            // started.
            Assert.IsFalse(Directory.Exists(fileLocationHelper.GetLogFileDirectory()), "logging must not start");
        }

        // The nag/About box shows the install's AUI and the licence status; on an install that is not
        // Belrero's it offers Register and shows the vendor copyright (CopyriteController).
        [Test]
        public void AboutBoxShowsAUIAndUnlicensedStatus()
        {
            WriteAlraLioIni("IntelliTrax", "2290-3111-2222-3333-4424");
            // The application type is set before the About box is built from it.
            ATSIIAppsHelper.SetApplicationType(EApplicationType.IntelliTrax);

            using (Form dlgAbout = ATSIIAppsHelper.CreateAboutBox(typeof(StartTests), EApplicationType.IntelliTrax))
            {
                dlgAbout.Show();
                Assert.AreEqual("2290-3111-2222-3333-4424", dlgAbout.Controls.Find("_btnAuiNumber", true)[0].Text);
                Assert.AreEqual("Not licensed", dlgAbout.Controls.Find("_lblLicenseStatusValue", true)[0].Text);
                Assert.IsTrue(dlgAbout.Controls.Find("_btnRegister", true)[0].Visible);
                Assert.IsTrue(dlgAbout.Controls.Find("_lblCopyright", true)[0].Visible);
            }
        }

        // The level in the install's AUI (its last two digits) selects the edition: 24 = ICC profiling.
        [Test]
        public void ApplicationModeFromAUILevel()
        {
            WriteAlraLioIni("IntelliTrax", "2290-3000-0000-0000-0024");
            // Cleared before the update so no settings read from an earlier ini apply.
            ConfigurationSettingsFactory.SetConfigurationSettings(null);

            ATSIIAppsHelper.UpdateApplicationMode(EApplicationType.IntelliTrax);

            Assert.IsTrue(ApplicationOptions.IsProfilingAUIEnable());
            Assert.IsFalse(ApplicationOptions.IsDensityOnly());
            Assert.IsTrue(ConfigurationSettingsFactory.GetConfigurationSettings(EApplicationType.IntelliTrax).IsG7Enabled());
        }

        // EasyTrax is the Capricorn product: the CTX database instance and the EasyTrax ink-well tables.
        [Test]
        public void EasyTraxIsCapricorn()
        {
            WriteAlraLioIni("EasyTrax", "2223-1000-0000-0000-0000");
            ConfigurationSettingsFactory.SetConfigurationSettings(null);

            ATSIIAppsHelper.UpdateApplicationMode(EApplicationType.EasyTrax);

            Assert.AreEqual("(local)\\CTX", ATSIIAppsHelper.GetDatabaseConnectionString(new FolderINIFileFactory(_strDir), EApplicationType.EasyTrax));
            // Non-perfected presses get 6 ink wells in this edition.
            Assert.AreEqual(6, ApplicationOptions.MaximumNumberOfSupportedInkwells(PressInterface.EPressType.PRESS_NONPERFECTED));
        }

        // The AUI is kept in AlraLio.ini under the product's section; a wrong one is refused.
        [Test]
        public void InstallInfoKeepsAUI()
        {
            var installInfo = new InstallInfo(EApplicationType.EasyTrax);
            Assert.AreEqual("2223-1000-0000-0000-0000", installInfo.AUI);

            // The setter writes to the ini file; the fresh InstallInfo objects below read it back
            // from disk.
            installInfo.AUI = "2223-1456-7890-1234-5610";

            // The first five digits with the dash dropped give 22231; the last two give version
            // 10.
            Assert.AreEqual("22231", new InstallInfo(EApplicationType.EasyTrax).ProductCode);
            Assert.AreEqual("10", new InstallInfo(EApplicationType.EasyTrax).AUIVersion);
            StringAssert.Contains("[EasyTrax]", File.ReadAllText(Path.Combine(_strDir, "AlraLio.ini")));
            // A different product prefix is refused with ArgumentException, and the stored AUI
            // stays unchanged.
            Assert.Throws<ArgumentException>(() => installInfo.AUI = "2290-3456-7890-1234-5610");
            Assert.AreEqual("2223-1456-7890-1234-5610", installInfo.AUI);
        }

        // A saved password logs in at once; otherwise the one entered in the login dialog is checked
        // against the data source.
        [Test]
        public void AuthenticateWithSavedOrEnteredPassword()
        {
            var factory = new MemoryPasswordDataSourceFactory("secret");
            var errors = new ErrorCollector();

            // A saved password that matches logs in with no dialogs, so both views and the parent
            // can be null.
            Assert.IsTrue(ATSIIAppsHelper.Authenticate("secret", null, null, factory, errors, null));
            Assert.IsTrue(Authenticate(factory, errors, new UserAtPasswordEntry("secret"), new UserAtPasswordChange()));
            Assert.IsFalse(Authenticate(factory, errors, new UserAtPasswordEntry("guess"), new UserAtPasswordChange()));
            // The collector is shared by all three calls, so the count of 1 also shows the two
            // logins raised nothing.
            Assert.AreEqual(1, errors.Messages.Count);
        }

        // Changing the password from the login dialog stores the new one (encrypted) and logs in.
        [Test]
        public void ChangePasswordFromLogin()
        {
            var factory = new MemoryPasswordDataSourceFactory("old");
            var errors = new ErrorCollector();

            // Nothing is typed; the change button is pressed and the change dialog supplies old,
            // new and confirmation.
            Assert.IsTrue(Authenticate(factory, errors, new UserAtPasswordEntry("", "_btnChangePassword"), new UserAtPasswordChange("old", "new1", "new1")));

            Assert.IsTrue(factory.DataSource.ValidatePassword("new1"));
            Assert.IsFalse(factory.DataSource.ValidatePassword("old"));
            // The stored text must differ from the plain new password.
            Assert.AreNotEqual("new1", factory.DataSource.StoredText);
            CollectionAssert.IsEmpty(errors.Messages);
        }

        // The change is refused when the current password is wrong or the new ones differ.
        [Test]
        public void ChangePasswordRefused()
        {
            // The logic is driven directly, without dialogs.
            var dataSource = new MemoryPasswordDataSourceFactory("old").CreatePasswordDataSource(new SimpleEncryptionEmptyStringSupport());
            var logic = new ChangePasswordLogic(new PasswordModel(dataSource));

            Assert.AreEqual(EChangePasswordState.INVALID, logic.UpdatePassword("wrong", "new1", "new1"));
            Assert.AreEqual(EChangePasswordState.MISMATCH, logic.UpdatePassword("old", "new1", "new2"));
            // Neither refused change may alter the stored password.
            Assert.IsTrue(dataSource.ValidatePassword("old"));
        }

        private static bool Authenticate(PasswordDataSourceFactory factory, IErrorShower errors, DlgPasswordEntry enterView, DlgPasswordChange changeView)
        {
            // The parent and both views are disposed once Authenticate returns.
            using (var parent = new Form())
            using (enterView)
            using (changeView)
            {
                // "not saved" never matches the stored password, so the login dialog path is
                // taken.
                return ATSIIAppsHelper.Authenticate("not saved", changeView, enterView, factory, errors, parent);
            }
        }

        // Culture and keyboard come from ATSII.ini.
        [Test]
        public void CultureAndKeyboardFromIni()
        {
            CultureInfo original = Thread.CurrentThread.CurrentCulture;
            CultureInfo originalUI = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // VirtualKeyboardSetting 0 gives the hardware keyboard and 1 the virtual one, as
                // asserted.
                ATSIIAppsHelper.LoadCultureSettings(WriteATSIIIni("[Default]\nCulture=de-DE\nVirtualKeyboardSetting=0\n"));
                Assert.AreEqual("de-DE", CultureManager.Culture.Name);
                Assert.AreEqual(EKeyboardType.Hardware, GetKeyboardType());

                // an unknown culture is logged and left; the keyboard is still read
                ATSIIAppsHelper.LoadCultureSettings(WriteATSIIIni("[Default]\nCulture=no-such-culture\nVirtualKeyboardSetting=1\n"));
                Assert.AreEqual("de-DE", CultureManager.Culture.Name);
                Assert.AreEqual(EKeyboardType.Virtual, GetKeyboardType());
            }
            finally
            {
                CultureManager.SetCurrentCulture(original);
                Thread.CurrentThread.CurrentUICulture = originalUI;
                // Puts back the virtual keyboard for the tests that follow.
                VirtualKeyboardFactory.SetKeyboardType(EKeyboardType.Virtual);
            }
        }

        private static EKeyboardType GetKeyboardType()
        {
            // KeyboardType is static and non-public, so it is read through reflection; if it is
            // renamed, GetProperty returns null and this throws NullReferenceException.
            return (EKeyboardType)typeof(VirtualKeyboardFactory).GetProperty("KeyboardType", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null);
        }

        // Instrument error codes become messages; unknown codes are shown with their number.
        [Test]
        public void ErrorStrings()
        {
            var resources = ResourceBundleATSIICore.GetResourceBundle();
            Assert.AreEqual("Instrument needs calibration", ATSIIAppsHelper.GetErrorString(resources, 20489));
            // The unknown code is given back inside a generic text with its number.
            Assert.AreEqual("Instrument Error. Error Code: 7", ATSIIAppsHelper.GetErrorString(resources, 7));
        }

        // Test mode keeps the automatic job; key-zone events go to the virtual folder's result file.
        [Test]
        public void TestModeLogsKeyZoneEvents()
        {
            string strCurrentDirectory = Environment.CurrentDirectory;
            // The log path resolves against the current folder, so it is moved into the test
            // folder and restored in finally.
            Environment.CurrentDirectory = _strDir;
            try
            {
                ATSIIAppsHelper.SetTestMode(true, "", "Template", "Project", "Job", "V1", true);
                ATSIIAppsHelper.LogEvent("zone 3 done");

                Assert.IsTrue(ATSIIAppsHelper.IsTestMode() && ATSIIAppsHelper.IsKeyZoneTest() && ATSIIAppsHelper.IsAutoJob());
                Assert.AreEqual("4900", ATSIIAppsHelper.GetTestModePort());
                // the product writes to C:\ProgramData\...; on this platform that path lies in the current folder
                string strLog = Path.Combine(_strDir, @"C:\ProgramData\Vendor\IntelliTrax\KeyZoneResults\V1.txt");
                // "Start" is written when test mode is switched on, before the logged event.
                CollectionAssert.AreEqual(new[] { "Start", "zone 3 done" }, File.ReadAllLines(strLog));
            }
            finally
            {
                ATSIIAppsHelper.SetTestMode(false, null, "", "", "", "", false);
                Environment.CurrentDirectory = strCurrentDirectory;
            }
        }

        // The help launcher starts the help file it is given.
        [Test]
        public void HelpLauncherStartsHelpFile()
        {
            string strMarker = Path.Combine(_strDir, "opened");
            string strHelp = Path.Combine(_strDir, "help.sh");
            // Needs /bin/sh and chmod; the script only writes the marker file.
            File.WriteAllText(strHelp, "#!/bin/sh\necho opened > '" + strMarker + "'\n");
            using (Process chmod = Process.Start("chmod", "+x '" + strHelp + "'"))
            {
                chmod.WaitForExit();
            }

            new HelpLauncher(strHelp).LaunchHelp();

            // Polls for up to 100 × 50 ms = 5 s, since the script may run after LaunchHelp
            // returns.
            for (int i = 0; i < 100 && !File.Exists(strMarker); i++)
            {
                Thread.Sleep(50);
            }
            Assert.IsTrue(File.Exists(strMarker));
        }

        // A licence key typed in the register dialog is handed on (LicenseKeyEnteredEvent, LicenseKey) to the
        // install's licence, joined here as a registration program joins them (the library holds no controller
        // for IRegisterView); no key is accepted, so the licence stays unlicensed and the licence check still refuses.
        [Test]
        public void LicenceKeyEnteredStaysUnlicensed()
        {
            var installInfo = new InstallInfo(EApplicationType.IntelliTrax);
            IAUIInfo auiInfo = new AUIInfoFactory().GetAUIInfo(installInfo, new AUIUtility(new BelreroApplicationLevel(), EApplicationType.IntelliTrax));
            string strRegistered = null;
            using (var dlgRegister = new FrmRegister())
            {
                IRegisterView view = dlgRegister;
                // Subscribed before the key text is set, because setting it raises the event.
                view.LicenseKeyEnteredEvent += () =>
                {
                    strRegistered = view.LicenseKey;
                    auiInfo.Register(strRegistered);
                };
                dlgRegister.Show();
                dlgRegister.Controls.Find("_edtbxLicenseKey", true)[0].Text = "ABCD-EFGH-IJKL-MNOP-QRST";
            }

            Assert.AreEqual("ABCD-EFGH-IJKL-MNOP-QRST", strRegistered);
            Assert.AreEqual(ELicenseStatus.NotLicensed, auiInfo.LicenseStatus);
            Assert.IsFalse(ATSIIAppsHelper.IsLicenseValid(typeof(StartTests), EApplicationType.IntelliTrax, false, null));
        }

        /// <summary>
        /// Ini files come from the test folder and logs go to its Logs subfolder.
        /// </summary>
        private class FolderFileLocationHelper : FileLocationHelper
        {
            private readonly string _strDir;

            public FolderFileLocationHelper(string strDir)
                : base(false, EApplicationType.IntelliTrax, false)
            {
                _strDir = strDir;
            }

            public override string GetINIFileDirectory()
            {
                return _strDir;
            }

            public override string GetLogFileDirectory()
            {
                return Path.Combine(_strDir, "Logs");
            }
        }

        private class FolderINIFileFactory : INIFileFactory
        {
            public FolderINIFileFactory(string strDir)
                : base(strDir)
            {
            }
        }

        // The password as the database keeps it: encrypted text, the empty password when none was set.
        private class MemoryPasswordDataSource : IPasswordDataSource
        {
            private readonly SimpleEncryptionEmptyStringSupport _encryption;
            public string StoredText;

            public MemoryPasswordDataSource(SimpleEncryptionEmptyStringSupport encryption, string strPassword)
            {
                _encryption = encryption;
                StoredText = encryption.Encrypt(strPassword);
            }

            public void ChangePassword(string strPassword)
            {
                StoredText = _encryption.Encrypt(strPassword);
            }

            public bool ValidatePassword(string strPassword)
            {
                // The stored text is decrypted and compared by exact string equality.
                return _encryption.Decrypt(StoredText) == strPassword;
            }
        }

        private class MemoryPasswordDataSourceFactory : PasswordDataSourceFactory
        {
            private readonly string _strPassword;
            public MemoryPasswordDataSource DataSource;

            public MemoryPasswordDataSourceFactory(string strPassword)
            {
                _strPassword = strPassword;
            }

            public override IPasswordDataSource CreatePasswordDataSource(SimpleEncryptionEmptyStringSupport encryption)
            {
                // Created on the first call and reused later, so DataSource is the same object the
                // login code changed; the encryption given on later calls is ignored.
                DataSource = DataSource ?? new MemoryPasswordDataSource(encryption, _strPassword);
                return DataSource;
            }
        }

        private class ErrorCollector : IErrorShower
        {
            public readonly List<string> Messages = new List<string>();

            /// <summary>
            /// Only the message is kept.
            /// </summary>
            public void PopupErrorMessageBox(Exception ex)
            {
                Messages.Add(ex.Message);
            }
        }

        // The user at the login dialog: types a password and presses a button; closes the dialog if it is still open.
        private class UserAtPasswordEntry : DlgPasswordEntry
        {
            private readonly string _strTyped;
            private readonly string _strButton;

            public UserAtPasswordEntry(string strTyped, string strButton = "_btnSubmitPassword")
            {
                _strTyped = strTyped;
                _strButton = strButton;
            }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                // The control named _btnPassword carries the typed password.
                Controls.Find("_btnPassword", true)[0].Text = _strTyped;
                InvokeOnClick(Controls.Find(_strButton, true)[0], EventArgs.Empty);
                // The click may already have closed the dialog; Close is called only while it is
                // still visible.
                if (Visible)
                {
                    Close();
                }
            }
        }

        // The user at the change password dialog: types the three passwords and submits them.
        private class UserAtPasswordChange : DlgPasswordChange
        {
            private readonly string[] _typed;

            public UserAtPasswordChange(params string[] typed)
            {
                _typed = typed;
            }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                // Needs three entries: current, new and confirmation; the empty instances used
                // where no change is made throw here if the dialog is ever shown.
                CurrentPassword = _typed[0];
                ChangedPassword = _typed[1];
                ChangedPasswordValidate = _typed[2];
                InvokeOnClick(Controls.Find("_btnSubmitPassword", true)[0], EventArgs.Empty);
                if (Visible)
                {
                    Close();
                }
            }
        }
    }
}
