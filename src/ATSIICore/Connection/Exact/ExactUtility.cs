using System;

namespace ATSIICore.Connection.Exact
{
    /// <summary>
    /// Checks the connected eXact and switches its mode through the text commands of its connection.
    /// The connection checked last by CheckForValidExactDevice is the one the other calls talk to.
    /// </summary>
    public static class ExactUtility
    {
        private const string CMD_IS_M0M1_COMPLIANT = "IsM0M1Compliant";
        private const string CMD_HOME_MODE = "Menu Go Home";
        private const string CMD_TETHERED_MODE = "Menu Go SpotOpen";

        private static readonly object _lock = new object();
        /// <summary>
        /// Read and written only under _lock. Null until CheckForValidExactDevice succeeds, and
        /// each later success replaces it.
        /// </summary>
        private static IInstrumentConnectionAries _connection;

        /// <summary>
        /// Checks that the connection reaches a connected eXact and remembers it for the calls below.
        /// </summary>
        public static void CheckForValidExactDevice(IInstrumentConnectionAries connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            if (!connection.IsDeviceConnected())
            {
                throw new ApplicationException("No eXact device is connected.");
            }
            // Stored only after both checks pass, so a rejected connection never replaces the one
            // already held.
            lock (_lock)
            {
                _connection = connection;
            }
        }

        /// <summary>
        /// Scanning needs an instrument that measures both M0 and M1.
        /// </summary>
        public static void CheckDeviceIsScanningCompliant()
        {
            string strReply = SendCommand(CMD_IS_M0M1_COMPLIANT);
            // Whitespace around the reply is ignored. A null reply, or any value other than "1",
            // fails.
            if (strReply == null || strReply.Trim() != "1")
            {
                throw new ApplicationException("The connected eXact does not measure both M0 and M1 and cannot scan.");
            }
        }

        public static void SetExactToHomeMode()
        {
            SendCommand(CMD_HOME_MODE);
        }

        public static void SetExactToTetheredMode()
        {
            SendCommand(CMD_TETHERED_MODE);
        }

        /// <summary>
        /// True when an eXact has been checked and it measures both M0 and M1.
        /// </summary>
        public static bool IsM0M1Compliant()
        {
            IInstrumentConnectionAries connection = GetConnection();
            // Returns false instead of throwing when no device has been checked.
            return connection != null && connection.IsM0M1Compliant();
        }

        private static IInstrumentConnectionAries GetConnection()
        {
            lock (_lock)
            {
                return _connection;
            }
        }

        private static string SendCommand(string strCommand)
        {
            // Read once so that the null check and the send use the same connection. The lock is
            // not held during the send.
            IInstrumentConnectionAries connection = GetConnection();
            if (connection == null)
            {
                throw new InvalidOperationException("No eXact device has been checked with CheckForValidExactDevice.");
            }
            return connection.SendCommand(strCommand);
        }
    }
}
