// The master side of a pseudo-terminal (posix_openpt) that the serial device stand-ins use as their end of the cable:
// the code opens the slave path (SlavePath) as its serial port.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Devices
{
    internal sealed class PseudoTerminal : Stream
    {
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;

        [DllImport("libc", SetLastError = true)]
        private static extern int posix_openpt(int flags);

        [DllImport("libc", SetLastError = true)]
        private static extern int grantpt(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern int unlockpt(int fd);

        [DllImport("libc")]
        private static extern IntPtr ptsname(int fd);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] buf, IntPtr count);

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] buf, IntPtr count);

        [DllImport("libc")]
        private static extern int close(int fd);

        private int _fd;

        public PseudoTerminal()
        {
            _fd = posix_openpt(O_RDWR | O_NOCTTY);
            if (_fd < 0 || grantpt(_fd) != 0 || unlockpt(_fd) != 0)
            {
                throw new IOException("Could not open a pseudo-terminal.");
            }
            SlavePath = Marshal.PtrToStringAnsi(ptsname(_fd));
        }

        public string SlavePath { get; private set; }

        // The master's file descriptor (for the line settings the code made on the slave side), -1 once closed.
        public int Fd
        {
            get { return _fd; }
        }

        // One read(2) into the buffer: the bytes read, 0 or less when none (EIO while no slave side is open).
        public int ReadAvailable(byte[] byBuffer)
        {
            return (int)(long)read(_fd, byBuffer, (IntPtr)byBuffer.Length);
        }

        // Waits for bytes: no slave side open (EIO) means the code has yet to open the port.
        public override int Read(byte[] buffer, int offset, int count)
        {
            var byChunk = new byte[count];
            while (_fd >= 0)
            {
                long lRead = (long)read(_fd, byChunk, (IntPtr)count);
                if (lRead > 0)
                {
                    Array.Copy(byChunk, 0, buffer, offset, (int)lRead);
                    return (int)lRead;
                }
                Thread.Sleep(20);
            }
            return 0;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            byte[] byChunk = buffer.Skip(offset).Take(count).ToArray();
            write(_fd, byChunk, (IntPtr)count);
        }

        protected override void Dispose(bool disposing)
        {
            int fd = _fd;
            _fd = -1;
            if (fd >= 0)
            {
                close(fd);
            }
            base.Dispose(disposing);
        }

        public override void Flush()
        {
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
