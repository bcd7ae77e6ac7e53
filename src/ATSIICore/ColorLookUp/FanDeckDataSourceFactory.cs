/*
 * Creates fan-deck data sources over the connection from DataBaseConnectionSingleton. Both factory
 * methods go through CreateIDBFanDeckDataSource, so overriding that method or GetConnection
 * changes both.
 */
using System.Data.SqlClient;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.DB;

namespace ATSIICore.ColorLookUp
{
	public class FanDeckDataSourceFactory
	{
		/// <summary>
		/// The connection must already be open, or the DBFanDeckDataSource constructor throws
		/// ArgumentException.
		/// </summary>
		protected virtual SqlConnection GetConnection()
		{
			return DataBaseConnectionSingleton.GetSqlConnection();
		}

		public virtual IDBFanDeckDataSource CreateIDBFanDeckDataSource(EIllumObs eIllumObs, EDensityStatus eDensityStatus, bool isCapricorn)
		{
			return new DBFanDeckDataSource(GetConnection(), eIllumObs, eDensityStatus, isCapricorn);
		}

		public virtual IFanDeckDataSource CreateIFanDeckDataSource(EIllumObs eIllumObs, EDensityStatus eDensityStatus, bool isCapricorn)
		{
			return CreateIDBFanDeckDataSource(eIllumObs, eDensityStatus, isCapricorn);
		}
	}
}
