/*
 * Static helpers that build and run SQL Server stored-procedure commands. Each command comes from
 * a connection with CommandType.StoredProcedure, gets parameters from parallel name and value
 * arrays, may be enlisted in a transaction, and runs inside a ThreadSafeSql using block. Other
 * helpers add the @RetVal return-value parameter, a job name, or the 31 reflectance parameters
 * @codRefls400 to @codRefls700. GetFinalCommandText renders a stored-procedure call as EXEC text.
 * Methods that return a SqlDataReader hand the open reader to the caller, who must dispose it.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using AlraLio.Utility.DB;

namespace ATSIICore
{
	public class DBDataSourceHelper
	{
		#region Fields

		private static readonly object mutex = new object ();
		#endregion

		#region Methods

		/// <summary>
		/// Only derived classes can construct it; every method is static.
		/// </summary>
		protected DBDataSourceHelper ()
		{
		}

		public static ArrayList ListAllNames (SqlConnection connection, string strStoredProcedureName, string strColumnName)
		{
			// The ThreadSafeSql scope is disposed when the block ends, including on return or
			// exception.
			using (new ThreadSafeSql ()) {
				SqlCommand command = CreateAndGetCommand (connection, strStoredProcedureName);
				ArrayList names = new ArrayList ();

				using (SqlDataReader reader = command.ExecuteReader ()) {
					while (reader.Read ()) {
						// Values are trimmed before being added; a DBNull in the column makes the
						// string cast throw.
						string name = (string) reader.GetValue (reader.GetOrdinal (strColumnName));
						names.Add (name.Trim ());
					}
				}

				return names;
			}
		}

		public static SqlDataReader ExecuteCommandAndGetReader (SqlConnection connection,
			string strStoredProcedureName, string[] strColumnName, string[] strArgument)
		{
			using (new ThreadSafeSql ()) {
				SqlCommand command  = CreateCommand (connection, strStoredProcedureName, strColumnName, strArgument);
				// The reader is returned open and outlives the using block, so the caller owns it
				// and keeps the connection busy until it is closed.
				SqlDataReader reader = command.ExecuteReader ();

				return reader;
			}
		}

		public static SqlDataReader ExecuteCommandAndGetReaderInATransaction (SqlConnection connection,
			SqlTransaction trans, string strStoredProcedureName, string[] strColumnName, string[] strArgument)
		{
			using (new ThreadSafeSql ()) {
				SqlCommand command = CreateCommand(connection, strStoredProcedureName, strColumnName, strArgument);
				command.Transaction = trans;
				SqlDataReader reader = command.ExecuteReader();

				return reader;
			}
		}

		public static SqlDataReader ExecuteCommandAndGetReader (SqlConnection connection, string strStoredProcedureName)
		{
			// Empty arrays pass the length check in CreateCommand and add no parameters.
			return ExecuteCommandAndGetReader (connection, strStoredProcedureName, new string[0], new string[0]);
		}

		public static void ExecuteCommand (SqlConnection connection, string strStoredProcedureName,
			string[] strColumnName, string[] strArgument)
		{
			 using (new ThreadSafeSql ()) {
				SqlCommand command = CreateCommand (connection, strStoredProcedureName, strColumnName, strArgument);
				command.ExecuteNonQuery ();
			}
		}

		public static void ExecuteCommand (SqlConnection connection, SqlTransaction trans,
				string strStoredProcedureName, string[] strColumnName, string[] strArgument)
		{
			using (new ThreadSafeSql ()) {
				SqlCommand command = CreateCommand (connection, strStoredProcedureName, strColumnName, strArgument);
				command.Transaction = trans;
				command.ExecuteNonQuery ();
			}
		}

		public static void ExecuteCommand (SqlConnection connection, SqlTransaction trans,
				string strStoredProcedureName, string[] strColumnName, string[] strArgument, int iCommandTimeout)
		{
			 using (new ThreadSafeSql ()) {
				SqlCommand command = CreateCommand (connection,
						strStoredProcedureName, strColumnName, strArgument, iCommandTimeout);
				command.Transaction = trans;
				command.ExecuteNonQuery ();
			 }
		}

		public static int ExecuteCommandAndGetReturnValue (SqlConnection connection,
			SqlTransaction trans, string strStoredProcedureName, string[] strColumnName, string[] strArgument)
		{
			using (new ThreadSafeSql ()) {
				SqlCommand command = CreateCommand (connection, strStoredProcedureName, strColumnName, strArgument);
				command.Transaction = trans;
				// The return-value parameter is added after the named ones, and ExecuteNonQuery
				// fills it.
				AddRetValParamToCommand (command);
				command.ExecuteNonQuery ();

				// Read back by name after execution; a stored procedure's return value is an int,
				// which the cast unboxes.
				return (int)command.Parameters["@RetVal"].Value;
			}
		}

		protected static SqlCommand CreateCommand (SqlConnection connection, string strStoredProcedureName,
				string[] strColumnName, string[] strArgument, int iCommandTimeout)
		{
			// The timeout set here replaces the 60-second default applied by CreateAndGetCommand.
			SqlCommand cmd = CreateCommand(connection, strStoredProcedureName, strColumnName, strArgument);
			cmd.CommandTimeout = iCommandTimeout;

			return cmd ;
		}

		protected static SqlCommand CreateCommand (SqlConnection connection, string strStoredProcedureName,
				string[] strColumnName, string[] strArgument)
		{
			SqlCommand cmd = CreateAndGetCommand (connection, strStoredProcedureName);

			// The arrays are paired by index, so a length mismatch throws. Because the values are
			// strings, every parameter is sent as a string.
			if (strColumnName.Length != strArgument.Length) {
				throw new ArgumentException ("Cannot have a different number of column and arguments");
			}

			for (int i = 0; i < strArgument.Length; i++) {
				cmd.Parameters.Add (new SqlParameter (strColumnName[i], strArgument[i]));
			}

			return cmd ;
		}

		public static SqlCommand CreateAndGetCommand (SqlConnection connection, string strStoredProcedureName)
		{
			// CommandTimeout is in seconds, so plain commands wait 60 seconds.
			return CreateAndGetCommand(connection, strStoredProcedureName, 60);
		}

		public static SqlCommand CreateAndGetCommand (SqlConnection connection,
					string strStoredProcedureName, int iCommandTimeout)
		{
			SqlCommand command = connection.CreateCommand ();
			command.CommandTimeout = iCommandTimeout;
			command.CommandType = CommandType.StoredProcedure;
			command.CommandText = strStoredProcedureName;

			return command ;
		}

		public static SqlCommand CreateAndGetCommandInATransaction (SqlConnection connection,
						string strStoredProcedureName, SqlTransaction sqlTrans)
		{
			// The transaction variant defaults to 30 seconds rather than the 60 used by
			// CreateAndGetCommand.
			return CreateAndGetCommandInATransaction (connection, strStoredProcedureName,
				sqlTrans, 30);
		}

		public static SqlCommand CreateAndGetCommandInATransaction (SqlConnection connection,
			string strStoredProcedureName, SqlTransaction sqlTrans, int iCommandTimeout)
		{
			SqlCommand command = CreateAndGetCommand(connection, strStoredProcedureName, iCommandTimeout);
			command.Transaction = sqlTrans;
			return command;
		}

		public static void AddRetValParamToCommand (SqlCommand cmd)
		{
			AddRetValParamToParams(cmd.Parameters);
		}

		public static void AddRetValParamToParams (SqlParameterCollection parameters)
		{
			SqlParameter param = new SqlParameter("@RetVal", DBNull.Value);
			// ReturnValue direction makes SQL Server write the procedure's return code into this
			// parameter; it starts as DBNull.
			param.Direction = ParameterDirection.ReturnValue;
			parameters.Add(param);
		}

		public static void AddJobNameParamToCommand (SqlCommand cmd, string strJobName)
		{
			SqlParameter param = new SqlParameter ();
			param.ParameterName = "@jbName";
			param.Value = strJobName;

			cmd.Parameters.Add (param);
		}

		public static void AddReflsParamToParams (SqlParameterCollection parameters, double[] dRefls)
		{
			// A null array is allowed and yields 31 DBNull parameters; a non-null array must hold
			// exactly 31 values.
			if ( (dRefls != null) && (dRefls.Length !=  31) ) {
				throw new ArgumentException ("Invalid number of reflectance values.");
			}
			for (int i = 0; i < 31; i++) {
				// Names step by 10 from 400: i = 0 gives @codRefls400, i = 1 gives @codRefls410,
				// and i = 30 gives @codRefls700.
				string colName =  ("@codRefls" + (400 + (10 * i)).ToString()) ;
				if (dRefls != null) {
					parameters.Add(new SqlParameter(colName, dRefls[i]));
				} else {
					parameters.Add(new SqlParameter(colName, DBNull.Value));
				}
			}
		}

		public static void AddNullReflsParamToParams (SqlParameterCollection parameters)
		{
			for (int i = 0; i < 31; i++) {
				string colName =  ("@codRefls" + (400 + (10 * i)).ToString()) ;
				parameters.Add(new SqlParameter(colName, DBNull.Value));
			}
		}

		public static void InitReflsParamsToParams (SqlParameterCollection parameters)
		{
			for (int i = 0; i < 31; i++) {
				// Typed as Decimal with no value, so UpdateReflsParamToParams can later set values
				// on the same collection by name.
				parameters.Add(new SqlParameter(("@codRefls" + (400 + (10 * i)).ToString()), SqlDbType.Decimal));
			}
		}

		public static void UpdateReflsParamToParams (SqlParameterCollection parameters, double[] dRefls)
		{
			if (parameters == null) {
				throw new ArgumentNullException ("parameters");
			}

			if (dRefls != null) {
				if (dRefls.Length !=  31)
					throw new ArgumentException ("Invalid number of reflectance values.");

				if (parameters[0] == null) {
					throw new ArgumentNullException ("parameters");
				}

				for (int i = 0; i < 31; ++i) {
					int lambda = 400 + (10 * i);
					string colName =  "@codRefls" + lambda.ToString();
					// Values are set by name, so the collection must already contain all 31
					// @codRefls names, for example from InitReflsParamsToParams.
					parameters[colName].Value = dRefls[i];
				}
			}
			else {
				for (int i = 0; i < 31; ++i) {
					// The null branch clears the first 31 parameters by position, which are the
					// reflectance ones only when they were added first.
					parameters[i].Value = DBNull.Value;
				}
			}
		}

		// This function does not work in all cases. It doesn't correctly handle all types.
		internal static string GetFinalCommandText (SqlCommand sqlCommand)
		{
			// Only stored procedures are rebuilt as EXEC text; any other command type returns its
			// CommandText unchanged.
			var type = sqlCommand.CommandType;
			if (type == CommandType.StoredProcedure)
			{
				StringBuilder command = new StringBuilder ();
				command.AppendFormat ("EXEC {0} ", sqlCommand.CommandText);
				for (int i = 0; i < sqlCommand.Parameters.Count; ++i)
				{
					if (i > 0)
					{
						command.Append (", ");
					}
					// Both a null and a DBNull value render as NULL.
					if (sqlCommand.Parameters[i].Value == null || sqlCommand.Parameters[i].Value.Equals(DBNull.Value))
					{
						command.AppendFormat ("{0} = NULL", sqlCommand.Parameters[i].ParameterName);
					}
					else
					{
						switch (sqlCommand.Parameters[i].SqlDbType)
						{
							case SqlDbType.Char:
							case SqlDbType.NChar:
							case SqlDbType.NText:
							case SqlDbType.NVarChar:
							case SqlDbType.Text:
							case SqlDbType.VarChar:
								// Text types are quoted, with embedded single quotes doubled, so a
								// value it's becomes 'it''s'.
								command.AppendFormat ("{0} = '{1}'", sqlCommand.Parameters[i].ParameterName,
									sqlCommand.Parameters[i].Value.ToString ().Replace ("'", "''"));
								break;

							case SqlDbType.Int:
								command.AppendFormat ("{0} = {1}", sqlCommand.Parameters[i].ParameterName,
									(int) sqlCommand.Parameters[i].Value);
								break;

							default:
								// Other types use the value's default string form; for example, a
								// double follows the current culture's format.
								command.AppendFormat ("{0} = {1}", sqlCommand.Parameters[i].ParameterName,
															sqlCommand.Parameters[i].Value);
								break;
						}
					}
				}

				return command.ToString ();
			}

			return sqlCommand.CommandText;
		}
		#endregion
	}
}
