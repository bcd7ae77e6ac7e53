// Stand-in for the vendor library AlraLio.XdsIII: InstrumentConnection, the connection layer to an instrument
// over a serial port (System.IO.Ports.SerialPort) or TCP (System.Net.Sockets), with the framing of its protocols.
// Addresses and port names are used exactly as the caller gives them; nothing is dialled by default.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AlraLio.XdsIII
{
    // Wire formats (EProtocol):
    //  None : the bytes as given; everything received goes to the listeners; a reply ends at LF.
    //  Ascii: a text line, CR LF appended when missing; every received line is one message.
    //  Icp  : STX, device address, message type, status, payload length (2 bytes LE), payload,
    //         checksum (XOR of address..payload), ETX.
    //  ATSII: payload length (4 bytes LE), status (4 bytes LE), payload.
    // A reply to SendAndReceive is the first message that arrives after the request; messages arriving
    // while no request waits are handed to the listeners as EventByteData (Id = message type).
    public class InstrumentConnection : IDisposable
    {
        public const int DEFAULT_CONNECT_TIMEOUT = 5000;

        private const uint DEFAULT_MSG_TIMEOUT = 1000;
        private const int USB_BAUD_RATE = 115200;
        private const int MAX_MESSAGE_SIZE = 1 << 20;

        private const int RC_OK = 0;
        private const int RC_INVALID_ADDRESS = 1;
        private const int RC_INVALID_PORT = 2;
        private const int RC_DEVICE_NOT_FOUND = 3;

        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte CR = 13;
        private const byte LF = 10;
        private const int ICP_HEADER = 6;
        private const int ATSII_HEADER = 8;

        private enum ETransport
        {
            None,
            Serial,
            Ethernet
        }

        private sealed class PendingReply
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public byte[] Payload;
            public uint Status;
        }

        private readonly object _lockState = new object();
        private readonly object _lockWrite = new object();
        private readonly object _lockTransaction = new object();
        private readonly List<byte> _received = new List<byte>();

        private ETransport _eTransport = ETransport.None;
        private EProtocol _eProtocol = EProtocol.None;

        private string _strPortName;
        private int _iBaudRate;
        private Parity _parity;
        private int _iDataBits;
        private StopBits _stopBits;
        private bool _bUseCTS;

        private string _strHost;
        private int _iTcpPort;
        private string _strPluginName;
        private int _iConnectTimeoutMs = DEFAULT_CONNECT_TIMEOUT;

        private SerialPort _serialPort;
        private TerminalLine _terminalLine;
        private Socket _socket;
        private Thread _threadReader;
        private volatile bool _bReading;
        private uint _uiMsgTimeoutMs = DEFAULT_MSG_TIMEOUT;
        private DateTime _dtLastByte = DateTime.MinValue;
        private PendingReply _pendingReply;
        private MessageReceivedHandler _messageReceived;

        public InstrumentConnection()
        {
        }

        #region Creating and opening connections

        public virtual bool CreateXdsSerialConnection(string strPort, uint uiBaudRate, EParity eParity, uint uiDataBits,
                                                      EStopBits eStopBits, bool bUseCTS, EProtocol eProtocol)
        {
            DestroyConnection();
            if (string.IsNullOrEmpty(strPort) || uiBaudRate == 0 || uiBaudRate > int.MaxValue || uiDataBits < 5 || uiDataBits > 8)
            {
                return false;
            }

            lock (_lockState)
            {
                _eTransport = ETransport.Serial;
                _strPortName = strPort.Trim();
                _iBaudRate = (int)uiBaudRate;
                _parity = (Parity)(int)eParity;
                _iDataBits = (int)uiDataBits;
                _stopBits = (StopBits)(int)eStopBits;
                _bUseCTS = bUseCTS;
                _eProtocol = eProtocol;
            }
            return true;
        }

        public virtual bool CreateXdsEthernetConnectionEx(string strIPAddress, uint uiTCPPort, EProtocol eProtocol,
                                                          string strPluginName, out int iReturnCode)
        {
            DestroyConnection();
            if (string.IsNullOrWhiteSpace(strIPAddress))
            {
                iReturnCode = RC_INVALID_ADDRESS;
                return false;
            }
            if (uiTCPPort == 0 || uiTCPPort > 65535)
            {
                iReturnCode = RC_INVALID_PORT;
                return false;
            }

            lock (_lockState)
            {
                _eTransport = ETransport.Ethernet;
                _strHost = strIPAddress.Trim();
                _iTcpPort = (int)uiTCPPort;
                _strPluginName = strPluginName ?? string.Empty;
                _iConnectTimeoutMs = DEFAULT_CONNECT_TIMEOUT;
                _eProtocol = eProtocol;
            }
            iReturnCode = RC_OK;
            return true;
        }

        // Same as above; iInstrumentPort receives the TCP port the connection will use (0 when it failed).
        public virtual bool CreateXdsEthernetConnectionEx(string strIPAddress, uint uiTCPPort, EProtocol eProtocol,
                                                          string strPluginName, ref int iInstrumentPort,
                                                          int iConnectTimeoutMs = DEFAULT_CONNECT_TIMEOUT)
        {
            int iReturnCode;
            if (!CreateXdsEthernetConnectionEx(strIPAddress, uiTCPPort, eProtocol, strPluginName, out iReturnCode))
            {
                iInstrumentPort = 0;
                return false;
            }

            lock (_lockState)
            {
                _iConnectTimeoutMs = iConnectTimeoutMs > 0 ? iConnectTimeoutMs : DEFAULT_CONNECT_TIMEOUT;
            }
            iInstrumentPort = (int)uiTCPPort;
            return true;
        }

        // A USB instrument is reached through the virtual serial port its driver creates: strSerialNumber
        // names that port (as listed by SerialPort.GetPortNames()).
        public virtual bool CreateXdsUSBConnectionEx(uint uiDeviceId, string strSerialNumber, EProtocol eProtocol,
                                                     string strPluginName, out int iReturnCode)
        {
            DestroyConnection();
            string strPort = string.IsNullOrEmpty(strSerialNumber)
                ? null
                : SerialPort.GetPortNames().FirstOrDefault(p => string.Equals(p, strSerialNumber.Trim(), StringComparison.OrdinalIgnoreCase));
            if (strPort == null)
            {
                iReturnCode = RC_DEVICE_NOT_FOUND;
                return false;
            }

            CreateXdsSerialConnection(strPort, USB_BAUD_RATE, EParity.None, 8, EStopBits.One, false, eProtocol);
            lock (_lockState)
            {
                _strPluginName = strPluginName ?? string.Empty;
            }
            iReturnCode = RC_OK;
            return true;
        }

        public virtual bool Connect()
        {
            lock (_lockState)
            {
                if (IsOpen())
                {
                    return true;
                }

                try
                {
                    switch (_eTransport)
                    {
                        case ETransport.Serial:
                            OpenSerialPort();
                            break;
                        case ETransport.Ethernet:
                            OpenSocket();
                            break;
                        default:
                            return false;
                    }
                }
                catch (Exception ex) when (IsIoFailure(ex) || ex is UnauthorizedAccessException || ex is ArgumentException)
                {
                    Trace.WriteLine("InstrumentConnection: connect failed: " + ex.Message);
                    CloseTransport();
                    return false;
                }

                lock (_received)
                {
                    _received.Clear();
                }
                _bReading = true;
                _threadReader = new Thread(ReadLoop) { IsBackground = true, Name = "InstrumentConnection reader" };
                _threadReader.Start();
                return true;
            }
        }

        public virtual bool Disconnect()
        {
            return CloseConnection();
        }

        // Closes the line and stops reading; the library's own teardown, which a subclass's Disconnect does not change.
        private bool CloseConnection()
        {
            Thread threadReader;
            bool bOk;
            lock (_lockState)
            {
                _bReading = false;
                threadReader = _threadReader;
                _threadReader = null;
                bOk = CloseTransport();
            }

            if (threadReader != null && threadReader != Thread.CurrentThread)
            {
                threadReader.Join(1000);
            }
            FailPendingReply();
            return bOk;
        }

        public virtual bool ReconnectSerial(string strPort, uint uiBaudRate, EParity eParity, uint uiDataBits,
                                            EStopBits eStopBits, bool bUseCTS, EProtocol eProtocol)
        {
            return CreateXdsSerialConnection(strPort, uiBaudRate, eParity, uiDataBits, eStopBits, bUseCTS, eProtocol) && Connect();
        }

        public virtual bool ReconnectEthernet(string strIPAddress, uint uiTCPPort, EProtocol eProtocol)
        {
            string strPluginName;
            lock (_lockState)
            {
                strPluginName = _strPluginName;
            }
            int iReturnCode;
            return CreateXdsEthernetConnectionEx(strIPAddress, uiTCPPort, eProtocol, strPluginName, out iReturnCode) && Connect();
        }

        public virtual void DestroyConnection()
        {
            CloseConnection();
            lock (_lockState)
            {
                _eTransport = ETransport.None;
            }
        }

        // Time within which a started message must be complete; a partial message older than this is dropped.
        public virtual bool SetMsgTimeout(uint uiTimeoutMs)
        {
            if (uiTimeoutMs == 0)
            {
                return false;
            }
            _uiMsgTimeoutMs = uiTimeoutMs;
            return true;
        }

        public virtual void Dispose()
        {
            DestroyConnection();
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Listeners

        public void AddMessageReceivedListener(MessageReceivedHandler handler)
        {
            lock (_lockState)
            {
                _messageReceived += handler;
            }
        }

        public void RemoveMessageReceivedListener(MessageReceivedHandler handler)
        {
            lock (_lockState)
            {
                _messageReceived -= handler;
            }
        }

        #endregion

        #region Sending

        public virtual bool SendAsync(byte[] bysendBuffer)
        {
            return Write(BuildMessage(bysendBuffer, 0, EIcpMessageType.eIcpCommandMessage));
        }

        public virtual bool SendAsync(string strSendBuffer)
        {
            return SendAsync(ToBytes(strSendBuffer));
        }

        public virtual bool SendAsync(byte[] bysendBuffer, byte byDeviceID, EIcpMessageType eIcpMessageType)
        {
            return Write(BuildMessage(bysendBuffer, byDeviceID, eIcpMessageType));
        }

        public virtual bool SendAsync(string strSendBuffer, byte byDeviceID, EIcpMessageType eIcpMessageType)
        {
            return SendAsync(ToBytes(strSendBuffer), byDeviceID, eIcpMessageType);
        }

        public virtual bool SendAndReceive(byte[] bySendBuffer, byte byDeviceID, EIcpMessageType eIcpMessageType, byte[] ptrRcvBuffer,
                                           uint uiTimeout, ref uint uiNumBytesReceived, ref uint uiStatusCode)
        {
            uint uiReceived;
            uint uiStatus;
            bool bResult = Transact(bySendBuffer, byDeviceID, eIcpMessageType, ptrRcvBuffer, uiTimeout, ToWaitMs(uiTimeout),
                                    out uiReceived, out uiStatus);
            uiNumBytesReceived = uiReceived;
            uiStatusCode = uiStatus;
            return bResult;
        }

        public virtual bool SendAndReceive(byte[] bySendBuffer, byte[] ptrRcvBuffer, uint uiTimeout,
                                           ref uint uiNumBytesReceived, ref uint uiStatusCode)
        {
            return SendAndReceive(bySendBuffer, 0, EIcpMessageType.eIcpCommandMessage, ptrRcvBuffer, uiTimeout,
                                  ref uiNumBytesReceived, ref uiStatusCode);
        }

        public virtual bool SendAndReceive(string strSendBuffer, byte byDeviceID, EIcpMessageType eIcpMessageType, byte[] ptrRcvBuffer,
                                           uint uiTimeout, ref uint uiNumBytesReceived, ref uint uiStatusCode)
        {
            return SendAndReceive(ToBytes(strSendBuffer), byDeviceID, eIcpMessageType, ptrRcvBuffer, uiTimeout,
                                  ref uiNumBytesReceived, ref uiStatusCode);
        }

        public virtual bool SendAndReceive(string strSendBuffer, byte[] ptrRcvBuffer, uint uiTimeout,
                                           ref uint uiNumBytesReceived, ref uint uiStatusCode)
        {
            return SendAndReceive(ToBytes(strSendBuffer), 0, EIcpMessageType.eIcpCommandMessage, ptrRcvBuffer, uiTimeout,
                                  ref uiNumBytesReceived, ref uiStatusCode);
        }

        // Command/reply exchange; with bIgnoreCannotLock it gives up at once (false) when another exchange is running.
        public virtual bool SendAndReceive(byte[] bySendBuffer, byte[] ptrRcvBuffer, uint uiTimeout,
                                           out uint uiNumBytesReceived, out uint uiStatusCode, bool bIgnoreCannotLock = false)
        {
            return Transact(bySendBuffer, 0, EIcpMessageType.eIcpCommandMessage, ptrRcvBuffer, uiTimeout,
                            bIgnoreCannotLock ? 0 : ToWaitMs(uiTimeout), out uiNumBytesReceived, out uiStatusCode);
        }

        #endregion

        #region Transport

        private bool IsOpen()
        {
            return (_serialPort != null && _serialPort.IsOpen) || (_terminalLine != null && _terminalLine.IsOpen)
                   || (_socket != null && _socket.Connected);
        }

        private void OpenSerialPort()
        {
            var serialPort = new SerialPort(_strPortName, _iBaudRate, _parity, _iDataBits, _stopBits)
            {
                Handshake = _bUseCTS ? Handshake.RequestToSend : Handshake.None,
                WriteTimeout = DEFAULT_CONNECT_TIMEOUT
            };
            try
            {
                serialPort.Open();
            }
            catch (IOException) when (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // a line without modem control lines (a pseudo-terminal): opened through termios instead
                serialPort.Dispose();
                _terminalLine = TerminalLine.Open(_strPortName, _iBaudRate, _parity, _stopBits);
                return;
            }
            _serialPort = serialPort;
        }

        private void OpenSocket()
        {
            var socket = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
            try
            {
                IAsyncResult connectResult = socket.BeginConnect(_strHost, _iTcpPort, null, null);
                if (!connectResult.AsyncWaitHandle.WaitOne(_iConnectTimeoutMs))
                {
                    throw new TimeoutException(string.Format("No answer from {0}:{1} within {2} ms.", _strHost, _iTcpPort, _iConnectTimeoutMs));
                }
                socket.EndConnect(connectResult);
            }
            catch
            {
                socket.Close();
                throw;
            }
            _socket = socket;
        }

        // Closes whatever is open; false when closing failed.
        private bool CloseTransport()
        {
            bool bOk = true;
            if (_serialPort != null)
            {
                try
                {
                    _serialPort.Close();
                }
                catch (IOException)
                {
                    bOk = false;
                }
                _serialPort = null;
            }
            if (_terminalLine != null)
            {
                _terminalLine.Dispose();
                _terminalLine = null;
            }
            if (_socket != null)
            {
                try
                {
                    if (_socket.Connected)
                    {
                        _socket.Shutdown(SocketShutdown.Both);
                    }
                }
                catch (SocketException)
                {
                }
                _socket.Close();
                _socket = null;
            }
            return bOk;
        }

        private bool Write(byte[] byMessage)
        {
            lock (_lockWrite)
            {
                SerialPort serialPort;
                TerminalLine terminalLine;
                Socket socket;
                lock (_lockState)
                {
                    serialPort = _serialPort;
                    terminalLine = _terminalLine;
                    socket = _socket;
                }

                try
                {
                    if (serialPort != null && serialPort.IsOpen)
                    {
                        serialPort.Write(byMessage, 0, byMessage.Length);
                        return true;
                    }
                    if (terminalLine != null && terminalLine.IsOpen)
                    {
                        terminalLine.Write(byMessage, 0, byMessage.Length);
                        return true;
                    }
                    if (socket != null && socket.Connected)
                    {
                        int iSent = 0;
                        while (iSent < byMessage.Length)
                        {
                            iSent += socket.Send(byMessage, iSent, byMessage.Length - iSent, SocketFlags.None);
                        }
                        return true;
                    }
                }
                catch (Exception ex) when (IsIoFailure(ex))
                {
                    Trace.WriteLine("InstrumentConnection: write failed: " + ex.Message);
                }
                return false;
            }
        }

        private void ReadLoop()
        {
            var byBuffer = new byte[4096];
            while (_bReading)
            {
                int iRead;
                try
                {
                    iRead = ReadSome(byBuffer);
                }
                catch (Exception ex) when (IsIoFailure(ex))
                {
                    iRead = -1;
                }

                if (iRead < 0)
                {
                    if (_bReading)
                    {
                        lock (_lockState)
                        {
                            _bReading = false;
                            _threadReader = null;
                            CloseTransport();
                        }
                        FailPendingReply();
                    }
                    return;
                }
                if (iRead > 0)
                {
                    OnBytesReceived(byBuffer, iRead);
                }
            }
        }

        // Bytes read (0 when none arrived for a short while), -1 when the line is closed.
        private int ReadSome(byte[] byBuffer)
        {
            SerialPort serialPort;
            TerminalLine terminalLine;
            Socket socket;
            lock (_lockState)
            {
                serialPort = _serialPort;
                terminalLine = _terminalLine;
                socket = _socket;
            }

            if (terminalLine != null)
            {
                return terminalLine.Read(byBuffer);
            }
            if (serialPort != null)
            {
                if (!serialPort.IsOpen)
                {
                    return -1;
                }
                int iAvailable = serialPort.BytesToRead;
                if (iAvailable == 0)
                {
                    Thread.Sleep(10);
                    return 0;
                }
                return serialPort.Read(byBuffer, 0, Math.Min(byBuffer.Length, iAvailable));
            }
            if (socket != null)
            {
                if (!socket.Poll(50000, SelectMode.SelectRead))
                {
                    return 0;
                }
                int iRead = socket.Receive(byBuffer);
                return iRead == 0 ? -1 : iRead;
            }
            return -1;
        }

        private static bool IsIoFailure(Exception ex)
        {
            return ex is IOException || ex is SocketException || ex is ObjectDisposedException
                   || ex is InvalidOperationException || ex is TimeoutException;
        }

        #endregion

        #region Framing

        private static byte[] ToBytes(string strMessage)
        {
            return Encoding.ASCII.GetBytes(strMessage ?? string.Empty);
        }

        private static int ToWaitMs(uint uiTimeout)
        {
            return uiTimeout >= int.MaxValue ? Timeout.Infinite : (int)uiTimeout;
        }

        private byte[] BuildMessage(byte[] byPayload, byte byDeviceID, EIcpMessageType eIcpMessageType)
        {
            byPayload = byPayload ?? new byte[0];
            switch (_eProtocol)
            {
                case EProtocol.Ascii:
                {
                    if (byPayload.Length > 0 && byPayload[byPayload.Length - 1] == LF)
                    {
                        return byPayload;
                    }
                    var byLine = new byte[byPayload.Length + 2];
                    byPayload.CopyTo(byLine, 0);
                    byLine[byLine.Length - 2] = CR;
                    byLine[byLine.Length - 1] = LF;
                    return byLine;
                }
                case EProtocol.Icp:
                {
                    if (byPayload.Length > ushort.MaxValue)
                    {
                        throw new ArgumentException("Message too long for an ICP frame.", "byPayload");
                    }
                    var byFrame = new byte[ICP_HEADER + byPayload.Length + 2];
                    byFrame[0] = STX;
                    byFrame[1] = byDeviceID;
                    byFrame[2] = (byte)eIcpMessageType;
                    byFrame[3] = 0;
                    byFrame[4] = (byte)(byPayload.Length & 0xFF);
                    byFrame[5] = (byte)(byPayload.Length >> 8);
                    byPayload.CopyTo(byFrame, ICP_HEADER);
                    byFrame[byFrame.Length - 2] = Checksum(byFrame, 1, ICP_HEADER - 1 + byPayload.Length);
                    byFrame[byFrame.Length - 1] = ETX;
                    return byFrame;
                }
                case EProtocol.ATSII:
                {
                    var byFrame = new byte[ATSII_HEADER + byPayload.Length];
                    BitConverter.GetBytes(byPayload.Length).CopyTo(byFrame, 0);
                    BitConverter.GetBytes(0).CopyTo(byFrame, 4);
                    byPayload.CopyTo(byFrame, ATSII_HEADER);
                    return byFrame;
                }
                default:
                    return byPayload;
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

        private void OnBytesReceived(byte[] byBuffer, int iCount)
        {
            var events = new List<MessageReceivedEvent>();
            lock (_received)
            {
                DateTime dtNow = DateTime.UtcNow;
                if (_received.Count > 0 && (dtNow - _dtLastByte).TotalMilliseconds > _uiMsgTimeoutMs)
                {
                    _received.Clear();
                }
                _dtLastByte = dtNow;

                if (_eProtocol == EProtocol.None)
                {
                    var byChunk = new byte[iCount];
                    Array.Copy(byBuffer, byChunk, iCount);
                    events.Add(new EventByteData(0, byChunk));
                    CollectRawReply(byChunk);
                }
                else
                {
                    _received.AddRange(byBuffer.Take(iCount));
                    byte[] byPayload;
                    int iType;
                    uint uiStatus;
                    while (TryTakeMessage(out byPayload, out iType, out uiStatus))
                    {
                        if (!CompletePendingReply(byPayload, uiStatus))
                        {
                            events.Add(new EventByteData(iType, byPayload));
                        }
                    }
                }
            }

            MessageReceivedHandler handler;
            lock (_lockState)
            {
                handler = _messageReceived;
            }
            if (handler == null)
            {
                return;
            }
            foreach (MessageReceivedEvent messageReceivedEvent in events)
            {
                try
                {
                    handler(messageReceivedEvent);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("InstrumentConnection: message listener failed: " + ex);
                }
            }
        }

        // Unframed line: while a reply is awaited, bytes are gathered up to LF.
        private void CollectRawReply(byte[] byChunk)
        {
            if (Volatile.Read(ref _pendingReply) == null)
            {
                _received.Clear();
                return;
            }
            _received.AddRange(byChunk);
            int iEnd = _received.IndexOf(LF);
            if (iEnd >= 0)
            {
                byte[] byReply = _received.Take(iEnd + 1).ToArray();
                _received.RemoveRange(0, iEnd + 1);
                CompletePendingReply(byReply, 0);
            }
        }

        private bool TryTakeMessage(out byte[] byPayload, out int iType, out uint uiStatus)
        {
            byPayload = null;
            iType = 0;
            uiStatus = 0;
            switch (_eProtocol)
            {
                case EProtocol.Ascii:
                    while (true)
                    {
                        int iEnd = _received.IndexOf(LF);
                        if (iEnd < 0)
                        {
                            return false;
                        }
                        int iLength = iEnd > 0 && _received[iEnd - 1] == CR ? iEnd - 1 : iEnd;
                        byte[] byLine = _received.Take(iLength).ToArray();
                        _received.RemoveRange(0, iEnd + 1);
                        if (byLine.Length > 0)
                        {
                            byPayload = byLine;
                            return true;
                        }
                    }
                case EProtocol.Icp:
                    while (true)
                    {
                        int iStart = _received.IndexOf(STX);
                        if (iStart < 0)
                        {
                            _received.Clear();
                            return false;
                        }
                        _received.RemoveRange(0, iStart);
                        if (_received.Count < ICP_HEADER)
                        {
                            return false;
                        }
                        int iLength = _received[4] | (_received[5] << 8);
                        int iTotal = ICP_HEADER + iLength + 2;
                        if (_received.Count < iTotal)
                        {
                            return false;
                        }
                        byte[] byFrame = _received.Take(iTotal).ToArray();
                        if (byFrame[iTotal - 1] != ETX || byFrame[iTotal - 2] != Checksum(byFrame, 1, ICP_HEADER - 1 + iLength))
                        {
                            _received.RemoveAt(0); // not a frame: look for the next STX
                            continue;
                        }
                        _received.RemoveRange(0, iTotal);
                        iType = byFrame[2];
                        uiStatus = byFrame[3];
                        byPayload = new byte[iLength];
                        Array.Copy(byFrame, ICP_HEADER, byPayload, 0, iLength);
                        return true;
                    }
                case EProtocol.ATSII:
                {
                    if (_received.Count < ATSII_HEADER)
                    {
                        return false;
                    }
                    byte[] byHeader = _received.Take(ATSII_HEADER).ToArray();
                    int iLength = BitConverter.ToInt32(byHeader, 0);
                    if (iLength < 0 || iLength > MAX_MESSAGE_SIZE)
                    {
                        _received.Clear(); // out of step with the instrument: drop what we have
                        return false;
                    }
                    if (_received.Count < ATSII_HEADER + iLength)
                    {
                        return false;
                    }
                    uiStatus = BitConverter.ToUInt32(byHeader, 4);
                    byPayload = _received.Skip(ATSII_HEADER).Take(iLength).ToArray();
                    _received.RemoveRange(0, ATSII_HEADER + iLength);
                    return true;
                }
                default:
                    return false;
            }
        }

        #endregion

        #region Command / reply

        private bool Transact(byte[] bySendBuffer, byte byDeviceID, EIcpMessageType eIcpMessageType, byte[] ptrRcvBuffer,
                              uint uiTimeout, int iLockWaitMs, out uint uiNumBytesReceived, out uint uiStatusCode)
        {
            uiNumBytesReceived = 0;
            uiStatusCode = 0;
            if (!Monitor.TryEnter(_lockTransaction, iLockWaitMs))
            {
                return false;
            }

            try
            {
                var pending = new PendingReply();
                Interlocked.Exchange(ref _pendingReply, pending);
                bool bReplied = Write(BuildMessage(bySendBuffer, byDeviceID, eIcpMessageType))
                                && pending.Done.WaitOne(ToWaitMs(uiTimeout));
                Interlocked.CompareExchange(ref _pendingReply, null, pending);
                if (!bReplied || pending.Payload == null)
                {
                    return false;
                }

                int iCopy = Math.Min(pending.Payload.Length, ptrRcvBuffer == null ? 0 : ptrRcvBuffer.Length);
                Array.Copy(pending.Payload, ptrRcvBuffer ?? new byte[0], iCopy);
                uiNumBytesReceived = (uint)iCopy;
                uiStatusCode = pending.Status;
                return true;
            }
            finally
            {
                Monitor.Exit(_lockTransaction);
            }
        }

        private bool CompletePendingReply(byte[] byPayload, uint uiStatus)
        {
            PendingReply pending = Interlocked.Exchange(ref _pendingReply, null);
            if (pending == null)
            {
                return false;
            }
            pending.Payload = byPayload;
            pending.Status = uiStatus;
            pending.Done.Set();
            return true;
        }

        // The line is gone: a waiting exchange ends without a reply.
        private void FailPendingReply()
        {
            PendingReply pending = Interlocked.Exchange(ref _pendingReply, null);
            if (pending != null)
            {
                pending.Done.Set();
            }
            lock (_received)
            {
                _received.Clear();
            }
        }

        #endregion
    }
}
