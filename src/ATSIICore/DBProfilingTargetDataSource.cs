/*
 * Reads, adds, looks up, renames, removes and syncs profiling target records through stored
 * procedures on a caller-supplied open SqlConnection. Each target's spot colors are loaded or
 * stored through a separate spot color data source held in a protected field. The protected
 * helpers take the stored procedure name as an argument, and concrete subclasses implement the
 * public abstract members. Read helpers copy named columns or output parameters into
 * ProfilingTargetItem fields with direct casts. getTargetList sorts its result with ComparerClass.
 * Write helpers run inside whatever SqlTransaction the caller passes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using ATSIICore.Profiling;
using AlraLio.Utility.DB;

namespace ATSIICore
{
    /// <summary>
    /// Orders ProfilingTargetItem objects by their ToString text, ignoring case; getTargetList uses
    /// it to sort the array it returns.
    /// </summary>
    public class ComparerClass : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(object ProfiletargetLeft, object ProfiletargetRight)
        {
            // Both arguments are cast directly, so sorting a list that holds anything other than
            // ProfilingTargetItem throws InvalidCastException.
            ProfilingTargetItem targetLeft = (ProfilingTargetItem)ProfiletargetLeft;
            ProfilingTargetItem targetRight = (ProfilingTargetItem)ProfiletargetRight;
            // CaseInsensitiveComparer uses the current culture; for example "abc" and "ABC"
            // compare as 0, and "apple" sorts before "Banana".
            return new CaseInsensitiveComparer().Compare(targetLeft.ToString(), targetRight.ToString());
        }

    }
    /// <summary>
    /// Summary description for DBProfilingTargetDataSource.
    /// </summary>
    public abstract class DBProfilingTargetDataSource : IProfilingTargetDataSource
    {
        #region member variables
        /// <summary>
        /// The connection to the server.
        /// </summary>
        protected SqlConnection m_sqlConnection;

        /// <summary>
        /// Spot color source used by every read helper here and by addProfilingTargetItem; no
        /// constructor shown assigns it, so a subclass must set it before those helpers are called.
        /// </summary>
        protected IProfilingSpotColorDataSource m_spotColorDataSource;

        #endregion

        #region constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DBProfilingTargetDataSource()
        {

        }
        /// <summary>
        /// Public constructor that allows us to specify the connection to use
        /// </summary>
        /// <param name="connection">A connected SqlConnection</param>
        public DBProfilingTargetDataSource(SqlConnection connection)
        {
            // Null is rejected first, so State is never read from a null reference.
            if (connection == null )
            {
                throw new ArgumentNullException("connection");
            }

            m_sqlConnection = connection;

            // The connection must already be open; this class never opens or closes it.
            if (m_sqlConnection.State != ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
        }
        #endregion

        #region public methods
		/// <summary>
		/// Retrieves the list from the database alphabetical
		/// </summary>
        protected virtual ProfilingTargetItem[] getTargetList(string strSpName)
		{
			using(new ThreadSafeSql())
			{
				// This is done to stop other calls interrupting this one.
				
				// Build the SQL statetment
				SqlCommand cmd = new SqlCommand(strSpName, m_sqlConnection);
				// No transaction is set on this command, so the list is read outside any caller
				// transaction.
				cmd.CommandType = CommandType.StoredProcedure;

				ArrayList retVal = new ArrayList();

				// Starts as null so the finally block can tell whether ExecuteReader produced a
				// reader that still needs closing.
				SqlDataReader reader = null;
				try
				{
					reader = cmd.ExecuteReader();

					while (reader.Read())
					{                
						ProfilingTargetItem item = new ProfilingTargetItem();

						item.m_nID = (int)reader["pftgID"];
						item.m_strName = (string)reader["pftgName"];
						item.m_strDescription = (string)reader["pftgDescription"];
						// Unboxing casts need exact column types: tinyint for byte fields, float
						// for double and int for int. A DBNull in any column, such as a null
						// description, throws InvalidCastException, which the catch below turns
						// into ApplicationException.
						item.m_nAperture = (byte)reader["pftgAperture"];
						item.m_dSize = (double)reader["pftgSize"];
						item.m_nTargetColorSpace = (byte)reader["pftgTargetColorSpace"];
						item.m_nTargetType = (byte)reader["pftgTargetType"];
						item.m_nTargetSubtype = (byte)reader["pftgTargetSubtype"];
						item.m_nTargetInkLimit = (int)reader["pftgTargetInkLimits"];
						item.m_nTargetScrambled = (byte)reader["pftgTargetScrambled"];
						item.m_dPatchWidth = (double)reader["pftgPatchWidth"];
						item.m_dPatchHeight = (double)reader["pftgPatchHeight"];
						item.m_nPatchNumRows = (byte)reader["pftgPatchNumRows"];

						retVal.Add(item);
					}
					// The reader is closed before the spot color loop because a SqlConnection
					// without multiple active result sets allows only one open reader, and spot
					// color reads may use this same connection.
					reader.Close();
					// Clearing the reference keeps the finally block from closing the reader a
					// second time.
					reader = null;

					foreach(ProfilingTargetItem item in retVal)
					{
						// Spot colors are fetched one target at a time with a null transaction, so
						// N targets cost N+1 stored procedure calls.
						item.SpotColors = m_spotColorDataSource.GetProfilingSpotColors(null, item.m_nID);
					}
				}
				catch (Exception)
				{
					// Any failure, whether in reading rows or in loading spot colors, is replaced
					// by this ApplicationException, and the original exception is not attached.
					throw new ApplicationException("Error retrieving a list of profiling charts from DB");
				}
				finally
				{
					if (reader != null)
					{
						reader.Close();
					}
				}
                ComparerClass comparer = new ComparerClass();
                // Sorting runs after all rows and spot colors are loaded, so the returned order
                // does not depend on the row order from the stored procedure.
                retVal.Sort(comparer);
				return (ProfilingTargetItem[])(retVal.ToArray(typeof(ProfilingTargetItem)));
			}
		}

		/// <summary>
		/// Adds a ProfilingTargetItem and its spot colors to the database and returns its new ID.
		/// </summary>
		/// <param name="strSpName">The name of a stored procedure.</param>
		protected virtual int addProfilingTargetItem(SqlTransaction trans, ProfilingTargetItem item, string strSpName)
		{
			// Build the SQL statetment
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = m_sqlConnection;
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = strSpName;

			// AddParam lets SqlParameter infer the SQL type from each value's runtime type, so a
			// byte field is sent as tinyint and a double as float.
			DBProfilingTools.AddParam(cmd, "@ptName", item.m_strName);
			DBProfilingTools.AddParam(cmd, "@ptDescription", item.m_strDescription);
			DBProfilingTools.AddParam(cmd, "@ptAperture", item.m_nAperture);
			DBProfilingTools.AddParam(cmd, "@ptSize", item.m_dSize);
			DBProfilingTools.AddParam(cmd, "@ptTargetColorSpace", item.m_nTargetColorSpace);
			DBProfilingTools.AddParam(cmd, "@ptTargetType", item.m_nTargetType);
			DBProfilingTools.AddParam(cmd, "@ptTargetSubtype", item.m_nTargetSubtype);
			DBProfilingTools.AddParam(cmd, "@ptTargetInkLimits", item.m_nTargetInkLimit);
			DBProfilingTools.AddParam(cmd, "@ptTargetScrambled", item.m_nTargetScrambled);
			DBProfilingTools.AddParam(cmd, "@ptPatchWidth", item.m_dPatchWidth);
			DBProfilingTools.AddParam(cmd, "@ptPatchHeight", item.m_dPatchHeight);
			DBProfilingTools.AddParam(cmd, "@ptPatchNumRows", item.m_nPatchNumRows);

			SqlParameter param = cmd.CreateParameter();			
			param.ParameterName = "@ptID";
			param.SqlDbType = SqlDbType.Int;
			param.Direction = ParameterDirection.Output;
			cmd.Parameters.Add(param);
			// The output @ptID is filled only when the procedure finishes. This call must
			// therefore come before the spot color inserts below, which need the new ID as their
			// target key.
			cmd.ExecuteNonQuery();

			foreach(SpotColor clr in item.SpotColors)
			{
				// Each spot color is written under the same transaction, so a caller rollback
				// removes the target and its colors together.
				m_spotColorDataSource.AddProfilingSpotColor(trans, (int)param.Value, clr);
			}

			return (int)param.Value;
        }

      
		/// <summary>
		/// Reads a ProfilingTargetItem with the given ID from the database.
		/// </summary>
		/// <param name="strSpName">The name of a stored procedure.</param>
		protected ProfilingTargetItem getProfilingTargetByID(SqlTransaction trans, int nTargetID, string strSpName)
		{
			// Returns null when no target has the ID or when any value cannot be converted;
			// exceptions are not passed on.
			ProfilingTargetItem targetItem = new ProfilingTargetItem();
			// Build the SQL statetment
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = m_sqlConnection;
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = strSpName;


			SqlParameter idParam = cmd.CreateParameter();
			idParam.ParameterName = "@id";
			idParam.SqlDbType = SqlDbType.Int;
			idParam.Value = nTargetID;
			cmd.Parameters.Add(idParam);

			// The output string helpers limit values to 256 characters, so longer names or
			// descriptions come back cut short.
			SqlParameter nameParam = DBProfilingTools.AddOutStringParam(cmd, "@ptName");
			SqlParameter descParam = DBProfilingTools.AddOutStringParam(cmd, "@ptDescription");
			SqlParameter apertureParam = DBProfilingTools.AddOutByteParam(cmd, "@ptAperture");
			SqlParameter sizeParam = DBProfilingTools.AddOutFloatParam(cmd, "@ptSize");
			SqlParameter targetColorSpaceParam = DBProfilingTools.AddOutByteParam(cmd, "@ptTargetColorSpace");
			SqlParameter targetTypeParam = DBProfilingTools.AddOutByteParam(cmd, "@ptTargetType");
			SqlParameter targetSubtypeParam = DBProfilingTools.AddOutByteParam(cmd, "@ptTargetSubtype");
			SqlParameter targetInkLimitParam = DBProfilingTools.AddOutIntParam(cmd, "@ptTargetInkLimits");
			SqlParameter targetScrambledParam = DBProfilingTools.AddOutByteParam(cmd, "@ptTargetScrambled");
			SqlParameter targetPatchWidthParam = DBProfilingTools.AddOutFloatParam(cmd, "@ptPatchWidth");
			SqlParameter targetPatchHeightParam = DBProfilingTools.AddOutFloatParam(cmd, "@ptPatchHeight");
			SqlParameter targetPatchNumRowsParam = DBProfilingTools.AddOutByteParam(cmd, "@ptPatchNumRows");

			cmd.ExecuteNonQuery();

			// A DBNull name is taken to mean that no row matched the ID, and null is returned
			// before any cast is tried.
			if (nameParam.Value == System.DBNull.Value)
			{
				return null;
			}
			// A later cast failure, such as a DBNull description, or a failure while loading spot
			// colors also ends in null.
			try
			{
				targetItem.m_nID = nTargetID;
				targetItem.m_strName = (string)nameParam.Value;
				targetItem.m_strDescription = (string)descParam.Value;
				targetItem.m_nAperture = (byte)apertureParam.Value;
				targetItem.m_dSize = (double)sizeParam.Value;
				targetItem.m_nTargetColorSpace = (byte)targetColorSpaceParam.Value;
				targetItem.m_nTargetType = (byte)targetTypeParam.Value;
				targetItem.m_nTargetSubtype = (byte)targetSubtypeParam.Value;
				targetItem.m_nTargetInkLimit = (int)targetInkLimitParam.Value;
				targetItem.m_nTargetScrambled = (byte)targetScrambledParam.Value;
				targetItem.m_dPatchWidth = (double)targetPatchWidthParam.Value;
				targetItem.m_dPatchHeight = (double)targetPatchHeightParam.Value;
				targetItem.m_nPatchNumRows = (byte)targetPatchNumRowsParam.Value;
				targetItem.SpotColors = m_spotColorDataSource.GetProfilingSpotColors(trans, targetItem.m_nID);
				
				return targetItem;
			}
			catch (Exception)
			{
				return null;
			}
		}
		
		
		/// <summary>
		/// Reads a ProfilingTargetItem with the given name from the database.
		/// </summary>
		/// <param name="strSpName">The name of a stored procedure.</param>
		protected ProfilingTargetItem getProfilingTargetByName(SqlTransaction trans , string name, string strSpName)
		{
			// Returns null when the lookup fails, following the same field mapping as the lookup
			// by ID.
			ProfilingTargetItem targetItem = new ProfilingTargetItem();
			// Build the SQL statetment
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = m_sqlConnection;
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = strSpName;


			SqlParameter nameParam = cmd.CreateParameter();
			nameParam.ParameterName = "@ptName";
			nameParam.SqlDbType = SqlDbType.NVarChar;
			nameParam.Value = name;
			cmd.Parameters.Add(nameParam);

			SqlParameter idParam = DBProfilingTools.AddOutIntParam(cmd, "@ptID");
			SqlParameter descParam = DBProfilingTools.AddOutStringParam(cmd, "@ptDescription");
			SqlParameter apertureParam = DBProfilingTools.AddOutByteParam(cmd, "@ptAperture");
			SqlParameter sizeParam = DBProfilingTools.AddOutFloatParam(cmd, "@ptSize");
			SqlParameter targetColorSpaceParam = DBProfilingTools.AddOutByteParam(cmd, "@ptTargetColorSpace");
			SqlParameter targetTypeParam = DBProfilingTools.AddOutByteParam(cmd, "@ptTargetType");
			SqlParameter targetSubtypeParam = DBProfilingTools.AddOutByteParam(cmd, "@ptTargetSubtype");
			SqlParameter targetInkLimitParam = DBProfilingTools.AddOutIntParam(cmd, "@ptTargetInkLimits");
			SqlParameter targetScrambledParam = DBProfilingTools.AddOutByteParam(cmd, "@ptTargetScrambled");
			SqlParameter targetPatchWidthParam = DBProfilingTools.AddOutFloatParam(cmd, "@ptPatchWidth");
			SqlParameter targetPatchHeightParam = DBProfilingTools.AddOutFloatParam(cmd, "@ptPatchHeight");
			SqlParameter targetPatchNumRowsParam = DBProfilingTools.AddOutByteParam(cmd, "@ptPatchNumRows");

			cmd.ExecuteNonQuery();

			// Unlike the lookup by ID, there is no DBNull check first. When no target matches, the
			// cast of a DBNull @ptID throws, and the catch sets the result to null.
			try
			{
				targetItem.m_nID = (int)idParam.Value;
				// The name is taken from the argument, not read back from the database.
				targetItem.m_strName = name;
				targetItem.m_strDescription = (string)descParam.Value;
				targetItem.m_nAperture = (byte)apertureParam.Value;
				targetItem.m_dSize = (double)sizeParam.Value;
				targetItem.m_nTargetColorSpace = (byte)targetColorSpaceParam.Value;
				targetItem.m_nTargetType = (byte)targetTypeParam.Value;
				targetItem.m_nTargetSubtype = (byte)targetSubtypeParam.Value;
				targetItem.m_nTargetInkLimit = (int)targetInkLimitParam.Value;
				targetItem.m_nTargetScrambled = (byte)targetScrambledParam.Value;
				targetItem.m_dPatchWidth = (double)targetPatchWidthParam.Value;
				targetItem.m_dPatchHeight = (double)targetPatchHeightParam.Value;
				targetItem.m_nPatchNumRows = (byte)targetPatchNumRowsParam.Value;
				targetItem.SpotColors = m_spotColorDataSource.GetProfilingSpotColors(trans, targetItem.m_nID);
			}
			catch (Exception)
			{
				targetItem = null;
			}

			return targetItem;
		}

		/// <summary>
		/// Removes a ProfilingTargetItem from the database.
		/// </summary>
		/// <param name="strSpName">The name of a stored procedure.</param>
		/// <param name="name">The name of the ProfilingTargetItem to remove.</param>
		protected void removeProfilingTarget(SqlTransaction trans, string name, string strSpName)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = m_sqlConnection;
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = strSpName;

			SqlParameter param = cmd.CreateParameter();
			
			// Removal is keyed by target name, not by ID.
			param.ParameterName = "@ptTargetName";
			param.SqlDbType = SqlDbType.NVarChar;
			param.Value = name;
			cmd.Parameters.Add(param);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Passes the old and new names to the procedure in the caller's transaction; nothing is
		/// checked or returned here.
		/// </summary>
		protected void renameProfilingTarget(SqlTransaction trans, string oldName, string newName, string strSpName)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = m_sqlConnection;
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = strSpName;

			SqlParameter param = cmd.CreateParameter();			
			param.ParameterName = "@ptTargetOldName";
			param.SqlDbType = SqlDbType.NVarChar;
			param.Value = oldName;
			cmd.Parameters.Add(param);

			SqlParameter param2 = cmd.CreateParameter();
			param2.ParameterName = "@ptTargetNewName";
			param2.SqlDbType = SqlDbType.NVarChar;
			param2.Value = newName;
			cmd.Parameters.Add(param2);

			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Passes both IDs to the procedure under the caller's transaction; any effect comes from
		/// the procedure alone.
		/// </summary>
		protected void syncProfilingTargetItem(SqlTransaction trans, int nOldID, int nNewID, string strSpName)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = m_sqlConnection;
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = strSpName;

			SqlParameter oldparam = cmd.CreateParameter();			
			oldparam.ParameterName = "@oldID";
			oldparam.SqlDbType = SqlDbType.Int;
			oldparam.Value = nOldID;
			cmd.Parameters.Add(oldparam);

			SqlParameter newparam = cmd.CreateParameter();			
			newparam.ParameterName = "@newID";
			newparam.SqlDbType = SqlDbType.Int;
			newparam.Value = nNewID;
			cmd.Parameters.Add(newparam);

			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Determines if an target chart can be deleted from the database.
		/// </summary>
		/// <param name="name">The name of the profile target that one would like to delete</param>
		/// <returns>true if the profile target can be deleted, false otherwise.</returns>
		public bool canRemoveProfilingTarget(SqlTransaction trans, string name, string strSpName)
		{
			using(new ThreadSafeSql())
			{
				// The null check runs inside the using block, so the ThreadSafeSql object is still
				// disposed when it throws.
				if (name == null)
				{
					throw new ArgumentNullException("name");
				}

				bool retVal = true;

				// Build the SQL statetment
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = m_sqlConnection;
				cmd.Transaction = trans;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = strSpName;

				SqlParameter query = cmd.CreateParameter();
			
				query.ParameterName = "@pftgName";
				query.SqlDbType = SqlDbType.NVarChar;
				query.Value = name;
				cmd.Parameters.Add(query);

				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					// Any returned row blocks removal. If the procedure returns one row, Read()
					// gives true and the method returns false; an empty result gives true.
					retVal = !reader.Read();
				}
				finally
				{
					if (reader != null)
					{
						reader.Close();
					}
				}

				return retVal;
			}
		}
        #endregion
        #region abstractMethods
        /// <summary>
        /// Each public abstract member matches a helper above with the same name in lower camel
        /// case, and each helper takes a stored procedure name.
        /// </summary>
        public abstract ProfilingTargetItem[] GetTargetList();
        public abstract int AddProfilingTargetItem(SqlTransaction trans, ProfilingTargetItem item);
        public abstract ProfilingTargetItem GetProfilingTargetByID(SqlTransaction trans, int nTargetID);
        public abstract ProfilingTargetItem GetProfilingTargetByName(SqlTransaction trans, string name);
        public abstract void RenameProfilingTarget(SqlTransaction trans, string oldName, string newName);
        public abstract void RemoveProfilingTarget(SqlTransaction trans, string name);
        public abstract void SyncProfilingTargetItem(SqlTransaction trans, int nOldID, int nNewID);
        public abstract bool CanRemoveProfilingTarget(SqlTransaction trans, string name);
        #endregion
    }
}
