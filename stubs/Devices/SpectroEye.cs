// Stand-in for the SpectroEye handheld spectrophotometer on its RS-232 line, as SpectroEyeDriver reaches it: a
// pseudo-terminal stands for the cable (the code opens the slave path as its serial port). It answers the ASCII
// command lines "; <id> ...\r\n" with ": <reply id> ...\r\n" lines: " 0" parameters (11), " 43" target id (49,
// port B type 6 = SpectroEye), " 181" device data (182, firmware version as character codes), " 7" measurement
// performed? (18, read once), " 184 9 0" spectral results (185: 31 reflectances 0..1 and the actual filter),
// " 178 <f>" set actual filter (31), " 32" measure (37). A 0xFF byte only pokes the line. The device talks only at
// its baud rate (setting ATSII_SPECTROEYE_BAUD, default 9600): at another rate of the line it hears noise and
// keeps silent. A press of the button (PressButton) measures the next sample of the readings file that the
// environment variable ATSII_SPECTROEYE_READINGS names (see DeviceReadings), with the filter then set; it has a
// single optical path, so the polarized filter reads the same spectrum. Setting ATSII_SPECTROEYE_FIRMWARE
// (default "3.10") is the firmware version it reports.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Devices
{
    public sealed class SpectroEye : IDisposable
    {
        public const string READINGS_SETTING = "ATSII_SPECTROEYE_READINGS";
        public const string BAUD_SETTING = "ATSII_SPECTROEYE_BAUD";
        public const string FIRMWARE_SETTING = "ATSII_SPECTROEYE_FIRMWARE";

        private const int TERMIOS_SIZE = 256;
        private const string FILTER_NONE = "1";

        [DllImport("libc")]
        private static extern int tcgetattr(int fd, byte[] termios);

        [DllImport("libc")]
        private static extern uint cfgetospeed(byte[] termios);

        private static readonly Dictionary<uint, int> s_baudOfSpeed = new Dictionary<uint, int>
        {
            { 11, 2400 }, { 12, 4800 }, { 13, 9600 }, { 14, 19200 }, { 15, 38400 }, { 4097, 57600 }, { 4098, 115200 },
        };

        private readonly DeviceReadings _readings;
        private readonly int _iBaudRate;
        private readonly string _strFirmware;
        private readonly object _lock = new object();
        private PseudoTerminal _pty;
        private Thread _thread;
        private volatile bool _bRunning;
        private string _strFilter = FILTER_NONE;
        private double[] _dSample;
        private double[] _dLast;
        private bool _bMeasurementPerformed;

        public SpectroEye()
        {
            _readings = DeviceReadings.FromSetting(READINGS_SETTING);
            _iBaudRate = int.Parse(Environment.GetEnvironmentVariable(BAUD_SETTING) ?? "9600", CultureInfo.InvariantCulture);
            _strFirmware = Environment.GetEnvironmentVariable(FIRMWARE_SETTING) ?? "3.10";
        }

        // Opens the pseudo-terminal; answers the port name the code is to open.
        public string Start()
        {
            try
            {
                _pty = new PseudoTerminal();
            }
            catch (IOException ex)
            {
                throw new InvalidOperationException(ex.Message);
            }
            _bRunning = true;
            _thread = new Thread(ReadLoop) { IsBackground = true, Name = "SpectroEye stand-in" };
            _thread.Start();
            return _pty.SlavePath;
        }

        // The user puts the instrument on the next sample and presses it down.
        public void PressButton()
        {
            lock (_lock)
            {
                _dSample = _readings.NextSample();
                _dLast = _dSample;
                _bMeasurementPerformed = true;
            }
        }

        public void Dispose()
        {
            _bRunning = false;
            if (_thread != null)
            {
                _thread.Join(1000);
            }
            if (_pty != null)
            {
                _pty.Dispose();
            }
        }

        private void ReadLoop()
        {
            var line = new List<byte>();
            var byBuffer = new byte[512];
            while (_bRunning)
            {
                int iRead = _pty.ReadAvailable(byBuffer);
                if (iRead <= 0)
                {
                    Thread.Sleep(20); // no slave side open yet
                    continue;
                }
                if (!AtDeviceBaudRate())
                {
                    line.Clear(); // noise at another rate
                    continue;
                }
                foreach (byte by in byBuffer.Take(iRead))
                {
                    if (by == 0xFF)
                    {
                        continue;
                    }
                    line.Add(by);
                    if (by == 10)
                    {
                        string strLine = Encoding.ASCII.GetString(line.ToArray()).Trim();
                        line.Clear();
                        string strReply = Execute(strLine);
                        if (strReply != null)
                        {
                            byte[] byReply = Encoding.ASCII.GetBytes(": " + strReply + "\r\n");
                            _pty.Write(byReply, 0, byReply.Length);
                        }
                    }
                }
            }
        }

        private bool AtDeviceBaudRate()
        {
            var termios = new byte[TERMIOS_SIZE];
            int iBaud;
            return tcgetattr(_pty.Fd, termios) != 0 || !s_baudOfSpeed.TryGetValue(cfgetospeed(termios), out iBaud) || iBaud == _iBaudRate;
        }

        private string Execute(string strLine)
        {
            if (!strLine.StartsWith(";", StringComparison.Ordinal))
            {
                return null;
            }
            string[] strParts = strLine.Substring(1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (strParts.Length == 0)
            {
                return null;
            }
            lock (_lock)
            {
                switch (strParts[0])
                {
                    case "0":
                        return "11 " + _iBaudRate + " 0 0 0";
                    case "43":
                        return "49 1 6 0 0 0";
                    case "181":
                        return "182 " + string.Join(" ", Enumerable.Repeat("0", 29)) + " "
                               + string.Join(" ", _strFirmware.PadRight(12).Take(12).Select(c => ((int)c).ToString(CultureInfo.InvariantCulture)))
                               + " 0 0";
                    case "7":
                        string strPerformed = _bMeasurementPerformed ? "1" : "0";
                        _bMeasurementPerformed = false;
                        return "18 " + strPerformed + " 0";
                    case "178":
                        if (strParts.Length < 2)
                        {
                            return "99 1";
                        }
                        _strFilter = strParts[1];
                        return "31 0";
                    case "32":
                        _dSample = _dLast;
                        return "37 0";
                    case "184":
                        return "185 9 0 0 0 " + SpectrumText() + " " + _strFilter + " 0 0 0";
                    default:
                        return "99 1";
                }
            }
        }

        // 31 reflectance factors (0..1) 400..700 nm; zeros before the first measurement.
        private string SpectrumText()
        {
            double[] dRefls = _dSample ?? new double[DeviceReadings.BANDS];
            return string.Join(" ", dRefls.Select(d => (d / 100.0).ToString("0.0000", CultureInfo.InvariantCulture)));
        }
    }
}
