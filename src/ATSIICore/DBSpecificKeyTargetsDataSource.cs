/*
 * Stores, reads and deletes per-key target values in the SpecificKeyTargets table, using one open
 * SqlConnection supplied at construction. Methods that take a color name first turn the color
 * name, group name and job ID into a coID through the Colors table. They then filter
 * SpecificKeyTargets rows by that coID and the job ID, adding attribute type and key number where
 * a single target is meant. StoreSpecificKeyTarget acts as an upsert built from an existence check
 * followed by UPDATE or INSERT. Reads run inside a ThreadSafeSql scope, while the job-wide delete
 * joins a caller's transaction.
 */
using System;
using System.Data.SqlClient;
using AlraLio.Utility.DB;



namespace ATSIICore
{
    public class DBSpecificKeyTargetsDataSource
    {
        /// <summary>
        /// Every command in this class uses this connection, and the class never opens or closes
        /// it.
        /// </summary>
        public SqlConnection m_Connection;

        /// <summary>
        /// Leaves m_Connection null, so a caller must assign the public field before any query
        /// method runs.
        /// </summary>
        public DBSpecificKeyTargetsDataSource()
        {
        }

        /// <summary>
        /// Requires a connection that is non-null and already open. A connection that is not open
        /// raises ArgumentException after the field has already been assigned.
        /// </summary>
        public DBSpecificKeyTargetsDataSource(SqlConnection connection)
        {
            // Test the SQL connection.  Throw a null exception if nothing is given.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // Set the class member to the opened connection.
            m_Connection = connection;

            // Throw an exception if the connection is not open.
            if (m_Connection.State != System.Data.ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
        }

        /// <summary>
        /// Resolves the color first because both branches key on coID, then updates the matching
        /// row or inserts one. For example, key 3 with target 1.45 for job 7 and no existing row
        /// inserts (coID, 7, (int)ATTRIBUTE_DENSITY, 3, 1.45); a later call with target 1.50
        /// updates that same row.
        /// </summary>
        public virtual void StoreSpecificKeyTarget(int keyNumber, double target, String colorName, string colorGroupName, int jbID, EAttributeType eAttributeType = EAttributeType.ATTRIBUTE_DENSITY)
        {
            int coID = RetrieveColorID(colorName, colorGroupName, jbID);

            if (SpecificKeyTargetExists(keyNumber, target, coID, jbID, eAttributeType))
            {
                SqlCommand cmdUpdate =
                    new SqlCommand("UPDATE SpecificKeyTargets SET sktTarget=@target WHERE sktcoID = @coID AND sktjbID = @jbID AND sktattType = @attType AND sktKeyNum = @keyNum",
                                    m_Connection);
                cmdUpdate.Parameters.AddWithValue("@target", target);
                cmdUpdate.Parameters.AddWithValue("@coID", coID);
                cmdUpdate.Parameters.AddWithValue("@jbID", jbID);
                // The enum is stored as its integer value in sktattType, which is the same form
                // the reads filter on.
                cmdUpdate.Parameters.AddWithValue("@attType", (int)eAttributeType);
                cmdUpdate.Parameters.AddWithValue("@keyNum", keyNumber);
                cmdUpdate.ExecuteNonQuery();
            }
            else
            {
                SqlCommand cmdInsert =
                    new SqlCommand(
                        "INSERT INTO SpecificKeyTargets (sktcoID, sktjbID, sktattType, sktKeyNum, sktTarget) VALUES (@coID, @jbID, @attType, @keyNum, @target)",
                        m_Connection);
                cmdInsert.Parameters.AddWithValue("@coID", coID);
                cmdInsert.Parameters.AddWithValue("@jbID", jbID);
                cmdInsert.Parameters.AddWithValue("@attType", (int)eAttributeType);
                cmdInsert.Parameters.AddWithValue("@keyNum", keyNumber);
                cmdInsert.Parameters.AddWithValue("@target", target);
                cmdInsert.ExecuteNonQuery();                
            }
        }


        /// <summary>
        /// Read is called without checking its result, so when no Colors row matches, GetInt32
        /// throws InvalidOperationException. When several rows match, the first row returned wins.
        /// </summary>
        private int RetrieveColorID(String colorName, string colorGroupName, int jbID)
        {
            using (ThreadSafeSql dbLocker = new ThreadSafeSql())
            {
                SqlCommand cmdSelect =
                    new SqlCommand(
                        "SELECT coID FROM Colors WHERE coName=@coName AND cogrName=@cogrName AND cojbID=@jbID",
                        m_Connection);
                // A null name is sent as an empty string, because SqlClient treats a parameter
                // whose value is null as not supplied and fails the query.
                cmdSelect.Parameters.AddWithValue("@coName", (object)colorName ?? string.Empty);
                cmdSelect.Parameters.AddWithValue("@cogrName", (object)colorGroupName ?? string.Empty);
                cmdSelect.Parameters.AddWithValue("@jbID", jbID);

                using (SqlDataReader r = cmdSelect.ExecuteReader())
                {
                    r.Read();
                    return r.GetInt32(r.GetOrdinal("coID"));
                }
            }
        }

        /// <summary>
        /// Returns true when at least one row matches the coID, job, attribute type and key number.
        /// </summary>
        private bool SpecificKeyTargetExists(int keyNumber, double target, int coID, int jbID, EAttributeType eAttributeType = EAttributeType.ATTRIBUTE_DENSITY)
        {
            using (ThreadSafeSql dbLocker = new ThreadSafeSql())
            {
                SqlCommand cmdSelect =
                    new SqlCommand(
                        "SELECT * FROM SpecificKeyTargets WHERE sktcoID = @coID AND sktjbID = @jbID AND sktattType = @attType AND sktKeyNum = @keyNum",
                                      m_Connection);
                cmdSelect.Parameters.AddWithValue("@coID", coID);
                cmdSelect.Parameters.AddWithValue("@jbID", jbID);
                cmdSelect.Parameters.AddWithValue("@attType", (int)eAttributeType);
                cmdSelect.Parameters.AddWithValue("@keyNum", keyNumber);
                using (SqlDataReader r = cmdSelect.ExecuteReader())
                {
                    // HasRows reports whether the result set holds any row, whatever the preceding
                    // Read returned.
                    r.Read();
                    return r.HasRows;
                }
            }
        }

        /// <summary>
        /// Removes every SpecificKeyTargets row with this color's coID and the job ID. An unknown
        /// color throws from RetrieveColorID before any delete runs.
        /// </summary>
        public virtual void DeleteAllSpecificKeyTargetsForColor(String colorName, string colorGroupName, int jbID, EAttributeType eAttributeType = EAttributeType.ATTRIBUTE_DENSITY)
        {
            int coID = RetrieveColorID(colorName, colorGroupName, jbID);

            SqlCommand cmdDelete = 
                new SqlCommand(
                    "DELETE FROM SpecificKeyTargets WHERE sktcoID = @coID AND sktjbID = @jbID",
                    m_Connection);
            cmdDelete.Parameters.AddWithValue("@coID", coID);
            cmdDelete.Parameters.AddWithValue("@jbID", jbID);
            cmdDelete.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs inside the caller's transaction, so the delete commits or rolls back with it. It
        /// removes all rows for the job, whatever their color.
        /// </summary>
        public virtual void DeleteAllSpecificKeyTargetsForJob(SqlTransaction trans, int jbID, EAttributeType eAttributeType = EAttributeType.ATTRIBUTE_DENSITY)
        {
            SqlCommand cmdDelete =
                new SqlCommand(
                    "DELETE FROM SpecificKeyTargets WHERE sktjbID = @jbID",
                    m_Connection, trans);
            cmdDelete.Parameters.AddWithValue("@jbID", jbID);
            cmdDelete.ExecuteNonQuery();
        }

        /// <summary>
        /// An unknown color throws from RetrieveColorID rather than producing an empty result.
        /// </summary>
        public virtual SpecificKeyTargets RetrieveSpecificKeyTargets(String colorName, string colorGroupName, int jbID, EAttributeType eAttributeType = EAttributeType.ATTRIBUTE_DENSITY)
        {
            int coID = RetrieveColorID(colorName, colorGroupName, jbID);

            return RetrieveSpecificKeyTargets(coID, jbID, eAttributeType);
        }

        /// <summary>
        /// With no matching rows, the returned SpecificKeyTargets is empty rather than null.
        /// </summary>
        public virtual SpecificKeyTargets RetrieveSpecificKeyTargets(int coID, int jbID, EAttributeType eAttributeType = EAttributeType.ATTRIBUTE_DENSITY)
        {
            using (ThreadSafeSql dbLocker = new ThreadSafeSql())
            {
                SpecificKeyTargets specificTargets = new SpecificKeyTargets();

                SqlCommand cmdSelect =
                    new SqlCommand(
                        "SELECT * FROM SpecificKeyTargets WHERE sktcoID = @coID AND sktjbID = @jbID AND sktattType = @attType",
                        m_Connection);
                cmdSelect.Parameters.AddWithValue("@coID", coID);
                cmdSelect.Parameters.AddWithValue("@jbID", jbID);
                cmdSelect.Parameters.AddWithValue("@attType", (int)eAttributeType);
                using (SqlDataReader r = cmdSelect.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // Get the Key Number
                        int keyNum = r.GetInt32(r.GetOrdinal("sktKeyNum"));

                        // Get the target
                        double target = r.GetDouble(r.GetOrdinal("sktTarget"));

                        // Rows arrive in whatever order the server returns them, because the query
                        // has no ORDER BY.
                        specificTargets.AddInkKeyTarget(keyNum, target);
                    }
                }

                return specificTargets;
            }
        }
    }
}
