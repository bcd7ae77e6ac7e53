using System;
using System.IO;
using System.Windows.Forms;
using AlraLio.ATSIICore.Installer;
using AlraLio.ATSIICore.Installer.UI;
using AlraLio.Utility.Application;
using AlraLio.Utility.AUI;
using ATSIICore.Installer.Views;
using NUnit.Framework;

namespace ATSIICore.Tests.Start
{
    // The About box's registration side: the vendor copyright (CopyriteController) and the register dialog
    // (FrmRegister). The licence check (AUIInfo stand-in, always unlicensed) stays in force.
    [TestFixture]
    public class RegisterTests
    {
        private string _strDir;
        private string _strWinDir;

        [SetUp]
        public void SetUp()
        {
            _strDir = Path.Combine(Path.GetTempPath(), "RegisterTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_strDir);
            // InstallInfo reads AlraLio.ini from the Windows folder: the kernel32 stand-in answers WINDIR
            _strWinDir = Environment.GetEnvironmentVariable("WINDIR");
            Environment.SetEnvironmentVariable("WINDIR", _strDir);
        }

        [TearDown]
        public void TearDown()
        {
            Environment.SetEnvironmentVariable("WINDIR", _strWinDir);
            Directory.Delete(_strDir, true);
        }

        // Job 1: on an unlicensed install that is not Belrero's, the About box offers Register and shows the vendor copyright.
        [Test]
        public void AboutBoxOffersRegisterWithCopyright()
        {
            using (Form dlgAbout = ATSIIAppsHelper.CreateAboutBox(typeof(RegisterTests), EApplicationType.IntelliTrax))
            {
                dlgAbout.Show();
                Assert.IsTrue(dlgAbout.Controls.Find("_btnRegister", true)[0].Visible);
                Assert.IsTrue(dlgAbout.Controls.Find("_lblCopyright", true)[0].Visible);
            }
        }

        // Job 1: a licence key typed in the register dialog is handed on (LicenseKeyEnteredEvent, LicenseKey) to the
        // install's licence, joined here as a registration program joins them (the first commit holds no controller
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
            Assert.IsFalse(ATSIIAppsHelper.IsLicenseValid(typeof(RegisterTests), EApplicationType.IntelliTrax, false, null));
        }
    }
}
