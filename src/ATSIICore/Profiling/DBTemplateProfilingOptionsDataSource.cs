/*
 * Stores and loads a project's template profiling options using four stored procedures on one open
 * SqlConnection supplied by the caller. Insert and update send the seven option values of a
 * ProfilingOptionsItem, and the lookup reads them back as output parameters into a new item. The
 * orphan cleanup runs with no arguments. Insert and update take the caller's transaction, while
 * lookup and cleanup attach none. The connection is only borrowed: nothing here opens, closes or
 * disposes it.
 */
#define MSSQL

namespace ATSIICore.Profiling
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Contains functionality to read/write template profiling options
    /// from the ATSII database.
    /// </summary>
    public class DBTemplateProfilingOptionsDataSource : IProfilingOptionsDataSource
    {
        #region Class Members

        /// <summary>
        /// the database connection.
        /// </summary>
        protected SqlConnection m_sqlConnection;

        #endregion // Class Members.

        #region Constructors

        /// <summary>
        /// hidden default constructor.
        /// </summary>
        protected DBTemplateProfilingOptionsDataSource() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connection">a database connection</param>
        /// <exception cref="ArgumentNullException">if the connection object passed in is null</exception>
        /// <exception cref="ArgumentException">if the connection is not opened</exception>
        public DBTemplateProfilingOptionsDataSource(SqlConnection connection)
        {
            // The null check precedes the state check, so a null argument gives
            // ArgumentNullException and not a NullReferenceException from reading State.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            m_sqlConnection = connection;

            // Only an open connection is accepted, and only at construction. A later close shows
            // up as an error from the first command.
            if (m_sqlConnection.State != ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
        }

        #endregion // Constructors.

        #region Public Members

        /// <summary>
        /// Add a ProfilingOptionsItem for specific projectid.
        /// </summary>
        /// <param name="trans">a database transaction</param>
        /// <param name="nProjectFID">ProfilingOptionsItem.PoJobImageFID</param>
        /// <param name="item">a ProfilingOptionsItem instance</param>
        /// <returns>a projectid of the new record</returns>
        public virtual int AddProfilingOptionsItem(System.Data.SqlClient.SqlTransaction trans, int nProjectFID, ProfilingOptionsItem item)
        {
            // A null item gives -1 and makes no database call, so -1 is never a record id from
            // this method.
            if (item == null)
            {
                return -1;
            }

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = m_sqlConnection;
            // If a local transaction is pending on the connection, trans must be that transaction,
            // or SqlClient rejects the command.
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "sp_TemplateProfilingOptionsInsert";

            DBProfilingTools.AddParam(cmd, "@poProjectFID", nProjectFID);
            // The raw fields are sent, so the curve type and rendering intent are stored as the
            // positional indexes that ProfilingOptionsItem maps. For example, 1 is the medium
            // curve and 2 is saturation, not the enums' own values.
            DBProfilingTools.AddParam(cmd, "@poBlackGenType", item.m_byteBlackGenType);
            DBProfilingTools.AddParam(cmd, "@poBlackGcrAmount", item.m_nBlackGenAmount);
            DBProfilingTools.AddParam(cmd, "@poBlackCurveType", item.m_byteBlackCurveType);
            DBProfilingTools.AddParam(cmd, "@poBlackInkMax", item.m_nBlackInkMax);
            DBProfilingTools.AddParam(cmd, "@poTotalInkMax", item.m_nTotalInkMax);
            DBProfilingTools.AddParam(cmd, "@poRenderingIntent", item.m_byteRenderingIntent);
            DBProfilingTools.AddParam(cmd, "@poTableResolution", item.m_nTableResolution);
            
            // set up the output params
            SqlParameter idOutput = cmd.CreateParameter();
            // The procedure returns the new record's id in @poID, and that id is the method's
            // result.
            idOutput.ParameterName = "@poID";
            idOutput.SqlDbType = System.Data.SqlDbType.Int;
            idOutput.Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add(idOutput);

            cmd.ExecuteNonQuery();
            // Output values are available only after the command completes, and the cast needs a
            // boxed int.
            return (int)idOutput.Value;
        }

        /// <summary>
        /// Get an ProfilingOptionsItem by ProfilingOptionsItem.PoJobImageFID
        /// </summary>
        /// <param name="nProjectFID">the ProfilingOptionsItem.PoJobImageFID</param>
        /// <returns>the ProfilingOptionsItem</returns>
        public virtual ProfilingOptionsItem GetProfilingOptionsByProjectFID(int nProjectFID)
        {
            // The item starts with its defaults; on success all seven fields are overwritten, and
            // on a missing record it is discarded.
            ProfilingOptionsItem item = new ProfilingOptionsItem();

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = m_sqlConnection;
            // No transaction is attached, so this read cannot run while a local transaction is
            // pending on the shared connection.
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "sp_TemplateProfilingOptionsSelectByID";

            SqlParameter idInput = cmd.CreateParameter();
            idInput.ParameterName = "@id";
            idInput.SqlDbType = System.Data.SqlDbType.Int;
            idInput.Value = nProjectFID;
            cmd.Parameters.Add(idInput);

            SqlParameter poBlackGenType = DBProfilingTools.AddOutByteParam(cmd, "@poBlackGenType");
            SqlParameter poBlackGcrAmount = DBProfilingTools.AddOutIntParam(cmd, "@poBlackGcrAmount");
            SqlParameter poBlackCurveType = DBProfilingTools.AddOutByteParam(cmd, "@poBlackCurveType");
            SqlParameter poBlackInkMax = DBProfilingTools.AddOutIntParam(cmd, "@poBlackInkMax");
            SqlParameter poTotalInkMax = DBProfilingTools.AddOutIntParam(cmd, "@poTotalInkMax");
            SqlParameter poRenderingIntent = DBProfilingTools.AddOutByteParam(cmd, "@poRenderingIntent");
            SqlParameter poTableResolution = DBProfilingTools.AddOutIntParam(cmd, "@poTableResolution");
            
            cmd.ExecuteNonQuery();

            // A DBNull curve type is the only signal of a missing record; the other outputs are
            // not checked before the casts.
            if (poBlackCurveType.Value == System.DBNull.Value)
            {
                // invalid profileID - however this is a notification that the record does not exist
                return null;
            }

            try
            {
                // The raw bytes are stored without going through the property mappings. An index
                // outside the known range is therefore kept, and it is only mapped to a default
                // when read through the property.
                item.m_byteBlackCurveType = (byte)poBlackCurveType.Value;
                item.m_byteBlackGenType = (byte)poBlackGenType.Value;
                item.m_byteRenderingIntent = (byte)poRenderingIntent.Value;
                item.m_nTableResolution = (int)poTableResolution.Value;
                
                item.m_nBlackGenAmount = (int)poBlackGcrAmount.Value;
                item.m_nBlackInkMax = (int)poBlackInkMax.Value;
                item.m_nTotalInkMax = (int)poTotalInkMax.Value;
                
                return item;
            }
            catch (Exception)
            {
                // Any cast failure yields null, the same result as a missing record.
                return null;
            }
        }

        /// <summary>
        /// Update a ProfilingOptionsItem for specific projectID.
        /// </summary>
        /// <param name="trans">a database transaction</param>
        /// <param name="nProjectFID">ProfilingOptionsItem.PoJobImageFID</param>
        /// <param name="item">a ProfilingOptionsItem instance</param>
        public void UpdateProfilingOptionsItem(System.Data.SqlClient.SqlTransaction trans, int nProjectFID, ProfilingOptionsItem item)
        {
            // item is dereferenced with no null check, so it must not be null.
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = m_sqlConnection;
            cmd.Transaction = trans;

            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "sp_TemplateProfilingOptionsUpdate";

            // The key is sent as @id here, while the insert sends it as @poProjectFID.
            DBProfilingTools.AddParam(cmd, "@id", nProjectFID);
            DBProfilingTools.AddParam(cmd, "@poBlackGenType", item.m_byteBlackGenType);
            // BlackGenAmount and BlackInkMax return exactly the fields the insert reads, so insert
            // and update send the same values for the same item.
            DBProfilingTools.AddParam(cmd, "@poBlackGcrAmount", item.BlackGenAmount);
            DBProfilingTools.AddParam(cmd, "@poBlackCurveType", item.m_byteBlackCurveType);
            DBProfilingTools.AddParam(cmd, "@poBlackInkMax", item.BlackInkMax);
            DBProfilingTools.AddParam(cmd, "@poTotalInkMax", item.m_nTotalInkMax);
            DBProfilingTools.AddParam(cmd, "@poRenderingIntent", item.m_byteRenderingIntent);
            DBProfilingTools.AddParam(cmd, "@poTableResolution", item.m_nTableResolution);
            
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Delete the orphanage record for ProfilingOptionsItem according to ProfilingOptionsItem.PoJobImageFID not attached to anyProfilingJobImage.JobImageProfilingOptionsFID
        /// </summary>
        public void RemoveProfilingOptionsOrphanItems()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = m_sqlConnection;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            // No parameters or transaction are passed; the stored procedure alone selects the
            // orphan rows.
            cmd.CommandText = "sp_TemplateProfilingOptionsRemoveOrphans";
            cmd.ExecuteNonQuery();
        }

        #endregion // IProfilingOptionsDataSource Members
    }
}
