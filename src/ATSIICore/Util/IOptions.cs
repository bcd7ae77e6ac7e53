/*
 * Splits program settings into narrow interfaces, so each consumer sees only the settings it reads
 * or writes. One settings class can implement several of these interfaces. Members declared with
 * the same signature in more than one interface are then satisfied by a single public method
 * unless implemented explicitly; examples are the cal-space type pair, the system measurement
 * conditions, GetBelreroInboxDirectory and ShouldCreateScanFile. A few getters take an isBelrero
 * or isBelreroJob argument, so the caller supplies the job kind on each call. Settings appear both
 * as Get/Set methods and as properties, with no single convention.
 */
using ColorBar;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Util
{
    /// <summary>
    /// The explicit values fix each member's integer, so reordering the members keeps existing
    /// numeric values. None, which is 0, is also default(EExternalJobType).
    /// </summary>
    public enum EExternalJobType
    {
        None = 0,
        ColorCert = 1,
        Jdf = 2,
        Belrero = 3,
    }

    /// <summary>
    /// Write-only: consumers can set the output spec string, but this interface has no getter for
    /// it.
    /// </summary>
    public interface ICBRLogFileOutput
    {
        void SetCBRLogFileOutputSpec(string strCBRLogFileOutputSpec);
    }

    public interface IExternalJobOptions
    {
        EExternalJobType GetExternalJobType(bool isBelrero);
        void SetExternalJobType(EExternalJobType externalJobType);
        string GetColorCertExternalJobDirectory();
        string GetBelreroInboxDirectory();
        void SetColorCertExternalJobDirectory(string directory);
        void SetBelreroInboxDirectory(string directory);
    }

    public interface IInkShiftOptions
    {
        bool GetInkBumpEnabled(bool isBelreroJob);
    }

    /// <summary>
    /// Repeats four members of IInstrumentOptions with identical signatures, so a class
    /// implementing both answers them with the same methods unless it implements one explicitly.
    /// </summary>
    public interface IInstrumentCalSpaceOptions
    {
        ECalSpaceType GetCalSpaceStandardType();
        void SetCalSpaceStandardType(ECalSpaceType calSpaceType);
        ECalSpaceType GetITXCalSpaceStandardType();
        void SetITXCalSpaceStandardType(ECalSpaceType calSpaceType);
    }

    public interface IInstrumentOptions
    {
        string GetInstrumentName();
        void SetInstrumentName(string name);
        /// <summary>
        /// The getter returns a string while SetInstrumentPort takes an int, so reading back a port
        /// that was set requires a conversion.
        /// </summary>
        string GetInstrumentPort();
        void SetInstrumentPort(int number);
        string GetCapricornName();
        void SetCapricornInstrumentName(string name);
        /// <summary>
        /// Returns uint while SetCapricornPort takes int. The name pair is likewise uneven:
        /// GetCapricornName and SetCapricornInstrumentName.
        /// </summary>
        uint GetCapricornPort();
        void SetCapricornPort(int number);
        ECalSpaceType GetCalSpaceStandardType();
        void SetCalSpaceStandardType(ECalSpaceType calSpaceType);
        ECalSpaceType GetITXCalSpaceStandardType();
        void SetITXCalSpaceStandardType(ECalSpaceType calSpaceType);
        /// <summary>
        /// Units are in the names: millimetres per second and samples per millisecond. For example,
        /// 200 mm/s is 0.2 mm per ms, which at 2 samples/ms gives 0.1 mm per sample.
        /// </summary>
        double GetSolidBarScanSpeedMMPerS();
        double GetSolidBarSampleRateSamplePerMS();
        /// <summary>
        /// Ports are keyed by EHandheldType on both the setter and GetHandheldPort, so both must
        /// use the same type.
        /// </summary>
        void SetHandheldPort(EHandheldType handheldType, string port);
        void SetIsHandheldThroughPCSerial(bool value);
        bool GetIsHandheldEnabled();
        string GetHandheldPort(EHandheldType handheldType);
        bool GetIsHandheldThroughPCSerial();
        bool GetIsHandheldSpectroEye();
        void SetIsHandheldSpectroEye(bool value);
        /// <summary>
        /// Force alignment is set as a string and read back either as that string or as a ColorBar
        /// EAlignment through GetForceAlignmentSetting.
        /// </summary>
        string GetForceAlignment();
        EAlignment GetForceAlignmentSetting();
        void SetForceAlignment(string value);
        EHandheldType GetHandheldModel();
        void SetHandheldModel(EHandheldType handheldType);
        bool IsPolarizedSystem();
        void SetIsPolarizedSystem(bool isPolarizedSystem);
        bool ConnectHandheldThroughUSB();
        void SetConnectHandheldThroughUSB(bool connectUSB);
        string GetHandheldBluetoothIdentifier();
        void SetHandheldBluetoothIdentifier(string identifier);
        bool GetFootPedalStartsVaccumOnly();
    }

    public interface IJobRemoveOptions
    {
        bool OkToRemoveJob { get; }
    }

    public interface IBelreroJobOptions
    {
        string GetBelreroInboxDirectory();
        string GetBelreroSTDLibraryName();
        string GetBelreroUSRLibraryName();
        string GetBelreroOTHERLibraryName();
        bool GetBelreroFailOnError();
        bool AllowUserSelectionOfMissingInks();
    }

    public interface IMeasurementOptions
    {
        /// <summary>
        /// Takes isBelrero, so the delay, in milliseconds as named, can differ by job kind.
        /// </summary>
        int GetVacuumWarmupSleepMS(bool isBelrero);
        ECalSpaceType GetCalSpaceTypeSystemSetting();
        void SetCalSpaceTypeSystemSetting(ECalSpaceType calSpaceType);
        /// <summary>
        /// Also declared in IPressToolOptions with the same signatures.
        /// </summary>
        DeviceMeasurementCondition GetSystemColorimetricMeasurementCondition();
        DeviceMeasurementCondition GetSystemDensitometricMeasurementCondition();
        void SetSystemColorimetricMeasurementCondition(DeviceMeasurementCondition value);
        void SetSystemDensitometricMeasurementCondition(DeviceMeasurementCondition value);
        void SetNetProfilerEnabled(bool isEnabled);
        bool IsNetProfilerEnabled();
        bool ForceRecognitionScan { get; set; }
        bool BarcodeRequired { get; set; }
        void SetScanningDeviceType(EScanningDeviceType scanningDeviceType);
        EScanningDeviceType GetScanningDeviceType();
    }

    public interface IMitsuOptions
    {
        string GetMitsuInboxDirectory();
        void SetClosedLoopEnabled(bool val);
        bool IsClosedLoopEnabled();
    }

    public interface IPressToolOptions
    {
        int GetMaximumSheetsAllowedInJobPerSide();
        bool IsSheetAlignmentOverrideEnabled();
        bool IsSheetAlignmentCentered();
        int GetSheetAlignmentZoneOffset();
        int GetSheetAlignmentPartialZoneOffset();
        bool ShowJobLoadingXRGAWarnings { get; set; }
        bool ShowJobLoadingMeasurementConditionWarnings { get; set; }
        bool IsG7JobSubstrateCompEnabled();
        void SetG7JobSubstrateCompEnabled(bool value);
        bool IsLaunchExternalApplicationEnabled { get; set; }
        /// <summary>
        /// The members ending in 2 form a second, separate launcher slot with its own enable flag,
        /// path and label.
        /// </summary>
        bool IsLaunchExternalApplicationEnabled2 { get; set; }
        string LaunchExternalApplicationFilePath { get; set; }
        string LaunchExternalApplicationFilePath2 { get; set; }
        string LaunchExternalApplicationLabel { get; set; }
        string LaunchExternalApplicationLabel2 { get; set; }
        bool IsPrinterEnabled { get; set; }
        bool IsLabelPrinterEnabled { get; set; }
        string PrinterName { get; set; }
        string LabelPrinterName { get; set; }
        /// <summary>
        /// Read-only here; the matching setters exist only on IMeasurementOptions.
        /// </summary>
        DeviceMeasurementCondition GetSystemColorimetricMeasurementCondition();
        DeviceMeasurementCondition GetSystemDensitometricMeasurementCondition();
        bool DisableDeleteSheetButton { get; set; }
        bool DisableDeleteBarcodedSheets { get; set; }
    }

    public interface IProfileLogFileOutput
    {
        void SetProfileLogFileOutputSpec(string strProfileLogFileOutputSpec);
    }

    /// <summary>
    /// All members are read-only: doubles for the color and delta-E tolerances, and one int for the
    /// largest allowed center patch shift.
    /// </summary>
    public interface IRecognitionColorTolerances
    {
        double GetHueTolerance();
        double GetAChromaTolerance();
        double GetLTolerance();
        double GetStockLTolerance();
        double GetStockCTolerance();
        double GetStockHTolerance();
        int GetMaxAllowedCenterPatchShift();
        double GetMaxEndOfExactScanDeltaE();
        double GetExactDudDetectionMaxDeltaE();
    }

    /// <summary>
    /// Read-only flags; none of them can be set through this interface.
    /// </summary>
    public interface IRunToNumbersOptions
    {
        bool IsFaceBackMode();
        bool IsDisplayPerfectingInTopBarEnabled();
        bool IsPostScanProductionPromptEnabled();
        bool IsManageKeysPasswordProtected();
        bool IsRunAgainJobButtonHidden();
        bool IsUserSetOkSheetDisabled();
        bool IsMakeReadyModeDisabled();
        bool IsWideTolerancesDisplayDisabled();
        bool IsModifyTargetsPasswordProtected();
        bool ManageKeysApplyToExistingScansDefaultValue { get; }
    }

    public interface IScanFileOutput
    {
        void SetScanFileOutputSpec(string strScanFileOutputSpec);
        /// <summary>
        /// Same signature as IScanFilePrefixOutput.ShouldCreateScanFile, so a class implementing
        /// both interfaces shares one implementation.
        /// </summary>
        bool ShouldCreateScanFile();
    }

    public interface IScanFilePrefixOutput
    {
        void SetScanFilePrefixOutputSpec(string strScanFilePrefixOutputSpec);
        bool ShouldCreateScanFile();
    }
}
