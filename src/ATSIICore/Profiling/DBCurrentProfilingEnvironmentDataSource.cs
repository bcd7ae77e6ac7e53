/*
 * Reads and writes a project's profiling environment settings through stored procedures, using a
 * connection the caller opened and keeps owning. The insert method sends each setting of a
 * ProfilingEnvironmentItem as an input parameter and returns the new row's ID from an output
 * parameter. The getter declares one output parameter per setting, runs the select procedure and
 * copies the outputs into a new item. Both methods run their commands on the same shared
 * connection, so it must stay open for the object's lifetime.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ATSIICore.Profiling
{
	/// <summary>
	/// A data source for profiling environment.
	/// </summary>
	public class DBCurrentProfilingEnvironmentDataSource : IProfilingEnvironmentDataSource
	{
		/// <summary>
		/// The SQL connection used to communicate with the database
		/// </summary>
		protected SqlConnection m_sqlConnection;

		/// <summary>
		///  Constructor
		/// </summary>
		/// <param name="connection">The database connection.</param>
		public DBCurrentProfilingEnvironmentDataSource( SqlConnection connection )
		{
			// A null connection is rejected before the open-state check, which would otherwise
			// dereference it.
			if( connection == null )
			{
				throw new ArgumentNullException( "connection" );
			}

			m_sqlConnection = connection;

			// The state is checked only here and this class never opens the connection itself, so
			// closing it afterwards makes every later command fail.
			if( m_sqlConnection.State != ConnectionState.Open )
			{
				throw new ArgumentException("A connection must be opened first before using the database.");
			}
		}		

		/// <summary>
		/// Persists a profiling environment item.
		/// </summary>
		/// <param name="trans">A database transaction.</param>
		/// <param name="nProjectFID">THe project ID.</param>
		/// <param name="item">The environment item.</param>
		/// <returns>The instance ID of the item.</returns>
		public virtual int AddProfilingEnvironmentItem( SqlTransaction trans,
														int nProjectFID,
														ProfilingEnvironmentItem item )
		{
			// A null item sends nothing to the database and returns -1.
			if( item == null )
			{
				return -1;
			}

			SqlCommand insertCmd = new SqlCommand();
			insertCmd.Connection = m_sqlConnection;
			// Binding the caller's transaction lets this insert commit or roll back together with
			// the caller's other writes in that transaction.
			insertCmd.Transaction = trans;
			insertCmd.CommandType = CommandType.StoredProcedure;
			insertCmd.CommandText = "sp_CurrentProfilingEnvironmentInsert";

			DBProfilingTools.AddParam( insertCmd, "@peProjectFID", nProjectFID );
			DBProfilingTools.AddParam( insertCmd, "@peProfileFolderName", item.ProfileFolderName );
			DBProfilingTools.AddParam( insertCmd, "@peMeasuredDataFolderName", item.MeasuredDataFolderName );
			DBProfilingTools.AddParam( insertCmd, "@peProfileFileName", item.ProfileFileName );
			DBProfilingTools.AddParam( insertCmd, "@peProfileMeasuredFileName", item.ProfileMeasuredDataFileName );
			DBProfilingTools.AddParam( insertCmd, "@peFileFormat", item.FileFormat );
			DBProfilingTools.AddParam( insertCmd, "@peDensityRangeTolerance", item.DensityRangeTolerance );
			DBProfilingTools.AddParam( insertCmd, "@peDensityBtnDisabled", item.DensityBtnDisabled );
			DBProfilingTools.AddParam( insertCmd, "@peDensityRangeWarning", item.DensityRangeWarning );
			DBProfilingTools.AddParam( insertCmd, "@peDudMaxNum", item.DudMaxNumber );
			DBProfilingTools.AddParam( insertCmd, "@peDudFixReminder", item.DudFixReminder );
			DBProfilingTools.AddParam( insertCmd, "@peDudShowViewer", item.DudShowViewer );
			DBProfilingTools.AddParam( insertCmd, "@peSaveProfileFile", item.SaveProfileFile );
			DBProfilingTools.AddParam( insertCmd, "@peSaveProfileMeasuredData", item.SaveProfileMeasuredData );

			// The new row's ID comes back through this output parameter, which holds a value only
			// after ExecuteNonQuery returns.
			SqlParameter id = insertCmd.CreateParameter();
			id.ParameterName = "@peID";
			id.SqlDbType = SqlDbType.Int;
			id.Direction = ParameterDirection.Output;
			insertCmd.Parameters.Add( id );

			insertCmd.ExecuteNonQuery();

			// If the procedure leaves @peID as DBNull, the unboxing cast throws
			// InvalidCastException instead of returning a value.
			return (int)id.Value;
		}

		/// <summary>
		/// Gets a project's profiling environment item
		/// </summary>
		/// <param name="nProjectFID">A project ID.</param>
		/// <returns>A profiling environment item for that project.</returns>
		public virtual ProfilingEnvironmentItem GetProfilingEnvironmentByProjectFID( int nProjectFID )
		{
			ProfilingEnvironmentItem item = new ProfilingEnvironmentItem();

			SqlCommand selectByIDCmd = new SqlCommand();
			selectByIDCmd.Connection = m_sqlConnection;
			selectByIDCmd.CommandType = CommandType.StoredProcedure;
			selectByIDCmd.CommandText = "sp_CurrentProfilingEnvironmentSelectByID";

			// @id carries the project ID used to find the row; every parameter added below is
			// output only and is filled by the procedure.
			SqlParameter fid = selectByIDCmd.CreateParameter();
			fid.ParameterName = "@id";
			fid.SqlDbType = SqlDbType.Int;
			fid.Value = nProjectFID;
			selectByIDCmd.Parameters.Add( fid );

			SqlParameter profileFolder = DBProfilingTools.AddOutStringParam( selectByIDCmd,
																			 "@peProfileFolderName" );
			SqlParameter measuredFolder = DBProfilingTools.AddOutStringParam( selectByIDCmd,
																			  "@peMeasuredDataFolderName" );
			SqlParameter profileFile = DBProfilingTools.AddOutStringParam( selectByIDCmd,
																		   "@peProfileFileName" );
			SqlParameter measuredFile = DBProfilingTools.AddOutStringParam( selectByIDCmd,
																			"@peProfileMeasuredFileName" );
			SqlParameter fileFormat = DBProfilingTools.AddOutByteParam( selectByIDCmd,
																		"@peFileFormat" );
			SqlParameter rangeTolerance = DBProfilingTools.AddOutFloatParam( selectByIDCmd,
																			 "@peDensityRangeTolerance" );
			SqlParameter desBtn = DBProfilingTools.AddOutByteParam( selectByIDCmd,
																	"@peDensityBtnDisabled" );
			SqlParameter rangeWarning = DBProfilingTools.AddOutByteParam( selectByIDCmd,
																		  "@peDensityRangeWarning" );
			SqlParameter dudMaxNum = DBProfilingTools.AddOutIntParam( selectByIDCmd,
																	  "@peDudMaxNum" );
			SqlParameter dudFixReminder = DBProfilingTools.AddOutByteParam( selectByIDCmd,
																			"@peDudFixReminder" );
			SqlParameter dudShowViewer = DBProfilingTools.AddOutByteParam( selectByIDCmd,
																		   "@peDudShowViewer" );
			SqlParameter saveProfile = DBProfilingTools.AddOutByteParam( selectByIDCmd,
																		 "@peSaveProfileFile" );
			SqlParameter saveMeasuredData = DBProfilingTools.AddOutByteParam( selectByIDCmd,
																			  "@peSaveProfileMeasuredData" );

			// ExecuteNonQuery is enough because the results arrive in the output parameters, not
			// in a result set.
			selectByIDCmd.ExecuteNonQuery();

			// The profile file name acts as the existence check: DBNull there means there is no
			// environment row for this project, so null is returned.
			if( profileFile.Value == System.DBNull.Value )
			{
				return null;
			}

			// Each unboxing cast must match the type the procedure returns, for example a Byte for
			// @peFileFormat and a double for the tolerance. A DBNull or mismatched output makes
			// its cast throw, and the catch then returns null, the same result as a missing row.
			try
			{
				item.m_strProfileFileName = (string)profileFile.Value;
				item.m_strMeasuredDataFileName = (string)measuredFile.Value;
				item.m_strProfileFolderName = (string)profileFolder.Value;
				item.m_strMeasuredDataFolderName = (string)measuredFolder.Value;
				item.m_byteFileFormat = (Byte)fileFormat.Value;
				item.m_byteDensityBtnDisabled = (Byte)desBtn.Value;
				item.m_dDensityRangeTolerance = (double)rangeTolerance.Value;
				item.m_byteDensityRangeWarning = (Byte)rangeWarning.Value;
				item.m_byteDudFixReminder = (Byte)dudFixReminder.Value;
				item.m_nDudMaxNumber = (Int32)dudMaxNum.Value;
				item.m_byteDudShowViewer = (Byte)dudShowViewer.Value;
				item.m_byteSaveProfileFile = (Byte)saveProfile.Value;
				item.m_byteSaveMeasuredData = (Byte)saveMeasuredData.Value;

				return item;
			}
			catch( Exception )
			{
				return null;
			}
		}
	}
}
