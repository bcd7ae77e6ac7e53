// Stand-in for the vendor library AlraLio.Utility.Diagnostics: starting processes (hidden tools, documents
// with their associated program) and bringing a process's window to the front.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace AlraLio.Utility.Diagnostics
{
    // Members are virtual so tests can mock them.
    public class ProcessUtility
    {
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool NativeSetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool NativeShowWindow(IntPtr hWnd, int iCmdShow);

        private const int SW_RESTORE = 9;

        public virtual void StartHiddenProcess(string strFileName, string strArguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(strFileName, strArguments ?? string.Empty);
            info.CreateNoWindow = true;
            info.UseShellExecute = false;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            using (Process.Start(info))
            {
            }
        }

        // Opens the document with its program once this machine is idle (on a background thread, after the
        // calling process has finished its current work).
        public virtual void OpenDocumentWhenSystemIsIdle(string strDocumentFileSpec)
        {
            if (string.IsNullOrEmpty(strDocumentFileSpec))
            {
                throw new ArgumentException("A document must be given.", "strDocumentFileSpec");
            }
            Thread thread = new Thread(delegate()
            {
                try
                {
                    Process current = Process.GetCurrentProcess();
                    try
                    {
                        current.WaitForInputIdle(5000);
                    }
                    catch (InvalidOperationException)
                    {
                        // no message loop (console, tests): nothing to wait for
                    }
                    ProcessStartInfo info = new ProcessStartInfo(strDocumentFileSpec);
                    info.UseShellExecute = true;
                    Process.Start(info);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(string.Format("Could not open [{0}]: {1}", strDocumentFileSpec, ex.Message));
                }
            });
            thread.IsBackground = true;
            thread.Name = "Open document";
            thread.Start();
        }

        public virtual void SetForegroundWindow(Process process)
        {
            if (process == null)
            {
                throw new ArgumentNullException("process");
            }
            IntPtr hWnd = process.MainWindowHandle;
            if (hWnd == IntPtr.Zero)
            {
                return;
            }
            try
            {
                NativeShowWindow(hWnd, SW_RESTORE);
                NativeSetForegroundWindow(hWnd);
            }
            catch (DllNotFoundException)
            {
                // not on Windows: there is no window manager to ask
            }
            catch (EntryPointNotFoundException)
            {
            }
        }
    }
}
