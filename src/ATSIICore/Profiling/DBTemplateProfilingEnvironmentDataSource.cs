/*
 * Stores a project's template profiling environment using four stored procedures on one open
 * SqlConnection supplied by the caller. Insert and update send every setting of a
 * ProfilingEnvironmentItem as an input parameter. The lookup gets the settings back as output
 * parameters, and the orphan cleanup takes no arguments. Insert and update join the caller's
 * transaction, while lookup and cleanup set none. Each call builds a fresh SqlCommand, so calls
 * share only the borrowed connection, which this class never opens, closes or disposes.
 */
#define MSSQL

namespace ATSIICore.Profiling
{
    using System;
    using System.Data;
    using System.Data.SqlClient;


    /// <summary>
    /// Contains functionality to read/write template profiling environments
    /// from the ATSII database.
    /// </summary>
    public class DBTemplateProfilingEnvironmentDataSource : IProfilingEnvironmentDataSource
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
        protected DBTemplateProfilingEnvironmentDataSource() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connection">a database connection</param>
        /// <exception cref="ArgumentNullException">if the connection object passed in is null</exception>
        /// <exception cref="ArgumentException">if the connection is not opened</exception>
        public DBTemplateProfilingEnvironmentDataSource(SqlConnection connection)
        {
            // The null check comes before the state check, so a null argument raises
            // ArgumentNullException instead of a NullReferenceException from reading State.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            m_sqlConnection = connection;

            // Only a connection that is already open is accepted. The state is checked just once,
            // so a connection closed after construction is only noticed when the first command
            // runs and fails.
            if (m_sqlConnection.State != ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
        }
        #endregion // Constructors.

        #region Public Members

        /// <summary>
        /// Add a ProfilingEnvironmentItem for specific projectid.
        /// </summary>
        /// <param name="trans">a database transaction</param>
        /// <param name="nProjectFID">ProfilingEnvironment.PeProjectFID</param>
        /// <param name="item">a ProfilingEnvironmentItem instance</param>
        /// <returns>a projectid of the new record</returns>
        public virtual int AddProfilingEnvironmentItem(System.Data.SqlClient.SqlTransaction trans, int nProjectFID, ProfilingEnvironmentItem item)
        {
            // A null item is reported as -1 with no database call, so callers must treat -1 as
            // "nothing inserted", not as a record id.
            if (item == null)
            {
                return -1;
            }

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = m_sqlConnection;
            // Binding the caller's transaction lets this insert commit or roll back with the
            // caller's other writes. If a local transaction is pending on the connection,
            // SqlClient rejects the command unless trans is that transaction.
            cmd.Transaction = trans;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "sp_TemplateProfilingEnvironmentInsert";

            // This parameter list mirrors the update's list except for the key name. A setting
            // added to the item has to be added here, in the update and in the lookup's output
            // parameters.
            DBProfilingTools.AddParam(cmd, "@peProjectFID", nProjectFID);
            DBProfilingTools.AddParam(cmd, "@peProfileFolderName", item.ProfileFolderName);
            DBProfilingTools.AddParam(cmd, "@peMeasuredDataFolderName", item.MeasuredDataFolderName);
            DBProfilingTools.AddParam(cmd, "@peProfileFileName", item.ProfileFileName);
            DBProfilingTools.AddParam(cmd, "@peProfileMeasuredFileName", item.ProfileMeasuredDataFileName);
            // FileFormat is sent as the raw bit mask, for example 5 when LAB (1) and XYZ (4) are
            // both set. The flag settings below are sent through their bool properties instead.
            DBProfilingTools.AddParam(cmd, "@peFileFormat", item.FileFormat);
            DBProfilingTools.AddParam(cmd, "@peDensityRangeTolerance", item.DensityRangeTolerance);
            DBProfilingTools.AddParam(cmd, "@peDensityBtnDisabled", item.DensityBtnDisabled);
            DBProfilingTools.AddParam(cmd, "@peDensityRangeWarning", item.DensityRangeWarning);
            DBProfilingTools.AddParam(cmd, "@peDudMaxNum", item.DudMaxNumber);
            DBProfilingTools.AddParam(cmd, "@peDudFixReminder", item.DudFixReminder);
            DBProfilingTools.AddParam(cmd, "@peDudShowViewer", item.DudShowViewer);
            DBProfilingTools.AddParam(cmd, "@peSaveProfileFile", item.SaveProfileFile);
            DBProfilingTools.AddParam(cmd, "@peSaveProfileMeasuredData", item.SaveProfileMeasuredData);
            
            // set up the output params
            SqlParameter idOutput = cmd.CreateParameter();
            // The procedure fills @peID with the new record's id, and that is what the method
            // returns, not nProjectFID.
            idOutput.ParameterName = "@peID";
            idOutput.SqlDbType = System.Data.SqlDbType.Int;
            idOutput.Direction = System.Data.ParameterDirection.Output;
            cmd.Parameters.Add(idOutput);

            // Errors raised by the procedure propagate as SqlException, since nothing here catches
            // them.
            cmd.ExecuteNonQuery();

            // Output parameters are filled only once the command completes, so Value is read after
            // ExecuteNonQuery. The unboxing cast needs it to hold a boxed int.
            return (int)idOutput.Value;
        }

        /// <summary>
        /// Get an ProfilingEnvironmentItem by ProfilingEnvironment.ProjectFID
        /// </summary>
        /// <param name="nProjectFID">the ProfilingEnvironment.ProjectFID</param>
        /// <returns>the ProfilingEnvironmentItem</returns>
        public virtual ProfilingEnvironmentItem GetProfilingEnvironmentByProjectFID(int nProjectFID)
        {
            // The item is built before the query, so its constructor's directory lookup runs even
            // when the record turns out to be missing. On success every field it set is
            // overwritten.
            ProfilingEnvironmentItem item = new ProfilingEnvironmentItem();

            SqlCommand cmd = new SqlCommand();
            // No transaction is attached, so this read cannot run while a local transaction is
            // pending on the shared connection, because SqlClient would throw.
            cmd.Connection = m_sqlConnection;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "sp_TemplateProfilingEnvironmentSelectByID";

            // The project id goes in as @id, and every other parameter is an output filled by the
            // procedure.
            SqlParameter idInput = cmd.CreateParameter();
            idInput.ParameterName = "@id";
            idInput.SqlDbType = System.Data.SqlDbType.Int;
            idInput.Value = nProjectFID;
            cmd.Parameters.Add(idInput);

            SqlParameter peProfileFolderName = DBProfilingTools.AddOutStringParam(cmd, "@peProfileFolderName");
            SqlParameter peMeasuredDataFolderName = DBProfilingTools.AddOutStringParam(cmd, "@peMeasuredDataFolderName");
            SqlParameter peProfileFileName = DBProfilingTools.AddOutStringParam(cmd, "@peProfileFileName");
            SqlParameter peProfileMeasuredFileName = DBProfilingTools.AddOutStringParam(cmd, "@peProfileMeasuredFileName");
            SqlParameter peFileFormat = DBProfilingTools.AddOutByteParam(cmd, "@peFileFormat");
            SqlParameter peDensityRangeTolerance = DBProfilingTools.AddOutFloatParam(cmd, "@peDensityRangeTolerance");
            SqlParameter peDensityBtnDisabled = DBProfilingTools.AddOutByteParam(cmd, "@peDensityBtnDisabled");
            SqlParameter peDensityRangeWarning = DBProfilingTools.AddOutByteParam(cmd, "@peDensityRangeWarning");
            SqlParameter peDudMaxNum = DBProfilingTools.AddOutIntParam(cmd, "@peDudMaxNum");
            SqlParameter peDudFixReminder = DBProfilingTools.AddOutByteParam(cmd, "@peDudFixReminder");
            SqlParameter peDudShowViewer = DBProfilingTools.AddOutByteParam(cmd, "@peDudShowViewer");
            SqlParameter peSaveProfileFile = DBProfilingTools.AddOutByteParam(cmd, "@peSaveProfileFile");
            SqlParameter peSaveProfileMeasuredData = DBProfilingTools.AddOutByteParam(cmd, "@peSaveProfileMeasuredData");

            cmd.ExecuteNonQuery();

            // A DBNull profile file name is the only signal of a missing record. The method
            // returns null before any cast is attempted.
            if (peProfileFileName.Value == System.DBNull.Value)
            {
                // invalid profileID - however this is a notification that the record does not exist
                return null;
            }

            try
            {
                // The internal fields are written directly, bypassing the property setters, so a
                // stored flag byte such as 2 is kept as it is. Each unboxing cast must match the
                // exact boxed type; a DBNull or mismatched type in any output throws
                // InvalidCastException.
                item.m_strProfileFileName = (string)peProfileFileName.Value;
                item.m_strMeasuredDataFileName = (string)peProfileMeasuredFileName.Value;
                item.m_strProfileFolderName = (string)peProfileFolderName.Value;
                item.m_strMeasuredDataFolderName = (string)peMeasuredDataFolderName.Value;
                item.m_byteFileFormat = (byte)peFileFormat.Value;
                item.m_byteDensityBtnDisabled = (byte)peDensityBtnDisabled.Value;

                item.m_dDensityRangeTolerance = (double)peDensityRangeTolerance.Value;
                item.m_byteDensityRangeWarning = (byte)peDensityRangeWarning.Value;
                item.m_byteDudFixReminder = (byte)peDudFixReminder.Value;
                item.m_nDudMaxNumber = (int)peDudMaxNum.Value;
                item.m_byteDudShowViewer = (byte)peDudShowViewer.Value;

                item.m_byteSaveProfileFile = (byte)peSaveProfileFile.Value;
                item.m_byteSaveMeasuredData = (byte)peSaveProfileMeasuredData.Value;

                return item;
            }
            catch (Exception)
            {
                // Any failure while copying becomes null, the same result as a missing record, so
                // null means either "no record" or "record not readable".
                return null;
            }
        }

        /// <summary>
        /// Update a ProfilingEnvironmentItem for specific projectID.
        /// </summary>
        /// <param name="trans">a database transaction</param>
        /// <param name="nProjectFID">ProfilingEnvironment.PeProjectFID</param>
        /// <param name="item">a ProfilingEnvironmentItem instance</param>
        public void UpdateProfilingEnvironmentItem(System.Data.SqlClient.SqlTransaction trans, int nProjectFID, ProfilingEnvironmentItem item)
        {
            // Unlike in the insert, item is dereferenced with no null check, so it must not be
            // null.
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = m_sqlConnection;
            cmd.Transaction = trans;

            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "sp_TemplateProfilingEnvironmentUpdate";

            // Here the project id is sent under the name @peID, the key name the update procedure
            // takes, and not as @peProjectFID.
            DBProfilingTools.AddParam(cmd, "@peID", nProjectFID);
            DBProfilingTools.AddParam(cmd, "@peProfileFolderName", item.ProfileFolderName);
            DBProfilingTools.AddParam(cmd, "@peMeasuredDataFolderName", item.MeasuredDataFolderName);
            DBProfilingTools.AddParam(cmd, "@peProfileFileName", item.ProfileFileName);
            DBProfilingTools.AddParam(cmd, "@peProfileMeasuredFileName", item.ProfileMeasuredDataFileName);
            DBProfilingTools.AddParam(cmd, "@peFileFormat", item.FileFormat);
            DBProfilingTools.AddParam(cmd, "@peDensityRangeTolerance", item.DensityRangeTolerance);
            DBProfilingTools.AddParam(cmd, "@peDensityBtnDisabled", item.DensityBtnDisabled);
            DBProfilingTools.AddParam(cmd, "@peDensityRangeWarning", item.DensityRangeWarning);
            DBProfilingTools.AddParam(cmd, "@peDudMaxNum", item.DudMaxNumber);
            DBProfilingTools.AddParam(cmd, "@peDudFixReminder", item.DudFixReminder);
            DBProfilingTools.AddParam(cmd, "@peDudShowViewer", item.DudShowViewer);
            DBProfilingTools.AddParam(cmd, "@peSaveProfileFile", item.SaveProfileFile);
            DBProfilingTools.AddParam(cmd, "@peSaveProfileMeasuredData", item.SaveProfileMeasuredData);

            // The affected-row count from ExecuteNonQuery is discarded, so an id that matches no
            // record raises no error here.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Delete the orphanage record for ProfilingEnvironment according to ProfilingEnvironment.PeProjectFID not attached to anyProfilingJobImage.JobImageProfilingEnvironmentFID
        /// </summary>
        public void RemoveProfilingEnvironmentOrphanItems()
        {
            // Runs with no parameters and outside any transaction; the stored procedure alone
            // decides which rows count as orphans.
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = m_sqlConnection;
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.CommandText = "sp_TemplateProfilingEnvironmentRemoveOrphans";
            cmd.ExecuteNonQuery();
        }
        #endregion // IProfilingEnvironmentDataSource Members
    }
}
