/*
 * Executes SQL patch scripts on a connection. Each script is split into batches at lines reading
 * GO, each non-empty batch runs as its own command, and the patched version is then recorded
 * through the version writer. There is no transaction, so start and undo do nothing and batches
 * that already ran stay applied when a later one fails. The connection and writer come from the
 * internal constructor; the public one leaves them unset, and only SetConnection can fill in the
 * connection afterwards.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using AlraLio.Utility;

namespace ATSIICore.Database.Version
{
    public class DBDatabaseScriptRunner : IDatabaseScriptRunner
    {
        /// <summary>
        /// Command timeout in seconds: 60 * 60 * 24 = 86400, one day.
        /// </summary>
        private const int DATABASE_SCRIPT_TIMEOUT = 60 * 60 * 24;
        /// <summary>
        /// The lowest version EndScriptsExecution records; ReadVersion also reports it when no
        /// version row exists.
        /// </summary>
        public const int MINIMUM_VALID_DB_VERSION = 1;
        private SqlConnection m_connection;
        private IDBVersionWriter m_writer;
        private int m_iCmdTimeout;

        public DBDatabaseScriptRunner()
        {
            SetDefaultTimeout();
        }

        internal DBDatabaseScriptRunner(SqlConnection connection, IDBVersionWriter writer)
        {
            m_connection = connection;
            m_writer     = writer;
            SetDefaultTimeout();
        }

        private void SetDefaultTimeout()
        {
            SetCommandTimeout(DATABASE_SCRIPT_TIMEOUT);
        }

        public void SetCommandTimeout(int iCmdTimeout)
        {
            m_iCmdTimeout = iCmdTimeout;
        }

        public void SetConnection(SqlConnection connection)
        {
            m_connection = connection;
        }

        private class SqlScriptIterator
        {
            private StringReader m_stringReader;

            private readonly string DELIMITER = "GO";


            public SqlScriptIterator(string strScript)
            {
                m_stringReader = new StringReader(strScript);
            }

            /// <summary>
            /// Reads lines until one exactly equals GO (case-sensitive, no surrounding spaces) or
            /// the input ends. For the lines A, GO, B it returns A and then B, each followed by a
            /// newline, and then null. Two GO lines in a row yield an empty string rather than
            /// null, so iteration goes on.
            /// </summary>
            public string GetNextBlock()
            {
                StringBuilder commandText = new StringBuilder();
                string strCurLine        = m_stringReader.ReadLine();
                while ((strCurLine != null) && (!strCurLine.Equals(DELIMITER)))
                {
                    commandText.Append(strCurLine);
                    commandText.Append(Environment.NewLine);
                    strCurLine = m_stringReader.ReadLine();
                }

                if ((strCurLine == null) && (commandText.Length == 0))
                { 
                    return null;
                }
                else
                {
                    return commandText.ToString();
                }
            }
        }

        public void StartScriptsExecution()
        {
            // Do nothing
        }

        public void EndScriptsExecution(int iVersionToProcess)
        {
            // Versions below 1, such as the -1 used for master patches, are not written.
            if (iVersionToProcess < MINIMUM_VALID_DB_VERSION)
            {
                return;
            }

            try
            {
                m_writer.WriteVersion(iVersionToProcess, null);
            }
            catch
            {
                UndoScriptsExecution();
                throw;
            }
        }

        public void UndoScriptsExecution()
        {
            //non-transactional. do nothing
        }

        public void RunScript(string strScript)
        {
            SqlCommand cmd         = m_connection.CreateCommand();
            cmd.CommandType        = System.Data.CommandType.Text;
            cmd.CommandTimeout     = m_iCmdTimeout;
           
            SqlScriptIterator sqlScriptIterator = new SqlScriptIterator(strScript);
            string strScriptBlock              = sqlScriptIterator.GetNextBlock();

            while (strScriptBlock != null)
            {
                cmd.CommandText = strScriptBlock;
                if (strScriptBlock.Length > 0)
                {
                    cmd.ExecuteNonQuery();
                }
                strScriptBlock = sqlScriptIterator.GetNextBlock();
            }
        }
    }
}
