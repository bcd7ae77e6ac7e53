/*
 * Builds the raw command byte arrays for a Capricorn instrument, covering device queries, startup
 * setup, spot measurement, laser control, Ethernet settings, calibration, firmware loading, stage
 * movement and LED state. Fixed commands are exposed as properties, and commands that carry data
 * take it as parameters, such as a density status with paper info, calibration tile values, a
 * serial number, a load address, a byte count, a checksum or a text command. The factory only
 * produces bytes, which are the same byte[] type that ICapricornIO's send methods accept.
 */
using ATSIICore.CapricornPaperInfo;
using ATSIICore.Measurement;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Capricorn;

namespace ATSIICore.Measurement.Capricorn
{
    public interface ICapricornCommandFactory
    {
        // Device Information
        byte[] FirmwareVersionCommand { get; }
        byte[] SerialNumberCommand { get; }

        // Startup
        byte[] Configure { get; }
        byte[] ConfigureMeasurement { get; }
        byte[] GetTrackLength { get; }
        byte[] SetTrackLength { get; }
        byte[] DisableInstrumentEvents { get; }

        // Individual measurement commands
        byte[] SpotMeasurement(EDensityStatus densityStatus, TCapricornPaperInfo paperInfo);

        byte[] EnableSpotMeasurement { get; }
        byte[] DisableSpotMeasurement { get; }

        byte[] CancelMeasurement { get; }
        byte[] TurnOffLaser { get; }
        byte[] TurnOnLaser { get; }

        byte[] EnableAutoLaserShutoff { get; }
        byte[] DisableAutoLaserShutoff { get; }

        // Ethernet configuration
        byte[] GetEthernetConfiguration { get; }

        // White calibration
        byte[] LoadWhiteCalibrationValues(TCapricornCalibrationTileValues calibrationTileValues);
        byte[] SetEthernetConfiguration(TCapricornEthernetConfiguration ethernetConfiguration);

        // Performing Calibrations
        byte[] PerformNewLampCalibration { get; }
        byte[] PerformNewHeadCalibration { get; }

        // Advanced loading procedures
        byte[] EnableNewSoftwareCommand(string serialNumber);
        byte[] VerifyReadyForNewSoftware { get; }
        byte[] PrepareToLoadNewSoftwareCommand(long loadAddress);
        byte[] GetFirmwareLoadingProperties { get; }
        byte[] EnableNewSoftwareDataTransfer(long numberOfBytesSending);
        /// <summary>
        /// Takes the firmware data as a caller-supplied byte array, so the caller decides how the
        /// image is split across packets.
        /// </summary>
        byte[] NewSoftwareDataPacket(byte[] data);
        byte[] FlashNewSoftwareCommand(long checksum);

        // Device type
        byte[] GetInstrumentTypeCommand { get; }
        byte[] GetOEMTypeCommand { get; }

        byte[] CalibrateTableTopSurface { get; }
        byte[] MeasurePaper { get; }

        byte[] GetOpticsTypeCommand { get; }

        byte[] ResetBootLoadBuffer { get; }

        byte[] MoveHome { get; }
        byte[] MoveEnd { get; }

        byte[] VerifyWhiteCalibration { get; }

        byte[] SetLEDState(TLEDSettings ledSettings);

        byte[] CreateGenericCommandBytes(string command);
    }
}
