using System;
using System.Diagnostics;
using System.IO;
using AlraLio.Utility.Diagnostics;

namespace ATSIICore.OutputGenerator
{
    public class CLCProcess
    {
        private static readonly string AFTER_MEASUREMENT_CMDLINE_OPTIONS = " /fb";
        private static readonly string MANUAL_LAUNCH_CMDLINE_OPTIONS = " /op";

        private readonly ICLCOutputOptions _clcOutputOptions;

        public CLCProcess(ICLCOutputOptions clcOutputOptions)
        {
            _clcOutputOptions = clcOutputOptions;
        }

        /// <summary>
        /// Get rid of default constructor for dependency injection
        /// </summary>
        protected CLCProcess()
        {
        }

        /// <summary>
        /// Start the CLC executable with the command-line options used after a measurement.
        /// Throws an exception if the executable cannot be launched.
        /// </summary>
        public virtual void Go()
        {
            // Launch the CLC now.
            try
            {
                // The post-measurement launch runs with no shell and no window. The manual launch
                // below uses a plain Process.Start with its own options.
                var startInfo = new ProcessStartInfo(_clcOutputOptions.CLCExecutablePath)
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    Arguments = AFTER_MEASUREMENT_CMDLINE_OPTIONS,
                    WindowStyle = ProcessWindowStyle.Hidden
                };

                Process.Start(startInfo);
            }
            catch (Exception e)
            {
                // Every launch failure becomes one localized message, with the original kept as
                // the inner exception.
                throw new Exception(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed to launch CLC Process."), e);
            }
        }

        /// <summary>
        /// Bring already-opened CLC window to the top, or launch CLC if it is not running.
        /// </summary>
        public virtual void CLCExecute()
        {
            // If any process named clc is running, the first one found is brought to the front and
            // no second instance is started.
            Process[] processesByName = Process.GetProcessesByName("clc"); //NOXLATE
            if (processesByName.Length >= 1)
            {
                Process rp = processesByName[0];
                ProcessUtility pu = new ProcessUtility();
                pu.SetForegroundWindow(rp);
                return;
            }
            string clcExecutableFileName = _clcOutputOptions.CLCExecutablePath;
            // Checked before starting so that a missing executable gives a message naming the file
            // and its directory, not a generic start failure.
            if (!File.Exists(clcExecutableFileName))
            {
                string dir;
                string file;
                try
                {
                    dir = Path.GetDirectoryName(clcExecutableFileName);
                    file = Path.GetFileName(clcExecutableFileName);
                }
                catch
                {
                    // If the path cannot be split, the whole path is reported as the directory
                    // with the default file name.
                    dir = clcExecutableFileName;
                    file = "clc.exe";
                }
                throw new FileNotFoundException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Cannot find Closed Loop program file {0} in directory {1}."), file, dir));
            }
            Process.Start(clcExecutableFileName, MANUAL_LAUNCH_CMDLINE_OPTIONS);
        }
    }
}
