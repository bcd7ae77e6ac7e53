/*
 * Builds the raw request bytes sent to a Capricorn instrument. Commands without arguments go
 * through SimpleCommandEncoder with a command name, and each property builds a new array on every
 * read. Commands with arguments use a fixed layout. The ASCII command name sits at offset 0 of a
 * 64-byte header, the rest of the header stays zero because new arrays are zero-filled, and the
 * payload follows at offset 64. The payload comes from Marshal.RawSerializeEx for structs,
 * BitConverter for numbers and ASCII for strings.
 */
using System;
using System.Text;
using ATSIICore.CapricornPaperInfo;
using ATSIICore.Driver.Commands;
using ATSIICore.SpotMeasurement;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.Capricorn;

namespace ATSIICore.Measurement.Capricorn
{
    public class CapricornCommandFactory : ICapricornCommandFactory
    {
        /// <summary>
        /// Both constants are sent as the SetLaserTimeout payload. Enabling or disabling auto
        /// shutoff is only a different timeout value (30 or 60), not a separate command.
        /// </summary>
        private const int DEFAULT_AUTO_LASER_SHUTOFF = 30;
        private const int DISABLE_AUTO_LASER_SHUTOFF = 60;


        #region [Static Helpers]
        /// <summary>
        /// Shared by every property and by CreateGenericCommandBytes, so all name-only commands
        /// have the same encoding.
        /// </summary>
        private static byte[] CreateCommand(string command)
        {
            ICommandEncoder encoder = new SimpleCommandEncoder(command);
            return encoder.GetCommandStream();
        }
        #endregion

        #region [ICapricornCommandFactory Implementation]

        #region [Properties]
        /// <summary>
        /// Several properties send a wire name that differs from the property name, for example
        /// SoftwareVersion here. Search by the string, not the property, when matching device
        /// traces.
        /// </summary>
        public byte[] FirmwareVersionCommand
        {
            get { return CreateCommand("SoftwareVersion"); }
        }

        public byte[] SerialNumberCommand
        {
            get { return CreateCommand("SerialNumber"); }
        }

        public byte[] Configure
        {
            get { return CreateCommand("Configure"); }
        }

        public byte[] ConfigureMeasurement
        {
            get { return CreateCommand("ConfigureMeasurement"); }
        }

        public byte[] GetTrackLength
        {
            get { return CreateCommand("GetTrackLength"); }
        }

        public byte[] SetTrackLength
        {
            get { return CreateCommand("SetTrackLength"); }
        }

        /// <summary>
        /// Sends InstrumentCleanUp.
        /// </summary>
        public byte[] DisableInstrumentEvents
        {
            get { return CreateCommand("InstrumentCleanUp"); }
        }

        public byte[] EnableSpotMeasurement
        {
            get { return CreateCommand("0301LE"); }
        }

        public byte[] DisableSpotMeasurement
        {
            get { return CreateCommand("0002LE"); }
        }

        public byte[] CancelMeasurement
        {
            get { return CreateCommand("CancelMeasurement"); }
        }

        public byte[] TurnOffLaser
        {
            get { return CreateCommand("DisableLaser"); }
        }

        public byte[] TurnOnLaser
        {
            get { return CreateCommand("EnableLaser"); }
        }

        /// <summary>
        /// Sends SetLaserTimeout with a payload of 30.
        /// </summary>
        public byte[] EnableAutoLaserShutoff
        {
            get { return CreateAutoLaserShutoffCommand(DEFAULT_AUTO_LASER_SHUTOFF); }
        }

        /// <summary>
        /// Sends SetLaserTimeout with a payload of 60.
        /// </summary>
        public byte[] DisableAutoLaserShutoff
        {
            get { return CreateAutoLaserShutoffCommand(DISABLE_AUTO_LASER_SHUTOFF); }
        }

        public byte[] GetEthernetConfiguration
        {
            get { return CreateCommand("GetNetworkConfiguration"); }
        }

