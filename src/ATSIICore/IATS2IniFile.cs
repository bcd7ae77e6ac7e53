/*
 * Declares the settings contract that ATS2IniFile implements over ATSII.ini, together with the
 * CustomProcess holder returned by GetCustomProcesses. Most members are get/set pairs for a single
 * stored key; the rest expose the underlying reader and raw section/key access, and read or write
 * 31-value colors, tag lists and parsed numbers.
 */
using AlraLio.UI.VirtualKeyboard;
using AlraLio.Utility.IniFile;

namespace ATSIICore
{
    public interface IATS2IniFile
    {
        string GetLastColorBarTopLocation();
        string GetLastColorBarBottomLocation();

        void SetLastColorBarTopLocation(string colorBarTopLocation);
        void SetLastColorBarBottomLocation(string colorBarBottomLocation);

        EKeyboardType GetVirtualKeyboardType();

        /// <summary>
        /// Exposes the implementation's underlying reader, so callers can reach keys that have no
        /// dedicated accessor.
        /// </summary>
        IINIFile INIReader { get; }

        /// <summary>
        /// Raw writes addressed by section and key; parameter names differ from the
        /// implementation's but their order is the same.
        /// </summary>
        void SetValue(string strAppName, string strKeyName, string strValue);
        void SetBool(string strSection, string strKey, bool bValue);

        bool GetIsSVFOnAfterScan();
        bool GetSVFOutputManagedZonesAsDuds();
        void SetIsSVFOnAfterScan(bool value);

        bool IsMakeCopyOfPreviousSVFFile();

        void SetIsPCPOOnAfterScan(bool value);

        bool GetShowTaskBar();
        void SetShowTaskBar(bool value);

        /// <summary>
        /// In the implementation, the stored integer, or 1 when the text does not parse.
        /// </summary>
        int GetPerfectingStartOnBottom();

        /// <summary>
        /// Seconds; the implementation returns 180 when the value is absent, non-numeric or not
        /// positive.
        /// </summary>
        int GetDefaultMeasurementTimeOutS();

        string GetDefaultJobToLoad();

        string GetDefaultJobName();

        bool GetIsTVFOnAfterScan();
        void SetIsTVFOnAfterScan(bool value);

        // IsXMLOnAfterScan
        bool GetIsXMLOnAfterScan();
        void SetIsXMLOnAfterScan(bool value);
        
        bool IsSDFPrintOnAfterScan();
        void SetSDFPrintOnAfterScan(bool value);

        bool IsSDFPrintStartMode();
        void SetSDFPrintStartModeEnabled(bool isTurnedOn);

        bool IsSDFAppendMode();
        void SetSDFAppendMode(bool isEnabled);

        void SetSDFJobPath(string path);

        bool IsTagSDFCalibrationStandard();
        void SetIsTagSDFCalibrationStandard(bool isTagEnabled);

        bool IsTagSVFCalibrationStandard();
        void SetIsTagSVFCalibrationStandard(bool isTagEnabled);

        bool IsTagTVFCalibrationStandard();
        void SetIsTagTVFCalibrationStandard(bool isTagEnabled);

        bool IsTagPCPOCalibrationStandard();
        void SetIsTagPCPOCalibrationStandard(bool isTagEnabled);

        bool IsTagCLFCalibrationStandard();
        void SetIsTagCLFCalibrationStandard(bool isTagEnabled);

        string GetSDFJobPath();

        string GetSDFFileName();
        void SetSDFFileName(string fileName);

        string GetSDFFileNameLast();
        void SetSDFFileNameLast(string value);

        bool IsSVFPrintOnAfterScan();

        bool GetIsPCPOOnAfterScan();

        string GetSVFFileDirectory();
        void SetSVFFileDirectory(string fileName);

        string GetImportFileDirectory();
        void SetImportFileDirectory(string fileName);

        string GetPCPODirectory();
        void SetPCPODirectory(string directory);

        string GetTVFFileDirectory();
        void SetTVFFileDirectory(string fileName);

        string GetXMLFileDirectory();
        void SetXMLFileDirectory(string directory);
        

        bool IsTVFTargetMode();

        bool ShowSystemToolConfigurationMessage();
        void SetShowSystemToolConfigurationMessage(bool bValue);

        bool ShowHandheldCalSpaceMismatchWarning();
        void SetShowHandheldCalSpaceMismatchWarning(bool showWarning);

