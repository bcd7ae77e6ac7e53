using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using ATSIICore;
using PressInterface;
using AlraLio.Utility.DB;

namespace PressLibrary.Data
{
    /// <summary>
    /// Manages presses in the database. The stored procedures are named "sp_" + the stored procedure type of the
    /// derived class + the operation ("PressesSelect", "PressesInsert", "PressesList", ...).
    /// </summary>
    /// <remarks>
    /// The select procedure returns the press: prID, prName, prComments, prType, prNumInkWells, prZoneWidth,
    /// prAlleyZoneWidth, prNumberOfZones, prZoneAscendingTop, prZoneAscendingBottom, prTumblerLocation.
    /// Note that one should not share instances of this class among threads.
    /// </remarks>
    public abstract class DBPressDataSource : PressDataSource
    {
        /// <summary>
        /// The database connection.  Non-null.
        /// The connection must already be opened.
        /// </summary>
        protected SqlConnection m_Connection;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connection">Connection. <c>null</c> not allowed.  It must be opened already.</param>
        /// <exception cref="System.ArgumentNullException">If connection is <c>null</c>.</exception>
        /// <exception cref="System.ArgumentException">If the connection is not open.</exception>
        protected DBPressDataSource(SqlConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // Checked here because no method below opens the connection; every command runs
            // directly on it.
            if (connection.State != ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
            m_Connection = connection;
        }

        /// <summary>
        /// The part of the stored procedure names that tells the tables they manage ("Template" for the library,
        /// empty for the presses of the current jobs).
        /// </summary>
        protected abstract string GetStoredProcedureType();

        /// <summary>
        /// Opens a reader on the press of the given name.
        /// </summary>
        protected virtual SqlDataReader CreateSelectReader(string strPressName)
        {
            // The name is built from the type, e.g. "sp_" + "Template" + "PressesSelect" gives
            // "sp_TemplatePressesSelect"; an empty type gives "sp_PressesSelect".
            return DBDataSourceHelper.ExecuteCommandAndGetReader(m_Connection, "sp_" + GetStoredProcedureType() + "PressesSelect",
                new string[] { "@prName" }, new string[] { strPressName });
        }

        public override Press LoadPress(string strName)
        {
            using (new ThreadSafeSql())
            {
                SqlDataReader reader = null;
                try
                {
                    reader = CreateSelectReader(strName);
                    // Throws with a message naming the press when no row comes back; past this
                    // call the reader sits on the first row.
                    SqlDataReaderHelper.AttemptToReadData(reader, string.Format("Press [{0}] could not be found in the database.", strName));

                    double dZoneWidth = Convert.ToDouble(reader["prZoneWidth"]);
                    // an undefined alley zone width is negative or null: the zone width is used
                    double dAlleyZoneWidth = reader["prAlleyZoneWidth"] == DBNull.Value ? -1.0 : Convert.ToDouble(reader["prAlleyZoneWidth"]);
                    // Example: a NULL alley width becomes -1.0 and then takes the zone width, so
                    // 30.75 stays 30.75 for both. A stored 0 is not negative and is kept as 0.
                    if (dAlleyZoneWidth < 0.0)
                    {
                        dAlleyZoneWidth = dZoneWidth;
                    }
                    // Surrounding whitespace is dropped from the stored name. A missing comment
                    // becomes an empty string, a missing bottom order false, and a missing tumbler
                    // location 0.
                    Press press = PressFactory.Create(
                        ((string)reader["prName"]).Trim(),
                        reader["prComments"] == DBNull.Value ? string.Empty : (string)reader["prComments"],
                        (EPressType)Convert.ToInt32(reader["prType"]),
                        Convert.ToInt32(reader["prNumInkWells"]),
                        dZoneWidth,
                        dAlleyZoneWidth,
                        Convert.ToInt32(reader["prNumberOfZones"]),
                        Convert.ToBoolean(reader["prZoneAscendingTop"]),
                        reader["prZoneAscendingBottom"] != DBNull.Value && Convert.ToBoolean(reader["prZoneAscendingBottom"]),
                        reader["prTumblerLocation"] == DBNull.Value ? 0 : Convert.ToInt32(reader["prTumblerLocation"]));
                    // The factory takes no ID, so the database key is set afterwards.
                    press.PressID = Convert.ToInt32(reader["prID"]);
                    return press;
                }
                finally
                {
                    // close so the SqlConnection can continue to be used
                    if (reader != null)
                    {
                        // Without MARS a SqlConnection allows only one open reader, so any later
                        // command on m_Connection would fail while this one stays open.
                        reader.Close();
                    }
                }
            }
        }

        public override ArrayList ListPressNames()
        {
            return DBDataSourceHelper.ListAllNames(m_Connection, "sp_" + GetStoredProcedureType() + "PressesList", "prName");
        }

        public override void RemovePress(string strName)
        {
            DBDataSourceHelper.ExecuteCommand(m_Connection, "sp_" + GetStoredProcedureType() + "PressesDelete",
                new string[] { "@prName" }, new string[] { strName });
        }

        public override int RenamePress(string strCurrentName, string strNewName)
        {
            // Passes the procedure's return value through unchanged; its meaning is set by the
            // procedure.
            return DBDataSourceHelper.ExecuteCommandAndGetReturnValue(m_Connection, null, "sp_" + GetStoredProcedureType() + "PressesRename",
                new string[] { "@prName", "@prNewName" }, new string[] { strCurrentName, strNewName });
        }

        /// <summary>
        /// A press can be removed when no job template uses it.
        /// </summary>
        public override bool CanRemovePress(string strName)
        {
            // Only a return value of exactly 0 allows removal; any other value blocks it.
            return DBDataSourceHelper.ExecuteCommandAndGetReturnValue(m_Connection, null, "sp_" + GetStoredProcedureType() + "PressesInUse",
                new string[] { "@prName" }, new string[] { strName }) == 0;
        }

        /// <summary>
        /// Stores the press in a transaction of its own.
        /// </summary>
        /// <returns>the database ID of the stored press</returns>
        public override int StorePress(Press press)
        {
            SqlTransaction sqlTrans = null;
            try
            {
                // SqlConnection does not support parallel transactions, so this throws if the
                // connection already has one pending.
                sqlTrans = m_Connection.BeginTransaction();
                int iPressID = StorePress(press, sqlTrans);
                sqlTrans.Commit();
                return iPressID;
            }
            catch (Exception)
            {
                if (sqlTrans != null)
                {
                    // Rolled back before rethrowing so the connection is not left holding an open
                    // transaction; "throw;" keeps the original stack trace.
                    sqlTrans.Rollback();
                }
                throw;
            }
        }

        /// <summary>
        /// Stores the press in the given transaction.
        /// </summary>
        /// <returns>the database ID of the stored press, which is also set on the press</returns>
        public virtual int StorePress(Press press, SqlTransaction sqlTrans)
        {
            if (press == null)
            {
                throw new ArgumentNullException("press");
            }
            bool bUseBottomZoneAscending = false;
            int iTumblerLocation = 0;
            // Other press kinds store false for the bottom order and 0 for the tumbler location.
            // These are the same values LoadPress reads for NULL columns.
            if (press is PressSuperPerfected)
            {
                bUseBottomZoneAscending = ((PressSuperPerfected)press).UseBottomZoneAscending();
            }
            if (press is PressPerfected)
            {
                iTumblerLocation = ((PressPerfected)press).TumblerLocation;
            }

            using (new ThreadSafeSql())
            {
                // Once the connection has a pending transaction, every command on it must carry
                // that transaction.
                SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection,
                    "sp_" + GetStoredProcedureType() + "PressesInsert", sqlTrans);
                cmd.Parameters.AddWithValue("@prName", press.GetPressName());
                // A parameter whose value is null is not sent at all, so the procedure would
                // report it missing; DBNull stores a NULL.
                cmd.Parameters.AddWithValue("@prComments", (object)press.GetPressComments() ?? DBNull.Value);
                // AddWithValue infers the SQL type from the value, so the cast makes the parameter
                // a smallint.
                cmd.Parameters.AddWithValue("@prType", (short)press.GetPressType());
                cmd.Parameters.AddWithValue("@prNumInkWells", press.GetInkUnits());
                // Sent as decimal rather than float. Convert.ToDecimal throws OverflowException
                // for NaN, infinity or values beyond decimal range.
                cmd.Parameters.AddWithValue("@prZoneWidth", Convert.ToDecimal(press.ZoneWidth));
                cmd.Parameters.AddWithValue("@prAlleyZoneWidth", Convert.ToDecimal(press.AlleyZoneWidth));
                cmd.Parameters.AddWithValue("@prNumberOfZones", press.ZoneCount);
                cmd.Parameters.AddWithValue("@prZoneAscendingTop", press.UseTopZoneAscending());
                cmd.Parameters.AddWithValue("@prZoneAscendingBottom", bUseBottomZoneAscending);
                cmd.Parameters.AddWithValue("@prTumblerLocation", iTumblerLocation);
                DBDataSourceHelper.AddRetValParamToCommand(cmd);
                cmd.ExecuteNonQuery();
                // The return value is only filled after execution. The cast fails if the procedure
                // returns no value.
                int iPressID = (int)cmd.Parameters["@RetVal"].Value;
                press.PressID = iPressID;
                return iPressID;
            }
        }
    }
}
