// Stand-in for the vendor library AlraLio.XdsIII (part of InstrumentConnection): a serial line opened through the
// POSIX terminal interface (termios: raw 8 data bits, the baud rate asked for) for lines that Mono's SerialPort
// cannot open because they have no modem control lines (e.g. a pseudo-terminal: SerialPort.Open fails setting DTR).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace AlraLio.XdsIII
{
    internal sealed class TerminalLine : IDisposable
    {
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const int TCSANOW = 0;
        private const int TERMIOS_SIZE = 256;
        private const int CFLAG_OFFSET = 8;
        private const int CC_OFFSET = 17;
        private const int VTIME = 5;
        private const int VMIN = 6;
        private const uint CSTOPB = 0x40;
        private const uint CREAD = 0x80;
        private const uint PARENB = 0x100;
        private const uint PARODD = 0x200;
        private const uint CLOCAL = 0x800;

        private static readonly Dictionary<int, uint> s_speeds = new Dictionary<int, uint>
        {
            { 1200, 9 }, { 2400, 11 }, { 4800, 12 }, { 9600, 13 }, { 19200, 14 }, { 38400, 15 }, { 57600, 4097 }, { 115200, 4098 },
        };

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);

        [DllImport("libc")]
        private static extern int close(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buf, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        [DllImport("libc")]
        private static extern int isatty(int fd);

        [DllImport("libc")]
        private static extern int tcgetattr(int fd, byte[] termios);

        [DllImport("libc")]
        private static extern int tcsetattr(int fd, int optionalActions, byte[] termios);

        [DllImport("libc")]
        private static extern void cfmakeraw(byte[] termios);

        [DllImport("libc")]
        private static extern int cfsetspeed(byte[] termios, uint speed);

        private int _fd;

        private TerminalLine(int fd)
        {
            _fd = fd;
        }

        // Opens the terminal at the path raw, with the baud rate, data bits 8, the parity and stop bits given.
        public static TerminalLine Open(string strPath, int iBaudRate, System.IO.Ports.Parity parity, System.IO.Ports.StopBits stopBits)
        {
            uint uiSpeed;
            if (!s_speeds.TryGetValue(iBaudRate, out uiSpeed))
            {
                throw new IOException(string.Format("Baud rate {0} is not supported on [{1}].", iBaudRate, strPath));
            }
            int fd = open(strPath, O_RDWR | O_NOCTTY);
            if (fd < 0)
            {
                throw new IOException(string.Format("Could not open [{0}] (errno {1}).", strPath, Marshal.GetLastWin32Error()));
            }
            var termios = new byte[TERMIOS_SIZE];
            if (isatty(fd) != 1 || tcgetattr(fd, termios) != 0)
            {
                close(fd);
                throw new IOException(string.Format("[{0}] is not a serial line.", strPath));
            }
            cfmakeraw(termios);
            cfsetspeed(termios, uiSpeed);
            uint uiCFlag = BitConverter.ToUInt32(termios, CFLAG_OFFSET) | CREAD | CLOCAL;
            uiCFlag &= ~(CSTOPB | PARENB | PARODD);
            if (stopBits == System.IO.Ports.StopBits.Two)
            {
                uiCFlag |= CSTOPB;
            }
            if (parity == System.IO.Ports.Parity.Even || parity == System.IO.Ports.Parity.Odd)
            {
                uiCFlag |= PARENB | (parity == System.IO.Ports.Parity.Odd ? PARODD : 0);
            }
            BitConverter.GetBytes(uiCFlag).CopyTo(termios, CFLAG_OFFSET);
            termios[CC_OFFSET + VMIN] = 0;
            termios[CC_OFFSET + VTIME] = 1; // a read returns after 0.1 s without data
            if (tcsetattr(fd, TCSANOW, termios) != 0)
            {
                close(fd);
                throw new IOException(string.Format("Could not set up the line [{0}].", strPath));
            }
            return new TerminalLine(fd);
        }

        public bool IsOpen
        {
            get { return _fd >= 0; }
        }

        // Bytes read, 0 when none arrived within 0.1 s, -1 when the line is gone.
        public int Read(byte[] byBuffer)
        {
            int fd = _fd;
            if (fd < 0)
            {
                return -1;
            }
            long lRead = (long)read(fd, byBuffer, (IntPtr)byBuffer.Length);
            return lRead < 0 ? -1 : (int)lRead;
        }

        public void Write(byte[] byData, int iOffset, int iCount)
        {
            var byChunk = new byte[iCount];
            Array.Copy(byData, iOffset, byChunk, 0, iCount);
            int iWritten = 0;
            while (iWritten < iCount)
            {
                var byRest = new byte[iCount - iWritten];
                Array.Copy(byChunk, iWritten, byRest, 0, byRest.Length);
                long l = (long)write(_fd, byRest, (IntPtr)byRest.Length);
                if (l <= 0)
                {
                    throw new IOException("Writing to the serial line failed.");
                }
                iWritten += (int)l;
            }
        }

        public void Dispose()
        {
            int fd = _fd;
            _fd = -1;
            if (fd >= 0)
            {
                close(fd);
            }
        }
    }
}
