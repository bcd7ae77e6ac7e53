using System;

namespace ATSIICore.Connection.Exact
{
    /// <summary>
    /// Connection for an Aries or Exact instrument. Because it inherits IKeepAliveInstrument, an
    /// implementation can be handed straight to IKeepAliveTimer.SetInstrument.
    /// </summary>
    public interface IInstrumentConnectionAries : IKeepAliveInstrument, IBluetoothSystemInfo
    {
        /// <summary>
        /// Be notified whenever the connection status is changed
        /// </summary>
        event Action<bool> ConnectionStatusChanged;
        /// <summary>
        /// Takes no identifier, unlike ConnectBluetooth, so no serial number or device name selects
        /// the USB device here.
        /// </summary>
        void ConnectUsb();
        /// <param name="identifier">could be a serial number if used for Aries or the device name if used for Exact</param>
        void ConnectBluetooth(string identifier);

        /// <summary>
        /// For Exact only, check if the device is connected using USB or BT
        /// </summary>
        bool IsDeviceConnected();

        /// <summary>
        /// Specifies if the device is calibrated
        /// </summary>
        bool IsCalibrated();

        /// <summary>
        /// Disconnects the device from USB or BT for Exact
        /// </summary>
        void DisconnectDevice();

        /// <summary>
        /// Perform calibration on the device
        /// </summary>
        void CalibrateDevice();

        /// <summary>
        /// Sends a command to the remote end and returns Acknowledgment
        /// </summary>
        /// <returns>It usually returns back an acknowledgment</returns>
        string SendCommand(string command);

        /// <summary>
        /// Indicates if the last read measurement data is ready.
        /// Returns false, if no read was executed yet
        /// </summary>
        bool IsMeasurementDataReady();

        /// <summary>
        /// Returns the number of spectral sets returned by the instrument, like M0, M1, etc.
        /// </summary>
        int GetNumberSpectralSets();

        /// <summary>
        /// Returns the description of the given spectrals set, like M0, M1, etc
        /// </summary>
        /// <param name="setIndex">The spectral set index to get information for</param>
        string GetSpectralSetDescription(int setIndex);

        /// <summary>
        /// Returns the number of wavelengths for each spectral set. For each spectral set
        /// they are ether 16 or 81 wavelengths, depending whether it is full spectral or reduced
        /// spectral
        /// </summary>
        int GetNumberWavelengths();

        /// <summary>
        /// Returns the spectral value, that was read by the read
        /// </summary>
        /// <param name="spectralSetIndex">The spectral set index to get information for</param>
        /// <param name="wavelengthIndex">The spectral index to return the value for, so 0 to 15 or 0 to 81 </param>
        double GetSpectralValue(int spectralSetIndex, int wavelengthIndex);

        /// <summary>
        /// Perform needed action to be able to configure the scan. This is done so that before
        /// puting and sheet and pressing scan one could get the information from the instrument, like
        /// 24 patches for M0 only and 48 patches
        /// </summary>
        bool ConfigureScan(int numberPatches, float patchWidthMM);

        /// <summary>
        /// Abort the current scan
        /// </summary>
        bool AbortScan();

        /// <summary>
        /// Start the scan
        /// </summary>
        bool StartScan(int sheetNumber);

        /// <summary>
        /// Get the status of the instrument scan
        /// </summary>
        EScanStatus GetScanStatus();

        /// <summary>
        /// Returns the number of patches in the last scan
        /// </summary>
        int GetNumberScannedPatches();

        /// <summary>
        /// Gets the scan for a patch for a given spectral set
        /// </summary>
        double[] GetScanData(int patchIndex, int dataSetIndex);
        /// <summary>
        /// Numeric code of the last error. Codes listed in EKnownError cast to a named member; any
        /// other value casts to an unnamed one. Read it together with LastErrorString.
        /// </summary>
        int LastErrorCode { get; }

        /// <summary>
        /// Paper read started separately from the ConfigureScan and StartScan sequence.
        /// </summary>
        void ReadPaper();
        /// <summary>
        /// Cancels a ReadPaper. AbortScan is the separate call for scans started with StartScan.
        /// </summary>
        void CancelReadPaper();

        /// <summary>
        /// Returns the current switch position. Only relevant for Exact
        /// </summary>
        ExactSwitchPosition GetDeviceSwitchPosition();

        /// <summary>
        /// If there is any error message this will return it.
        /// </summary>
        string LastErrorString { get; }

        /// <summary>
        /// M0 M1 Compliance check. If true, both M0 and M1 are supported.
        /// </summary>
        bool IsM0M1Compliant();
    }
}
