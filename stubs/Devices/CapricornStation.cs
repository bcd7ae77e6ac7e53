// Stand-in for the Capricorn scanning/spot station (IntelliTrax family) as the project's Capricorn code reaches it:
// TCP on loopback (127.0.0.1, the port the test or user writes into ATSIIInst.ini), ATSII framing of the connection
// layer (payload length 4 bytes LE, status 4 bytes LE, payload). A request payload is the command name in 64 bytes
// (NUL padded), then its data. Status 0 is success; an unknown command answers status 1.
// Measurements are taken from the readings file the environment variable ATSII_CAPRICORN_READINGS names (see
// DeviceReadings): a spot measurement measures the next sample and works out its ISO 5-3 densities in the density
// status asked for (ColorLib); "MeasurePaper" measures the sample keyed "paper". Device answers from the same file:
// oem-type (default 2, third party), optics-type (2, non polarized), instrument-type (2, spectrophotometer),
// head-lamp-status ("00000000"), track-length (300), calspace (XRGA). The station has one optical path: its
// polarized readings are the same spectrum. Calibration ("StartCal" with the time in ticks) is remembered and
// answered to "GetLastCalibrationTimeStamp"; before it, the answer is the file's last-calibration time (status 2,
// not calibrated, when the file has none).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;

namespace Devices
{
    public sealed class CapricornStation : IDisposable
    {
        public const string READINGS_SETTING = "ATSII_CAPRICORN_READINGS";

        private const int HEADER = 8;
        private const int COMMAND_LENGTH = 64;
        private const uint STATUS_OK = 0;
        private const uint STATUS_UNKNOWN_COMMAND = 1;
        private const uint STATUS_NOT_CALIBRATED = 2;

        private static readonly string[] s_strPlainCommands =
        {
            "Configure", "ConfigureMeasurement", "SetTrackLength", "InstrumentCleanUp", "KeepAlive", "0301LE", "0002LE",
            "CancelMeasurement", "EnableLaser", "DisableLaser", "SetLaserTimeout", "MoveHome", "MoveEnd", "SetLEDConfiguration",
        };

        private readonly DeviceReadings _readings;
        private readonly List<Thread> _threads = new List<Thread>();
        private TcpListener _listener;
        private volatile bool _bRunning;
        private long _lLastCalibrationTicks;
        private readonly List<string> _commands = new List<string>();

        public CapricornStation()
        {
            _readings = DeviceReadings.FromSetting(READINGS_SETTING);
            string strLastCalibration = _readings.Value("last-calibration", null);
            if (strLastCalibration != null)
            {
                _lLastCalibrationTicks = DateTime.Parse(strLastCalibration, CultureInfo.InvariantCulture).Ticks;
            }
        }

        // Listens on 127.0.0.1; answers the TCP port (a free one when 0 is asked).
        public int Start(int iPort = 0)
        {
            _bRunning = true;
            _listener = new TcpListener(IPAddress.Loopback, iPort);
            _listener.Start();
            var thread = new Thread(AcceptLoop) { IsBackground = true, Name = "Capricorn stand-in" };
            _threads.Add(thread);
            thread.Start();
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        // The commands received, in order.
        public string[] Commands
        {
            get
            {
                lock (_commands)
                {
                    return _commands.ToArray();
                }
            }
        }

        public void Dispose()
        {
            _bRunning = false;
            if (_listener != null)
            {
                _listener.Stop();
            }
            foreach (Thread thread in _threads.ToArray())
            {
                thread.Join(1000);
            }
        }

        private void AcceptLoop()
        {
            while (_bRunning)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                var thread = new Thread(() => Serve(client)) { IsBackground = true, Name = "Capricorn stand-in line" };
                lock (_threads)
                {
                    _threads.Add(thread);
                }
                thread.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                stream.ReadTimeout = 500;
                while (_bRunning)
                {
                    byte[] byHeader;
                    try
                    {
                        byHeader = ReadExactly(stream, HEADER);
                        if (byHeader == null)
                        {
                            return;
                        }
                    }
                    catch (IOException)
                    {
                        continue; // nothing arrived within the read timeout
                    }
                    int iLength = BitConverter.ToInt32(byHeader, 0);
                    byte[] byRequest;
                    try
                    {
                        stream.ReadTimeout = 5000;
                        byRequest = ReadExactly(stream, iLength);
                        stream.ReadTimeout = 500;
                    }
                    catch (IOException)
                    {
                        return;
                    }
                    if (byRequest == null)
                    {
                        return;
                    }
                    uint uiStatus;
                    byte[] byReply = Execute(byRequest, out uiStatus);
                    var byMessage = new byte[HEADER + byReply.Length];
                    BitConverter.GetBytes(byReply.Length).CopyTo(byMessage, 0);
                    BitConverter.GetBytes(uiStatus).CopyTo(byMessage, 4);
                    byReply.CopyTo(byMessage, HEADER);
                    stream.Write(byMessage, 0, byMessage.Length);
                }
            }
        }

