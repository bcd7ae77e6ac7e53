// Stand-in for the XRGA 530 (and 939) handheld spectrophotometer as the driver InstrumentHandheld5XX reaches it:
// over Ethernet (the instrument's TCP port 4600, here on loopback 127.0.0.1) or over a serial line (here a
// pseudo-terminal whose slave path is given to the code as the port name). It speaks the ICP frames of the
// connection layer (STX, address, type, status, length LE, payload, XOR checksum, ETX) and, when set to, only
// ASCII lines. Commands: "sv" version, "CE" clear errors (no reply), "0105CF" auto-transmit with status,
// "03ts" transmit the last sample, "04SN" calibration plaque serial number, "UC" calibrate on the plaque.
// A press of the button (PressButton) measures the next sample of the readings file that the environment
// variable ATSII_HANDHELD530_READINGS names (see DeviceReadings) and, in auto-transmit mode, sends it at once.
// Settings: ATSII_HANDHELD530_MODEL (reply to "sv", default "XRGA 530 V2.10"),
// ATSII_HANDHELD530_PROTOCOL ("ascii": the device does not speak ICP).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Devices
{
    public sealed class Handheld530 : IDisposable
    {
        public const string READINGS_SETTING = "ATSII_HANDHELD530_READINGS";
        public const string MODEL_SETTING = "ATSII_HANDHELD530_MODEL";
        public const string PROTOCOL_SETTING = "ATSII_HANDHELD530_PROTOCOL";
        public const int ETHERNET_PORT = 4600;

        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte STATUS_OK = 0;
        private const byte STATUS_UNKNOWN_COMMAND = 1;
        private const byte STATUS_NO_SAMPLE = 0x10;
        private const byte REPLY_OK = 2;
        private const byte DYNAMIC_REFL_DISABLED = 64;

        private readonly DeviceReadings _readings;
        private readonly string _strModel;
        private readonly bool _bAsciiOnly;
        private readonly object _lockWrite = new object();
        private readonly List<Thread> _threads = new List<Thread>();

        private TcpListener _listener;
        private PseudoTerminal _pty;
        private volatile bool _bRunning;
        private Stream _line;
        private bool _bLineAscii;
        private bool _bAutoTransmit;
        private double[] _dLastSample;

        public Handheld530()
        {
            _readings = DeviceReadings.FromSetting(READINGS_SETTING);
            _strModel = Environment.GetEnvironmentVariable(MODEL_SETTING) ?? "XRGA 530 V2.10";
            _bAsciiOnly = string.Equals(Environment.GetEnvironmentVariable(PROTOCOL_SETTING), "ascii", StringComparison.OrdinalIgnoreCase);
        }

        // Listens at the instrument port on 127.0.0.1, or on the next loopback address (127.0.0.2, ...) when another
        // stand-in holds that one; answers the address the code is to be pointed at.
        public string StartEthernet(int iPort = ETHERNET_PORT)
        {
            _bRunning = true;
            for (int i = 1; ; i++)
            {
                var address = new IPAddress(new byte[] { 127, 0, 0, (byte)i });
                try
                {
                    _listener = new TcpListener(address, iPort);
                    _listener.Start();
                    StartThread(AcceptLoop);
                    return address.ToString();
                }
                catch (SocketException) when (i < 254)
                {
                }
            }
        }

        // Opens a pseudo-terminal standing for the serial cable; answers the port name the code is to open.
        public string StartSerial()
        {
            _bRunning = true;
            _pty = new PseudoTerminal();
            StartThread(() => Serve(_pty));
            return _pty.SlavePath;
        }

        // The user puts the instrument on the next sample and presses its button.
        public void PressButton()
        {
            double[] dSample = _readings.NextSample();
            _dLastSample = dSample;
            if (_bAutoTransmit && _line != null)
            {
                Reply(EncodeSample(dSample), 0, STATUS_OK);
            }
        }

        public void Dispose()
        {
            _bRunning = false;
            if (_listener != null)
            {
                _listener.Stop();
            }
            Stream line = _line;
            if (line != null)
            {
                line.Dispose();
            }
            if (_pty != null)
            {
                _pty.Dispose();
            }
            foreach (Thread thread in _threads)
            {
                thread.Join(1000);
            }
        }

        private void StartThread(ThreadStart start)
        {
            var thread = new Thread(start) { IsBackground = true, Name = "Handheld530 stand-in" };
            _threads.Add(thread);
            thread.Start();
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
                client.NoDelay = true;
                // one connection at a time, as the instrument: a new connection replaces the old one
                Stream old = _line;
                if (old != null)
                {
                    old.Dispose();
                }
                NetworkStream stream = client.GetStream();
                StartThread(() => Serve(stream));
            }
        }

        private void Serve(Stream line)
        {
            _line = line;
            _bLineAscii = false;
            var received = new List<byte>();
            var byBuffer = new byte[1024];
            while (_bRunning)
            {
                int iRead;
                try
                {
                    iRead = line.Read(byBuffer, 0, byBuffer.Length);
                }
                catch (Exception)
                {
                    break;
                }
                if (iRead <= 0)
                {
                    break;
                }
                received.AddRange(byBuffer.Take(iRead));
                HandleReceived(received);
            }
            if (_line == line)
            {
                _line = null;
            }
        }

        private void HandleReceived(List<byte> received)
        {
            while (received.Count > 0)
            {
                if (received[0] == STX)
                {
                    if (received.Count < 6)
                    {
                        return;
                    }
                    int iLength = received[4] | (received[5] << 8);
                    if (received.Count < iLength + 8)
                    {
                        return;
                    }
                    byte[] byFrame = received.Take(iLength + 8).ToArray();
                    received.RemoveRange(0, iLength + 8);
                    if (_bAsciiOnly || byFrame[iLength + 7] != ETX || byFrame[iLength + 6] != Checksum(byFrame, 1, iLength + 5))
                    {
                        continue; // a device without ICP does not understand the frame
                    }
                    _bLineAscii = false;
                    Execute(Encoding.ASCII.GetString(byFrame, 6, iLength), byFrame[2]);
                }
                else
                {
                    int iEnd = received.IndexOf(10);
                    if (iEnd < 0)
                    {
                        return;
                    }
                    string strCommand = Encoding.ASCII.GetString(received.Take(iEnd).ToArray()).Trim();
                    received.RemoveRange(0, iEnd + 1);
                    if (strCommand.Length > 0)
                    {
                        _bLineAscii = true;
                        Execute(strCommand, 0);
                    }
                }
            }
        }

        private void Execute(string strCommand, byte byType)
        {
            switch (strCommand)
            {
                case "CE":
                    return;
                case "sv":
                    Reply(Encoding.ASCII.GetBytes(_strModel), byType, STATUS_OK);
                    return;
                case "0105CF":
                    _bAutoTransmit = true;
                    Reply(Encoding.ASCII.GetBytes("<00>"), byType, STATUS_OK);
                    return;
                case "03ts":
                    if (_dLastSample == null)
                    {
                        Reply(Encoding.ASCII.GetBytes("<10>"), byType, STATUS_NO_SAMPLE);
                    }
                    else
                    {
                        Reply(EncodeSample(_dLastSample), byType, STATUS_OK);
                    }
                    return;
                case "04SN":
                    Reply(Encoding.ASCII.GetBytes(_readings.Value("plaque-serial", "0")), byType, STATUS_OK);
                    return;
                case "UC":
                    Reply(Encoding.ASCII.GetBytes("<00>"), byType, STATUS_OK);
                    return;
                default:
                    Reply(Encoding.ASCII.GetBytes("<01>"), byType, STATUS_UNKNOWN_COMMAND);
                    return;
            }
        }

        // 31 reflectances, CR LF, then (ICP only) status, dynamic reflectance and checksum bytes.
        private byte[] EncodeSample(double[] dRefls)
        {
            string strValues = string.Join(" ", dRefls.Select(d => d.ToString("0.00", CultureInfo.InvariantCulture))) + "\r\n";
            var byData = new List<byte>(Encoding.ASCII.GetBytes(strValues));
            if (!_bLineAscii)
            {
                byData.Add(REPLY_OK);
                byData.Add(DYNAMIC_REFL_DISABLED);
                byte[] byAll = byData.ToArray();
                byData.Add(Checksum(byAll, 0, byAll.Length));
            }
            return byData.ToArray();
        }

        private void Reply(byte[] byPayload, byte byType, byte byStatus)
        {
            byte[] byMessage;
            if (_bLineAscii)
            {
                byMessage = byPayload.Concat(byPayload.Length > 0 && byPayload[byPayload.Length - 1] == 10 ? new byte[0] : new byte[] { 13, 10 }).ToArray();
            }
            else
            {
                byMessage = new byte[byPayload.Length + 8];
                byMessage[0] = STX;
                byMessage[1] = 0xaa;
                byMessage[2] = byType;
                byMessage[3] = byStatus;
                byMessage[4] = (byte)(byPayload.Length & 0xff);
                byMessage[5] = (byte)(byPayload.Length >> 8);
                byPayload.CopyTo(byMessage, 6);
                byMessage[byMessage.Length - 2] = Checksum(byMessage, 1, byPayload.Length + 5);
                byMessage[byMessage.Length - 1] = ETX;
            }
            lock (_lockWrite)
            {
                Stream line = _line;
                if (line != null)
                {
                    try
                    {
                        line.Write(byMessage, 0, byMessage.Length);
                        line.Flush();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private static byte Checksum(byte[] byData, int iStart, int iCount)
        {
            byte bySum = 0;
            for (int i = iStart; i < iStart + iCount; i++)
            {
                bySum ^= byData[i];
            }
            return bySum;
        }
    }
}