        public byte[] PerformNewLampCalibration
        {
            get { return CreateCommand("PerformNewLampCalibration"); }
        }

        public byte[] PerformNewHeadCalibration
        {
            get { return CreateCommand("PerformNewHeadCalibration"); }
        }

        public byte[] GetFirmwareLoadingProperties
        {
            get { return CreateCommand("GetFirmwareLoadingProperties"); }
        }

        public byte[] VerifyReadyForNewSoftware
        {
            get { return CreateCommand("VerifyReadyForNewSoftware"); }
        }

        public byte[] GetInstrumentTypeCommand
        {
            get { return CreateCommand("GetInstrumentType"); }
        }

        public byte[] GetOEMTypeCommand
        {
            get { return CreateCommand("GetOEMType"); }
        }

        public byte[] CalibrateTableTopSurface
        {
            get { return CreateCommand("CalibrateTableTopSurface"); }
        }

        public byte[] MeasurePaper
        {
            get { return CreateCommand("MeasurePaper"); }
        }

        public byte[] GetOpticsTypeCommand
        {
            get { return CreateCommand("GetOpticsType"); }
        }

        public byte[] ResetBootLoadBuffer
        {
            get { return CreateCommand("ResetBootLoadTransfer"); }
        }

        public byte[] MoveHome
        {
            get { return CreateCommand("MoveHome"); }
        }

        public byte[] MoveEnd
        {
            get { return CreateCommand("MoveEnd"); }
        }

        public byte[] VerifyWhiteCalibration
        {
            get { return CreateCommand("VerifyWhiteCalibration"); }
        }
        #endregion
        #region [Functions]
        /// <summary>
        /// Lets callers encode any command name the same way as the built-in properties.
        /// </summary>
        public byte[] CreateGenericCommandBytes(string command)
        {
            return CapricornCommandFactory.CreateCommand(command);
        }

        /// <summary>
        /// The density status and paper info are packed into a TMeasurementInfo, whose raw
        /// serialized bytes become the payload after the 64-byte header.
        /// </summary>
        public byte[] SpotMeasurement(EDensityStatus densityStatus, TCapricornPaperInfo paperInfo)
        {
            TMeasurementInfo measurementInfo = new TMeasurementInfo(densityStatus, paperInfo);

            byte[] command = System.Text.Encoding.ASCII.GetBytes("SpotMeasurement");

            byte[] data = Marshal.RawSerializeEx(measurementInfo);

            // Command names longer than 64 bytes would not fit this header; every name used in
            // this class is well under that.
            byte[] requestBuffer = new byte[64 + data.Length];
            command.CopyTo(requestBuffer, 0);
            data.CopyTo(requestBuffer, 64);

            return requestBuffer;
        }

        /// <summary>
        /// Example: "FlashNewSoftware" fills bytes 0 to 15, bytes 16 to 63 stay zero, and the
        /// 8-byte checksum fills bytes 64 to 71, so the request is 72 bytes. BitConverter writes in
        /// the host byte order.
        /// </summary>
        public byte[] FlashNewSoftwareCommand(long checksum)
        {
            byte[] command = System.Text.Encoding.ASCII.GetBytes("FlashNewSoftware");

            byte[] data = BitConverter.GetBytes(checksum);

            byte[] requestBuffer = new byte[64 + data.Length];
            command.CopyTo(requestBuffer, 0);
            data.CopyTo(requestBuffer, 64);

            return requestBuffer;
        }

        /// <summary>
        /// The payload length follows the serial number's ASCII length, so the request is 64 plus
        /// one byte per character.
        /// </summary>
        public byte[] EnableNewSoftwareCommand(string serialNumber)
        {
            byte[] command = System.Text.Encoding.ASCII.GetBytes("EnableNewSoftware");

            byte[] data = System.Text.Encoding.ASCII.GetBytes(serialNumber);

            byte[] requestBuffer = new byte[64 + data.Length];
            command.CopyTo(requestBuffer, 0);
            data.CopyTo(requestBuffer, 64);

            return requestBuffer;
        }