        private static byte[] ReadExactly(Stream stream, int iCount)
        {
            var byData = new byte[iCount];
            int iRead = 0;
            while (iRead < iCount)
            {
                int i = stream.Read(byData, iRead, iCount - iRead);
                if (i <= 0)
                {
                    return null;
                }
                iRead += i;
            }
            return byData;
        }

        private byte[] Execute(byte[] byRequest, out uint uiStatus)
        {
            string strCommand = Encoding.ASCII.GetString(byRequest, 0, Math.Min(COMMAND_LENGTH, byRequest.Length)).TrimEnd('\0');
            byte[] byData = byRequest.Skip(COMMAND_LENGTH).ToArray();
            lock (_commands)
            {
                _commands.Add(strCommand);
            }
            uiStatus = STATUS_OK;
            if (s_strPlainCommands.Contains(strCommand))
            {
                return Encoding.ASCII.GetBytes("OK");
            }
            switch (strCommand)
            {
                case "GetOEMType":
                    return Answer("oem-type", "2");
                case "GetOpticsType":
                    return Answer("optics-type", "2");
                case "GetInstrumentType":
                    return Answer("instrument-type", "2");
                case "ST":
                    return Answer("head-lamp-status", "00000000");
                case "GetTrackLength":
                    return Answer("track-length", "300");
                case "StartCal":
                    Interlocked.Exchange(ref _lLastCalibrationTicks, BitConverter.ToInt64(byData, 0));
                    return Encoding.ASCII.GetBytes("OK");
                case "GetLastCalibrationTimeStamp":
                    long lTicks = Interlocked.Read(ref _lLastCalibrationTicks);
                    if (lTicks == 0)
                    {
                        uiStatus = STATUS_NOT_CALIBRATED;
                    }
                    return BitConverter.GetBytes(lTicks);
                case "SpotMeasurement":
                    return SpotMeasurement((EDensityStatus)BitConverter.ToInt32(byData, 0));
                case "MeasurePaper":
                    return MeasurePaper();
                default:
                    uiStatus = STATUS_UNKNOWN_COMMAND;
                    return Encoding.ASCII.GetBytes("ERR");
            }
        }

        private byte[] Answer(string strKey, string strDefault)
        {
            return Encoding.ASCII.GetBytes(_readings.Value(strKey, strDefault));
        }

        private int MeasuredCalSpace()
        {
            return (int)(TMeasuredCalSpaceType)Enum.Parse(typeof(TMeasuredCalSpaceType), _readings.Value("calspace", "XRGA"), true);
        }

        // Firmware ReflectanceSpotMeasurement: refls[31], polarized refls[31], density, polarized density,
        // x position (mm), measured calibration space (int); packed.
        private byte[] SpotMeasurement(EDensityStatus densityStatus)
        {
            double[] dRefls = _readings.NextSample();
            DENSITYSTRUCT density = ColorLib.ReflToDensities(dRefls, null, densityStatus);
            var writer = new BinaryWriter(new MemoryStream());
            WriteDoubles(writer, dRefls);
            WriteDoubles(writer, dRefls);
            WriteDensity(writer, density);
            WriteDensity(writer, density);
            writer.Write(0.0);
            writer.Write(MeasuredCalSpace());
            return ((MemoryStream)writer.BaseStream).ToArray();
        }

        // Paper measurement: M0, M1, M3 refls[31], density UV included, density polarized (status T), measured
        // calibration space, then the paper information (UV-excluded refls[31], narrow-band LEDs[13], wide-band blue,
        // green, red, factory UV calibration[16], user UV offsets[16], calibration space); packed.
        private byte[] MeasurePaper()
        {
            double[] dPaper = _readings.Sample("paper") ?? _readings.NextSample();
            DENSITYSTRUCT density = ColorLib.ReflToDensities(dPaper, null, EDensityStatus.StatusT);
            var writer = new BinaryWriter(new MemoryStream());
            WriteDoubles(writer, dPaper);
            WriteDoubles(writer, dPaper);
            WriteDoubles(writer, dPaper);
            WriteDensity(writer, density);
            WriteDensity(writer, density);
            writer.Write(MeasuredCalSpace());
            WriteDoubles(writer, dPaper);
            WriteDoubles(writer, Enumerable.Range(0, 13).Select(i => dPaper[Math.Min(30, i * 5 / 2)]).ToArray());
            writer.Write(Math.Pow(10, -density.y) * 100);
            writer.Write(Math.Pow(10, -density.m) * 100);
            writer.Write(Math.Pow(10, -density.c) * 100);
            WriteDoubles(writer, new double[16]);
            WriteDoubles(writer, new double[16]);
            writer.Write(MeasuredCalSpace());
            return ((MemoryStream)writer.BaseStream).ToArray();
        }

        private static void WriteDoubles(BinaryWriter writer, double[] dValues)
        {
            foreach (double d in dValues)
            {
                writer.Write(d);
            }
        }

        private static void WriteDensity(BinaryWriter writer, DENSITYSTRUCT density)
        {
            writer.Write(density.v);
            writer.Write(density.c);
            writer.Write(density.m);
            writer.Write(density.y);
        }
    }
}