        bool ShowHandheldMeasurementStartMessage();
        void SetShowHandheldMeasurementStartMessage(bool showIt);

        bool GetBool(string section, string key, bool defaultValue);

        /// <summary>
        /// Tag lists hold at most 18 strings, read in index order until the first empty one.
        /// </summary>
        System.Collections.ArrayList GetJobTags();

        System.Collections.ArrayList GetSheetTags();

        string GetCLFFileName();
        void SetCLFFileName(string fileName);

        bool IsCLFOnAfterScan();
        void SetIsCLFOnAfterScan(bool value);

        bool LaunchCLCAfterTarTolChange();
        void SetLaunchCLCAfterTarTolChange(bool launchEnabled);

        bool IsContinuousMeasurementModeOn();
        void SetContinuousMeasurementModeOn(bool value);

        bool IsLoggingOn();
        bool CreatePatternRecTestFiles();

        void SetLoggingOn(bool value);

        /// <summary>
        /// Color arrays hold exactly 31 values; the setters throw for any other length or for null.
        /// </summary>
        void SetBlackProcessColor(double[] refls);
        void SetCyanProcessColor(double[] refls);
        void SetMagentaProcessColor(double[] refls);
        void SetYellowProcessColor(double[] refls);

        double[] GetBlackProcessColor();
        double[] GetCyanProcessColor();
        double[] GetMagentaProcessColor();
        double[] GetYellowProcessColor();
        /// <summary>
        /// Inkwell numbers run from 1 to 16; numbers outside that range throw ArgumentException in
        /// all three inkwell members.
        /// </summary>
        double[] GetColorBarInkWellColor(int inkwell);
        void SetColorBarInkWellColor(int inkwell, double[] refls);
        void RemoveColorBarInkWellColor(int inkwell);

        System.Globalization.CultureInfo GetCultureInfo();

        string GetPrinterName();
        string GetLabelPrinterName();

        void SetDynamicG7(bool dynamicG7);
        bool GetDynamicG7();

        void SetSCCA(bool scca);
        bool GetSCCA();

        void SetDisplayPrecision(bool bDisplayPrecision);
        bool GetDisplayPrecision();

        void StoreJobTags(System.Collections.ArrayList alTags);

        void StoreSheetTags(System.Collections.ArrayList alTags);

        void StoreLicenseKey(string strLicenseKey);

        string GetLicenseKey();

        void SetVirtualKeyBoardType(EKeyboardType keyBoardType);

        void SetCulture(string culture);

        void SetPrinterName(string printerName);
        void SetLabelPrinterName(string printerName);

        bool GetUseActualModeForSheetReport();
        void SetUseActualModeForSheetReport(bool value);

        double[] GetPaperValues();

        /// <summary>
        /// Empty when no post-measurement application is configured, otherwise a single entry.
        /// </summary>
        CustomProcess[] GetCustomProcesses();

        bool IsHidePassFailImages();

        bool IsLaunchEditorsTutorialOnStartup();
        void SetLaunchEditorsTutorialOnStartup(bool enabled);

        bool IsPantoneLiveIslandModeActive();
        void SetPantoneLiveIslandMode(bool enabled);

        string GetPantoneLiveCacheFolder();
        void SetPantoneLiveCacheFolder(string folder);

        /// <summary>
        /// Subscriptions are stored as one comma-joined string and split again on read.
        /// </summary>
        System.Collections.Generic.IList<string> GetPantoneLiveSubscriptions();
        void SetPantoneLiveSubscriptions(System.Collections.Generic.IList<string> subscriptions);

        bool ShowEnableXRGAMessage();

        void SetShowEnableXRGAMessage(bool showIt);
    }

    /// <summary>
    /// Pair of an application path and the directory to run it in, filled by GetCustomProcesses
    /// from the Default section; both fields are readonly, so a pair cannot change once built.
    /// </summary>
    public class CustomProcess
    {
        public readonly string ApplicationPath;
        /// <summary>
        /// When no directory is stored, GetCustomProcesses sets this to the directory part of
        /// ApplicationPath.
        /// </summary>
        public readonly string WorkingDirectory;
        public CustomProcess(string applicationPath, string workingDirectory)
        {
            ApplicationPath = applicationPath;
            WorkingDirectory = workingDirectory;
        }
    }

}
