// Stand-in for the vendor library AlraLio.Utility (About box): the controller that fills an About view with
// application, installation and licence data and handles AUI changes and registration, and the process
// starter and registration program data it uses.
using System;
using System.Diagnostics;
using System.IO;
using AlraLio.Utility.Application;
using AlraLio.Utility.AUI;
using AlraLio.Utility.Installer;

namespace AlraLio.Utility
{
    public class ProcessFactory
    {
        public virtual Process Start(string strFileName, string strArguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(strFileName, strArguments ?? string.Empty);
            info.UseShellExecute = true;
            return Process.Start(info);
        }
    }

    // The licence registration program that comes with the applications.
    public class LicenseRegistrationAppInfo
    {
        public const string EXECUTABLE_NAME = "LicenseRegistration.exe";

        public virtual string ExecutablePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, EXECUTABLE_NAME); }
        }

        public virtual string GetArguments(string strProductName, string strAUI)
        {
            return string.Format("/product \"{0}\" /aui \"{1}\"", strProductName, strAUI);
        }
    }

    public class AboutController
    {
        private readonly IAbout _view;
        private readonly IApplicationInformation _appInformation;
        private readonly IInstallInfo _installInfo;
        private readonly IAUIInfo _auiInfo;
        private readonly bool _bAllowRegistration;
        private readonly ProcessFactory _processFactory;
        private readonly LicenseRegistrationAppInfo _registrationAppInfo;

        public AboutController(IAbout view, IApplicationInformation appInformation, IInstallInfo installInfo, IAUIInfo auiInfo,
            bool bAllowRegistration, ProcessFactory processFactory, LicenseRegistrationAppInfo registrationAppInfo)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            _view = view;
            _appInformation = appInformation;
            _installInfo = installInfo;
            _auiInfo = auiInfo;
            _bAllowRegistration = bAllowRegistration;
            _processFactory = processFactory ?? new ProcessFactory();
            _registrationAppInfo = registrationAppInfo ?? new LicenseRegistrationAppInfo();

            _view.VisibleChangedEvent += UpdateView;
            _view.AUIChangedEvent += OnAUIChanged;
            _view.RegisterRequestEvent += OnRegisterRequest;
            UpdateView();
        }

        private void UpdateView()
        {
            if (_appInformation != null)
            {
                _view.ApplicationName = _appInformation.ApplicationName;
                _view.ApplicationVersion = _appInformation.ApplicationVersion;
            }
            if (_installInfo != null)
            {
                _view.AUI = _installInfo.AUI;
            }
            bool bLicensed = true;
            if (_auiInfo != null)
            {
                bLicensed = _auiInfo.LicenseStatus == ELicenseStatus.Valid;
                _view.LicenseStatus = DescribeLicenseStatus(_auiInfo.LicenseStatus);
                _view.RemainingDays = _auiInfo.RemainingDays;
            }
            _view.RegisterInformationVisible = !bLicensed;
            _view.RegisterVisible = _bAllowRegistration && !bLicensed;
            _view.AllowAUIEdit = _bAllowRegistration;
        }

        private static string DescribeLicenseStatus(ELicenseStatus status)
        {
            switch (status)
            {
                case ELicenseStatus.Valid:
                    return "Licensed";
                case ELicenseStatus.Expired:
                    return "Expired";
                default:
                    return "Not licensed";
            }
        }

        private void OnAUIChanged(string strAUI)
        {
            try
            {
                if (_installInfo != null)
                {
                    _installInfo.AUI = strAUI;
                }
            }
            catch (Exception ex)
            {
                _view.BroadcastError(ex);
            }
            UpdateView();
        }

        private void OnRegisterRequest()
        {
            try
            {
                string strProgram = _registrationAppInfo.ExecutablePath;
                if (!File.Exists(strProgram))
                {
                    _view.ShowMessage(string.Format("The licence registration program [{0}] was not found.", strProgram), "Registration");
                    return;
                }
                string strName = _appInformation != null ? _appInformation.ApplicationName : string.Empty;
                string strAUI = _installInfo != null ? _installInfo.AUI : string.Empty;
                using (_processFactory.Start(strProgram, _registrationAppInfo.GetArguments(strName, strAUI)))
                {
                }
            }
            catch (Exception ex)
            {
                _view.BroadcastError(ex);
            }
        }
    }
}
