// Stand-in for the vendor library AlraLio.Utility.Logging: the application's scan log (events, warnings,
// exceptions with time stamps) written to a file once turned on, to the trace output before that.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace AlraLio.Utility.Logging
{
    public static class ATSIIScanLogger
    {
        private static readonly object s_lock = new object();
        private static StreamWriter s_writer;

        // Starts logging to <directory>\<name>.log (appending).
        public static void TurnOnLogger(string strDirectory, string strLoggerName)
        {
            lock (s_lock)
            {
                CloseWriter();
                try
                {
                    Directory.CreateDirectory(strDirectory);
                    string strFileSpec = Path.Combine(strDirectory, strLoggerName + ".log");
                    s_writer = new StreamWriter(strFileSpec, true, Encoding.UTF8);
                }
                catch (Exception ex)
                {
                    s_writer = null;
                    Trace.WriteLine("ATSIIScanLogger could not open its log file: " + ex.Message);
                }
            }
        }

        public static void LogEvent(string strMessage)
        {
            Write("EVENT", strMessage);
        }

        public static void LogWarning(string strMessage)
        {
            Write("WARNING", strMessage);
        }

        public static void LogException(Exception ex)
        {
            LogException(null, ex);
        }

        public static void LogException(string strMessage, Exception ex)
        {
            StringBuilder sbText = new StringBuilder();
            if (!string.IsNullOrEmpty(strMessage))
            {
                sbText.Append(strMessage);
            }
            if (ex != null)
            {
                if (sbText.Length > 0)
                {
                    sbText.Append(Environment.NewLine);
                }
                sbText.Append(ex.ToString());
            }
            Write("EXCEPTION", sbText.ToString());
        }

        public static void FlushLogger()
        {
            lock (s_lock)
            {
                if (s_writer != null)
                {
                    s_writer.Flush();
                }
            }
        }

        private static void Write(string strLevel, string strMessage)
        {
            string strLine = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}",
                DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, strLevel, strMessage);
            lock (s_lock)
            {
                if (s_writer != null)
                {
                    s_writer.WriteLine(strLine);
                }
                else
                {
                    Trace.WriteLine(strLine);
                }
            }
        }

        private static void CloseWriter()
        {
            if (s_writer != null)
            {
                s_writer.Dispose();
                s_writer = null;
            }
        }
    }
}
