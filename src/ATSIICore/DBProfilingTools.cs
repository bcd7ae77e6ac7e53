using System.Data;
using System.Data.SqlClient;
using ATSIICore.Profiling;
using AlraLio.Utility.DB;

namespace ATSIICore
{
	/// <summary>
	/// Helper class for some profiling functions.
	/// </summary>
	public class DBProfilingTools
	{
		/// <summary>
		/// Summary description for DBProfilingTools.
		/// </summary>
		public DBProfilingTools()
		{
		}

		/// <summary>
		/// Adds a parameter to a SqlCommand.
		/// </summary>
		public static void AddParam(SqlCommand cmd, string name, object val)
		{
			// No SqlDbType is set, so SqlClient infers it from the runtime type of val. Pass
			// DBNull.Value, not null, to send SQL NULL.
			SqlParameter param = cmd.CreateParameter();
			param.ParameterName = name;
			param.Value = val;
			cmd.Parameters.Add(param);
		}

		/// <summary>
		/// Adds an out byte parameter to a SqlCommand.
		/// </summary>
		public static SqlParameter AddOutByteParam(SqlCommand cmd, string name)
		{
			// The output helpers return the parameter so the caller can read Value after
			// executing. It is DBNull if the procedure assigns nothing.
			SqlParameter param = new SqlParameter();
			param.ParameterName = name;
			param.Direction = ParameterDirection.Output;
			// TinyInt holds 0 to 255 and comes back as a byte.
			param.SqlDbType = SqlDbType.TinyInt;
			cmd.Parameters.Add(param);
			return param;
		}

		/// <summary>
		/// Adds an out int parameter to a SqlCommand.
		/// </summary>
		public static SqlParameter AddOutIntParam(SqlCommand cmd, string name)
		{
			SqlParameter param = new SqlParameter();
			param.ParameterName = name;
			param.Direction = ParameterDirection.Output;
			param.SqlDbType = SqlDbType.Int;
			cmd.Parameters.Add(param);
			return param;
		}

		/// <summary>
		/// Adds an out string parameter to a SqlCommand.
		/// </summary>
		public static SqlParameter AddOutStringParam(SqlCommand cmd, string name)
		{
			SqlParameter param = new SqlParameter();
			param.ParameterName = name;
			param.Direction = ParameterDirection.Output;
			param.SqlDbType = SqlDbType.NVarChar;
			// Output strings need a Size, and longer results are cut to 256 characters.
			param.Size = 256;
			cmd.Parameters.Add(param);
			return param;
		}

		/// <summary>
		/// Adds an out float parameter to a SqlCommand.
		/// </summary>
		public static SqlParameter AddOutFloatParam(SqlCommand cmd, string name)
		{
			SqlParameter param = new SqlParameter();
			param.ParameterName = name;
			param.Direction = ParameterDirection.Output;
			// SQL float comes back as a double.
			param.SqlDbType = SqlDbType.Float;
			cmd.Parameters.Add(param);
			return param;
		}
	}
}
