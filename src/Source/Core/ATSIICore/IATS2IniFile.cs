/*
 * Settings store with getter and setter pairs for logging, the tutorial-on-startup flag, the
 * handheld cal space mismatch warning, and island mode with its cache folder and subscriptions. It
 * also offers read-only access to custom processes, culture, virtual keyboard type and the
 * pass/fail image flag.
 */
using System.Globalization;
using System.Collections.Generic;
using AlraLio.UI.VirtualKeyboard;

namespace ATSIICore
{
    public interface IATS2IniFile
    {
        bool IsLoggingOn();
        void SetLoggingOn(bool value);
        #region Post Scan Values
        CustomProcess[] GetCustomProcesses();
        #endregion

        CultureInfo GetCultureInfo();

        EKeyboardType GetVirtualKeyboardType();

        bool IsLaunchEditorsTutorialOnStartup();
        void SetLaunchEditorsTutorialOnStartup(bool enabled);

        bool ShowHandheldCalSpaceMismatchWarning();
        void SetShowHandheldCalSpaceMismatchWarning(bool showWarning);

        bool IsPantoneLiveIslandModeActive();
        void SetPantoneLiveIslandMode(bool enabled);
        string GetPantoneLiveCacheFolder();
        void SetPantoneLiveCacheFolder(string folder);
        /// <summary>
        /// Subscriptions are read and written as a whole IList&lt;string&gt;, not item by item.
        /// </summary>
        IList<string> GetPantoneLiveSubscriptions();
        void SetPantoneLiveSubscriptions(IList<string> subscriptions);

        /// <summary>
        /// Read-only: unlike the other bool flags here, it has no setter.
        /// </summary>
        bool IsHidePassFailImages();
    }
}
