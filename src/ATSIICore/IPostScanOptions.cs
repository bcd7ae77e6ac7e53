namespace ATSIICore
{
    public interface IPostScanOptions
    {
        /// <summary>
        /// Generic writers for settings not covered by the typed members below; SetValue takes
        /// strings and SetBool takes a bool.
        /// </summary>
        void SetValue(string appName, string keyName, string value);

        void SetBool(string section, string key, bool value);

        void SetSDFFileName(string fileName);

        /// <summary>
        /// Is SDF append mode enabled?
        /// </summary>
        /// <returns></returns>
        bool IsSDFAppendMode();

        /// <summary>
        /// If value is true, it will be saved to all instance of ATS
        /// </summary>
        /// <returns></returns>
        void SetSDFAppendMode(bool isEnabled);

        bool IsSDFPrintOnAfterScan();
        bool IsSDFPrintStartMode();
        void SetSDFPrintStartModeEnabled(bool isTurnedOn);
        /// <summary>
        /// One calibration-standard tag flag per output type (SDF, SVF, TVF, PCPO and CLF), each
        /// with a setter below.
        /// </summary>
        bool IsTagSDFCalibrationStandard();
        bool IsTagSVFCalibrationStandard();
        bool IsTagTVFCalibrationStandard();
        bool IsTagPCPOCalibrationStandard();
        bool IsTagCLFCalibrationStandard();

        string GetSDFFileName();
        string GetSDFJobPath();

        /// <summary>
        /// If value is true, it will be saved to all instance of ATS
        /// </summary>
        /// <param name="value"></param>
        void SetSDFPrintOnAfterScan(bool value);

        /// <summary>
        ///  This is the file name of the most recently scanned file and is needed for batch scanning.
        ///  file name will be automatically updated in m_iniFile when Post Scan is on
        /// </summary>
        /// <param name="value"></param>
        void SetSDFFileNameLast(string value);

        void SetSDFJobPath(string value);

        void SetIsTagSDFCalibrationStandard(bool isEnabled);

        void SetIsTagSVFCalibrationStandard(bool isEnabled);

        void SetIsTagTVFCalibrationStandard(bool isEnabled);

        void SetIsTagPCPOCalibrationStandard(bool isEnabled);

        void SetIsTagCLFCalibrationStandard(bool isEnabled);

        string GetSDFFileNameLast();

        bool GetIsTVFOnAfterScan();

        bool IsTVFTargetMode();

        /// <summary>
        /// If value is true, it will be saved to all instance of ATS
        /// </summary>
        /// <param name="value"></param>
        void SetIsTVFOnAfterScan(bool value);

        string GetTVFFileDirectory();
        /// <summary>
        /// If value is true, it will be saved to all instance of ATS
        /// </summary>
        /// <param name="value"></param>
        void SetTVFFileDirectory(string value);

        bool GetIsXMLOnAfterScan();
        /// <summary>
        /// If value is true, it will be saved to all instance of ATS
        /// </summary>
        /// <param name="value"></param>
        void SetIsXMLOnAfterScan(bool value);

        string GetXMLFileDirectory();
        /// <summary>
        /// If value is true, it will be saved to all instance of ATS
        /// </summary>
        /// <param name="value"></param>
        void SetXMLFileDirectory(string value);

        bool IsSVFPrintOnAfterScan();
        /// <summary>
        /// If value is true, it will be saved to all instance of ATS
        /// </summary>
        /// <param name="value"></param>
        void SetIsSVFOnAfterScan(bool value);

        bool GetIsPCPOOnAfterScan();
        /// <summary>
        /// If value is true, it will be saved to all instance of ATS
        /// </summary>
        /// <param name="value"></param>
        void SetIsPCPOOnAfterScan(bool value);

        string GetSVFFileDirectory();
        /// <summary>
        /// The parameter is named fileName, but this pairs with GetSVFFileDirectory above.
        /// </summary>
        void SetSVFFileDirectory(string fileName);

        bool GetSVFOutputManagedZonesAsDuds();

        /// <summary>
        /// CLF output settings are read-only through this interface; only the CLF tag flag has a
        /// setter.
        /// </summary>
        bool IsCLFOnAfterScan();

        bool LaunchCLCAfterTarTolChange();

        string GetCLFFileName();

        bool IsContinuousMeasurementModeOn();

        /// <summary>
        /// IATS2IniFile also has IsLoggingOn; this interface has no setter for it.
        /// </summary>
        bool IsLoggingOn();

        string GetPCPODirectory();

        void SetPCPODirectory(string directory);

        /// <summary>
        /// A read-only flag; this interface has no setter for it.
        /// </summary>
        bool IsMakeCopyOfPreviousSVFFile();
    }
}
