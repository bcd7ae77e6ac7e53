using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using ATSIICore.Profiling;
using AlraLio.Utility.DB;

namespace ATSIICore
{
    /// <summary>
    /// Summary description for DBProfilingSpotColorDataSource.
    /// </summary>
    public abstract class DBProfilingSpotColorDataSource : IProfilingSpotColorDataSource
    {
        #region member variables
        /// <summary>
        /// The connection to the server.
        /// </summary>
        protected SqlConnection m_sqlConnection;
        #endregion

        #region constructors
        /// <summary>
        /// Protected default constructor to stop unchecked construction of this object.
        /// </summary>
        protected DBProfilingSpotColorDataSource()
        {
        }

        /// <summary>
        /// Public constructor that allows us to connect up to a database.
        /// </summary>
        /// <param name="connection">A SqlConnection object. It must be open.</param>
        public DBProfilingSpotColorDataSource(SqlConnection connection)
        {
            if (connection == null )
            {
                throw new ArgumentNullException("connection");
            }

            m_sqlConnection = connection;

            // Commands built later use this connection as it is and never open it, so a connection
            // that is not open is rejected here rather than at the first query.
            if (m_sqlConnection.State != ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
        }
        #endregion

        #region public methods
		/// <summary>
		/// Removes all spot colors of a target from the database.
		/// </summary>
		/// <param name="strSpName">The name of a stored procedure.</param>
		public void removeProfilingSpotColorByTargetID(SqlTransaction trans, int nTargetFID, string strSpName)
		{
			// Build the SQL statetment
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = m_sqlConnection;
			// When the connection has a pending transaction, SqlClient requires every command to
			// carry it, so trans must belong to m_sqlConnection.
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = strSpName;

			SqlParameter param = cmd.CreateParameter();
			
			// This name must match the procedure's parameter. The read procedure takes
			// @scTargetFID instead.
			param.ParameterName = "@ptTargetFID";
			param.SqlDbType = SqlDbType.Int;
			param.Value = nTargetFID;
			cmd.Parameters.Add(param);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Adds a spot color of a target to the database and returns its new ID.
		/// </summary>
		/// <param name="strSpName">The name of a stored procedure.</param>
		public int addProfilingSpotColor(SqlTransaction trans, int nTargetFID, SpotColor clr, string strSpName)
		{
			// Build the SQL statetment
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = m_sqlConnection;
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = strSpName;

			DBProfilingTools.AddParam(cmd, "@scTargetFID", nTargetFID);
			DBProfilingTools.AddParam(cmd, "@scIdx", clr.Idx);
			DBProfilingTools.AddParam(cmd, "@scLibName", clr.LibName);
			DBProfilingTools.AddParam(cmd, "@scClrName", clr.ClrName);

			SqlParameter param = cmd.CreateParameter();			
			// The procedure fills this output parameter with the new row's ID.
			param.ParameterName = "@scID";
			param.SqlDbType = SqlDbType.Int;
			param.Direction = ParameterDirection.Output;
			cmd.Parameters.Add(param);
			cmd.ExecuteNonQuery();

			// Value is only set after ExecuteNonQuery. If the procedure leaves @scID NULL, Value
			// is DBNull and this cast throws.
			return (int)param.Value;
		}

		/// <summary>
		/// Reads the spot colors of a target from the database.
		/// </summary>
		/// <param name="strSpName">The name of a stored procedure.</param>
		protected SpotColor[] getProfilingSpotColors(SqlTransaction trans, int nTargetFID, string strSpName)
		{
			using(new ThreadSafeSql())
			{
				// This is done to stop other calls interrupting this one.
				
				SqlCommand cmd = new SqlCommand(strSpName, m_sqlConnection);
				cmd.Transaction = trans;
				cmd.CommandType = CommandType.StoredProcedure;
		

				SqlParameter param = cmd.CreateParameter();
                
				param.ParameterName = "@scTargetFID";
				param.SqlDbType = SqlDbType.Int;
				param.Value = nTargetFID;
				cmd.Parameters.Add(param);


				ArrayList retVal = new ArrayList();

				SqlDataReader reader = cmd.ExecuteReader();
				// The reader is closed even if a cast fails. Without MARS, an open reader blocks
				// every other command on this connection.
				try
				{
					while (reader.Read())
					{                
						SpotColor item = new SpotColor();

						// A NULL in any of these columns makes its cast throw.
						item.Idx = (int)reader["pfclSpotIdx"];
						item.LibName = (string)reader["pfclLibraryName"];
						item.ClrName = (string)reader["pfclColorName"];
						retVal.Add(item);
					}    
				}
				finally
				{
					if (reader != null)
					{
						reader.Close();
					}
				}
            
				// No rows give an empty array, never null, and rows keep the order the procedure
				// returned them in.
				return (SpotColor[])retVal.ToArray(typeof(SpotColor));
			}
		}
		#endregion

		public abstract int AddProfilingSpotColor(SqlTransaction trans, int nTargetFID, SpotColor clr);

		public abstract SpotColor[] GetProfilingSpotColors(SqlTransaction trans, int nTargetFID);

		public abstract void RemoveProfilingSpotColorByTargetID(SqlTransaction trans, int nTargetFID);
	}
}
