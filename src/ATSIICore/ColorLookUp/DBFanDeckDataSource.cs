/*
 * Loads a named template color group from SQL Server as an array of ColorKeyColorDataItem entries
 * for color lookup. The overload without a transaction opens its own, delegates to the overload
 * that takes one, and then commits or rolls back. Callers that are already inside a transaction
 * use the second overload directly. Each row is turned into ColorData by ColorDataSourceUtility,
 * using the illuminant/observer, density status and flag fixed at construction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using ATSIICore.ColorLibrary;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.DB;

namespace ATSIICore.ColorLookUp
{
	public class DBFanDeckDataSource : IDBFanDeckDataSource, IFanDeckDataSource
	{
		private readonly SqlConnection _connection;
		private readonly EIllumObs _illumObs;
		private readonly EDensityStatus _densityStatus;
		private readonly bool _isCapricorn;

		/// <summary>
		/// The connection must already be open. The illuminant/observer, density status and flag
		/// are stored for every later ExtractColorData call.
		/// </summary>
		internal DBFanDeckDataSource(SqlConnection connection, EIllumObs eIllumObs, EDensityStatus eDensityStatus, bool isCapricorn)
		{
			if (connection == null)
				throw new ArgumentNullException("connection");
			if (connection.State != ConnectionState.Open)
				throw new ArgumentException("A connection must be opened first before using the database.");

			_connection = connection;
			_illumObs = eIllumObs;
			_densityStatus = eDensityStatus;
			_isCapricorn = isCapricorn;
		}

		#region IFanDeckDataSource Members

		public ColorKeyColorDataItem[] GetFanDeck(string strLibraryName)
		{
			SqlTransaction trans = _connection.BeginTransaction();

			ColorKeyColorDataItem[] ret;

			try
			{
				ret = GetFanDeck(strLibraryName, trans);
				trans.Commit();
			}
			catch
			{
				trans.Rollback();
				throw;
			}

			return ret;
		}

		#endregion IFanDeckDataSource Members

		#region IDBFanDeckDataSource Members

		public ColorKeyColorDataItem[] GetFanDeck(string strLibraryName, SqlTransaction trans)
		{
			using (new ThreadSafeSql())
			{
				ArrayList al = new ArrayList();

				SqlCommand command = DBDataSourceHelper.CreateAndGetCommandInATransaction(_connection,
					"sp_TemplateColorDatasSelect", trans);

				command.Parameters.AddWithValue("@cogrName", strLibraryName);

				SqlDataReader dataReader = command.ExecuteReader();

				try
				{
					// The ordinals are looked up once before the loop; GetOrdinal works from the
					// result schema and needs no current row.
					int coNameIDX = dataReader.GetOrdinal("coName");
					int cotTypeIDX = dataReader.GetOrdinal("cotType");
					while (dataReader.Read())
					{
						// Only rows whose cotType is 0 become entries; all other rows are skipped.
						if (dataReader.GetInt32(cotTypeIDX) == 0)
						{
							al.Add(new ColorKeyColorDataItem(new ColorKey(dataReader.GetString(coNameIDX), strLibraryName),
								ColorDataSourceUtility.ExtractColorData(dataReader, _illumObs, _densityStatus, _isCapricorn)));
						}
					}
				}
				finally
				{
					if (dataReader != null)
						dataReader.Close();
				}

				// The result is an empty array when no row qualifies. Each key pairs a color name
				// with the library name passed in, not with a value read from the row.
				return (ColorKeyColorDataItem[])al.ToArray(typeof(ColorKeyColorDataItem));
			}
		}

		#endregion IDBFanDeckDataSource Members
	}
}
