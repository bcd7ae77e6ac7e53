/*
 * Stores and loads a project's current profiling options through stored procedures on an open
 * connection supplied by the caller. The insert passes the item's black generation, ink limit,
 * rendering intent and table resolution fields as inputs and returns the new ID from @poID. The
 * getter reads the same fields back through output parameters into a fresh ProfilingOptionsItem.
 */
using System.Data;
using System;
using System.Data.SqlClient;

namespace ATSIICore.Profiling
{
	/// <summary>
	/// A data source for current profiling options.
	/// </summary>
	public class DBCurrentProfilingOptionsDataSource : IProfilingOptionsDataSource
	{
		/// <summary>
		/// The SQL connection used to communicate with the database
		/// </summary>
		protected SqlConnection m_sqlConnection;

		/// <summary>
		///  Constructor
		/// </summary>
		/// <param name="connection">The database connection.</param>
		public DBCurrentProfilingOptionsDataSource( SqlConnection connection )
		{
			// Null is rejected first so the state check below cannot dereference it; a connection
			// that is not open makes construction fail.
			if( connection == null )
			{
				throw new ArgumentNullException( "connection" );
			}

			m_sqlConnection = connection;

			if( m_sqlConnection.State != ConnectionState.Open )
			{
				throw new ArgumentException("A connection must be opened first before using the database.");
			}
		}

		/// <summary>
		/// Persists a profiling otpion item in the database.
		/// </summary>
		/// <param name="trans">A database transaction.</param>
		/// <param name="nProjectFID">A project ID that this belongs to.</param>
		/// <param name="item">The item to pesist.</param>
		/// <returns>THe database ID of the persisted item.</returns>
		public virtual int AddProfilingOptionsItem( SqlTransaction trans,
													int nProjectFID,
													ProfilingOptionsItem item )
		{
			// A null item runs no command and returns -1.
			if( item == null )
			{
				return -1;
			}

			SqlCommand insertCmd = new SqlCommand();
			insertCmd.Connection = m_sqlConnection;
			// The insert joins the caller's transaction, so it commits or rolls back with the rest
			// of that unit of work.
			insertCmd.Transaction = trans;
			insertCmd.CommandType = CommandType.StoredProcedure;
			insertCmd.CommandText = "sp_CurrentProfilingOptionsInsert";

			DBProfilingTools.AddParam( insertCmd, "@poProjectFID", nProjectFID );
			DBProfilingTools.AddParam( insertCmd, "@poBlackGenType", item.m_byteBlackGenType );
			// The item field m_nBlackGenAmount is sent under the name @poBlackGcrAmount, and the
			// getter reads it back from that same name.
			DBProfilingTools.AddParam( insertCmd, "@poBlackGcrAmount", item.m_nBlackGenAmount );
			DBProfilingTools.AddParam( insertCmd, "@poBlackCurveType", item.m_byteBlackCurveType );
			DBProfilingTools.AddParam( insertCmd, "@poBlackInkMax", item.m_nBlackInkMax );
			DBProfilingTools.AddParam( insertCmd, "@poTotalInkMax", item.m_nTotalInkMax );
			DBProfilingTools.AddParam( insertCmd, "@poRenderingIntent", item.m_byteRenderingIntent );
			DBProfilingTools.AddParam( insertCmd, "@poTableResolution", item.m_nTableResolution );

			SqlParameter id = insertCmd.CreateParameter();
			id.ParameterName = "@poID";
			id.SqlDbType = SqlDbType.Int;
			id.Direction = ParameterDirection.Output;
			insertCmd.Parameters.Add( id );

			// @poID holds the new ID only after the command has executed; a DBNull there makes the
			// cast below throw.
			insertCmd.ExecuteNonQuery();

			return (int)id.Value;
		}

		/// <summary>
		/// Gets a project's profiling options
		/// </summary>
		/// <param name="nProjectFID">The project ID.</param>
		/// <returns>A profiling options item for that project.</returns>
		public virtual ProfilingOptionsItem GetProfilingOptionsByProjectFID( int nProjectFID )
		{
			ProfilingOptionsItem item = new ProfilingOptionsItem();

			SqlCommand selectByIDCmd = new SqlCommand();
			selectByIDCmd.Connection = m_sqlConnection;
			selectByIDCmd.CommandType = CommandType.StoredProcedure;
			selectByIDCmd.CommandText = "sp_CurrentProfilingOptionsSelectByID";

			SqlParameter fid = selectByIDCmd.CreateParameter();
			fid.ParameterName = "@id";
			fid.SqlDbType = SqlDbType.Int;
			fid.Value = nProjectFID;
			selectByIDCmd.Parameters.Add( fid );

			// Output parameter types must match what the procedure returns: bytes for the type and
			// intent codes, ints for the amount, ink limits and resolution. The casts below unbox
			// exactly these types.
			SqlParameter blackGenType = DBProfilingTools.AddOutByteParam( selectByIDCmd, "@poBlackGenType" );

			SqlParameter blackGenAmount = DBProfilingTools.AddOutIntParam( selectByIDCmd, "@poBlackGcrAmount" );

			SqlParameter blackCurveType = DBProfilingTools.AddOutByteParam( selectByIDCmd, "@poBlackCurveType" );

			SqlParameter blackInkMax = DBProfilingTools.AddOutIntParam( selectByIDCmd, "@poBlackInkMax" );

			SqlParameter totalInkMax = DBProfilingTools.AddOutIntParam( selectByIDCmd, "@poTotalInkMax" );

			SqlParameter renderingIntent = DBProfilingTools.AddOutByteParam( selectByIDCmd, "@poRenderingIntent" );

			SqlParameter tableResolution = DBProfilingTools.AddOutIntParam( selectByIDCmd, "@poTableResolution" );

			selectByIDCmd.ExecuteNonQuery();

			// Black curve type marks a missing row: DBNull there returns null before any cast
			// runs.
			if( blackCurveType.Value == System.DBNull.Value )
			{
				return null;
			}

			// Any other DBNull output or type mismatch throws on its cast and is caught, so the
			// caller again gets null instead of a partly filled item.
			try
			{
				item.m_byteBlackCurveType = (Byte)blackCurveType.Value;
				item.m_byteBlackGenType = (Byte)blackGenType.Value;
				item.m_byteRenderingIntent = (Byte)renderingIntent.Value;
				item.m_nTableResolution = (Int32)tableResolution.Value;
				item.m_nBlackGenAmount = (Int32)blackGenAmount.Value;
				item.m_nBlackInkMax = (Int32)blackInkMax.Value;
				item.m_nTotalInkMax = (Int32)totalInkMax.Value;

				return item;
			}
			catch( Exception )
			{
				return null;
			}
		}
	}
}