        public byte[] EnableNewSoftwareDataTransfer(long numberOfBytesSending)
        {
            byte[] command = System.Text.Encoding.ASCII.GetBytes("EnableNewSoftwareDataTransfer");

            byte[] data = BitConverter.GetBytes(numberOfBytesSending);

            byte[] requestBuffer = new byte[64 + data.Length];
            command.CopyTo(requestBuffer, 0);
            data.CopyTo(requestBuffer, 64);

            return requestBuffer;
        }

        public byte[] PrepareToLoadNewSoftwareCommand(Int64 loadAddress)
        {
            byte[] command = System.Text.Encoding.ASCII.GetBytes("PrepareToLoadNewSoftware");

            byte[] data = BitConverter.GetBytes(loadAddress);

            byte[] requestBuffer = new byte[64 + data.Length];
            command.CopyTo(requestBuffer, 0);
            data.CopyTo(requestBuffer, 64);

            return requestBuffer;
        }

        /// <summary>
        /// The packet data is copied in unchanged after the header. A null array throws
        /// NullReferenceException on data.Length.
        /// </summary>
        public byte[] NewSoftwareDataPacket(byte[] data)
        {
            byte[] command = System.Text.Encoding.ASCII.GetBytes("NewSoftwareDataPacket");

            byte[] requestBuffer = new byte[64 + data.Length];
            command.CopyTo(requestBuffer, 0);
            data.CopyTo(requestBuffer, 64);

            return requestBuffer;
        }

        /// <summary>
        /// The payload is the raw serialized calibration tile struct, so its size and layout come
        /// from that struct's definition.
        /// </summary>
        public byte[] LoadWhiteCalibrationValues(TCapricornCalibrationTileValues calibrationTileValues)
        {
            byte[] command = System.Text.Encoding.ASCII.GetBytes("LoadWhiteCalValues");

            byte[] data = Marshal.RawSerializeEx(calibrationTileValues);

            byte[] requestBuffer = new byte[64 + data.Length];
            command.CopyTo(requestBuffer, 0);
            data.CopyTo(requestBuffer, 64);

            return requestBuffer;
        }

        public byte[] SetLEDState(TLEDSettings ledSettings)
        {
            byte[] command = System.Text.Encoding.ASCII.GetBytes("SetLEDConfiguration");

            byte[] data = Marshal.RawSerializeEx(ledSettings);

            byte[] requestBuffer = new byte[64 + data.Length];
            command.CopyTo(requestBuffer, 0);
            data.CopyTo(requestBuffer, 64);

            return requestBuffer;
        }

        public byte[] SetEthernetConfiguration(TCapricornEthernetConfiguration ethernetConfiguration)
        {
            byte[] command = System.Text.Encoding.ASCII.GetBytes("SetNetworkConfiguration");

            byte[] data = Marshal.RawSerializeEx(ethernetConfiguration);

            byte[] requestBuffer = new byte[64 + data.Length];
            command.CopyTo(requestBuffer, 0);
            data.CopyTo(requestBuffer, 64);

            return requestBuffer;
        }
        #endregion
        #endregion


        /// <summary>
        /// The int timeout becomes a 4-byte payload, so the request is 64 + 4 = 68 bytes.
        /// </summary>
        private static byte[] CreateAutoLaserShutoffCommand(int timeout)
        {
            byte[] command = System.Text.Encoding.ASCII.GetBytes("SetLaserTimeout");

            byte[] data = BitConverter.GetBytes(timeout);

            byte[] requestBuffer = new byte[64 + data.Length];
            command.CopyTo(requestBuffer, 0);
            data.CopyTo(requestBuffer, 64);

            return requestBuffer;
        }
    }
}
