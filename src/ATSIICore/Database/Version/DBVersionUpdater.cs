/*
 * Reads and writes the database version, and a marker that records the version a patch run started
 * from. The version goes through the sp_GetVersion and sp_SetVersion commands, while the marker is
 * handled by SQL scripts embedded as manifest resources. The first time SetStartDatabaseVersion
 * finds the marker column missing, it runs three setup scripts before writing the value. Every
 * command uses the single connection set through a constructor or SetConnection.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using AlraLio.Utility.DB;

namespace ATSIICore.Database.Version
{
    public class DBVersionUpdater : IDBVersionWriter, IVersionReader
    {
        /// <summary>
        /// Returned when the marker column exists but holds no value; the default 0 means no run is
        /// in progress.
        /// </summary>
        public const int START_DATABASE_VERSION_NOT_SET = 0 - 1;
        public const int DEFAULT_START_DATABASE_VERSION = 0;
        private SqlConnection               m_sqlConnection;

        public DBVersionUpdater()
        {
        }

        internal DBVersionUpdater(SqlConnection connection)
        {
            m_sqlConnection = connection;
        }

        public void SetConnection(SqlConnection sqlConnection)
        {
            m_sqlConnection = sqlConnection;
        }

        public void WriteVersion(int iVersion)
        {
            WriteVersion(iVersion, null);
        }
        
        public void WriteVersion(int iVersion, SqlTransaction sqlTrans)
        {
            // The version is passed to sp_SetVersion as the text of its @veVersion parameter,
            // inside sqlTrans when one is given.
            DBDataSourceHelper.ExecuteCommand(m_sqlConnection,
                                              sqlTrans,
                                              "sp_SetVersion", new string[] { "@veVersion" },
                                              new string[] { iVersion.ToString() });
        }

        public int ReadVersion()
        {
            using (new ThreadSafeSql())
            {
                SqlDataReader dataReader = null;

                try
                {
                    dataReader = DBDataSourceHelper.ExecuteCommandAndGetReader(m_sqlConnection, "sp_GetVersion");

                    if (dataReader.Read())
                    {
                        // The Version column is read as a string and then converted, so it must
                        // hold digits; with no row, the reader reports version 1.
                        return Convert.ToInt32(dataReader.GetString(dataReader.GetOrdinal("Version")));
                    }
                    else
                    {
                        return DBDatabaseScriptRunner.MINIMUM_VALID_DB_VERSION;
                    }
                }
                finally
                {
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Loads a SQL script embedded in the assembly under its full manifest resource name.
        /// </summary>
        private string GetScript(string strResourcePath)
        {
            using (StreamReader sr = new StreamReader(
                ResourceBundleATSIICore.GetResourceBundle().GetManifestResourceStream(strResourcePath)))
            {
                return sr.ReadToEnd();
            }
        }

        private bool GetStartDatabaseVersionColumnExists(SqlTransaction sqlTrans)
        {
            string strCommandText      = GetScript("ATSIICore.DatabaseVersionResources.GetApplyingPatchColumnExists.sql");
            SqlCommand sqlCmd          = new SqlCommand(strCommandText, m_sqlConnection);
            sqlCmd.Transaction         = sqlTrans;
            // bool.Parse accepts only True or False, in any letter case, so the script's scalar
            // must render as one of these or a FormatException follows.
            string strColumnExists     = sqlCmd.ExecuteScalar().ToString();
            bool bIsColumnExists       = bool.Parse(strColumnExists);
            return bIsColumnExists;
        }

        public int GetDefaultStartDatabaseVersion()
        {
            return DEFAULT_START_DATABASE_VERSION;
        }

        public int GetStartDatabaseVersion()
        {
            // There are three outcomes: no column gives 0, a null value gives -1, and otherwise
            // the stored number is returned, such as 12 for a run that started at version 12.
            // These queries run without a transaction.
            bool bIsColumnExists    = GetStartDatabaseVersionColumnExists(null);
            if (!bIsColumnExists)
            {
                return DEFAULT_START_DATABASE_VERSION;
            }
            string strCommandText      = GetScript("ATSIICore.DatabaseVersionResources.GetApplyingPatchValue.sql");
            SqlCommand sqlCmd          = new SqlCommand(strCommandText, m_sqlConnection);
            object result              = sqlCmd.ExecuteScalar();
            if ((result == null) || DBNull.Value.Equals(result))
            {
                return START_DATABASE_VERSION_NOT_SET;
            }
            int iStartDatabaseVersion = int.Parse(result.ToString());
            return iStartDatabaseVersion;
        }

        public void SetDefaultStartDatabaseVersion()
        {
            SetStartDatabaseVersion(DEFAULT_START_DATABASE_VERSION);
        }

        public void SetStartDatabaseVersion(int iStartDatabaseVersion)
        {
            SetStartDatabaseVersion(iStartDatabaseVersion, null);
        }

        public void SetStartDatabaseVersion(int iStartDatabaseVersion, SqlTransaction sqlTrans)
        {
           
            bool bIsColumnExists    = GetStartDatabaseVersionColumnExists(sqlTrans);
            string strCommandText;
            // The three setup scripts share one command and transaction and run in this order; the
            // marker value is written after them.
            if (!bIsColumnExists)
            {
                strCommandText          = GetScript("ATSIICore.DatabaseVersionResources.CreateApplyingPatchColumn.sql");
                SqlCommand cmd          = new SqlCommand(strCommandText, m_sqlConnection);
                cmd.Transaction         = sqlTrans;
                cmd.ExecuteNonQuery();

                strCommandText          = GetScript("ATSIICore.DatabaseVersionResources.DropSetVersionStoredProc.sql");
                cmd.CommandText         = strCommandText;
                cmd.ExecuteNonQuery();

                strCommandText          = GetScript("ATSIICore.DatabaseVersionResources.CreateSetVersionStoredProc.sql");
                cmd.CommandText         = strCommandText;
                cmd.ExecuteNonQuery();

            }

            // The script is a format string whose {0} receives the version, so a value of 12 is
            // spliced in as the literal text 12.
            strCommandText             = String.Format(GetScript("ATSIICore.DatabaseVersionResources.SetApplyingPatchValue.sql"),
                                                                 iStartDatabaseVersion);
            SqlCommand sqlCmd          = new SqlCommand(strCommandText, m_sqlConnection);
            sqlCmd.Transaction         = sqlTrans;
            sqlCmd.ExecuteNonQuery();
        }


        public void RunShrinkDatabaseScript()
        {
            string strCommandText      = GetScript("ATSIICore.DatabaseVersionResources.ShrinkCurrentDatabase.sql");
            SqlCommand sqlCmd          = new SqlCommand(strCommandText, m_sqlConnection);
            // Shrinking gets 600 seconds (ten minutes) instead of the default command timeout.
            sqlCmd.CommandTimeout      = 600;
            sqlCmd.ExecuteNonQuery();
        }

    }
}
