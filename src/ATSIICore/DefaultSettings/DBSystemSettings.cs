using System;
using AlraLio.ColorEnumerations;
using System.Data.SqlClient;
using AlraLio.Utility;
using AlraLio.Utility.DB;

namespace ATSIICore.DefaultSettings
{
	/// <summary>
	/// Each getter reloads both settings from the database, and each setter writes both. The fields
	/// only hold the latest values between calls.
	/// </summary>
	public class DBSystemSettings : ISystemSettings
	{
		#region member variables

		// Database column labels
		protected const string ILLUM_OBS = "seIllumObs";
		protected const string DENSITY_STATUS = "seDensityStatus";

		// Our internal storage variables
		protected EIllumObs m_eIllumObs;
		protected EDensityStatus m_eDensityStatus;

		// The SQL Connection we use to read and write to the DB
		protected SqlConnection m_Connection;

		#endregion


		#region constructor

		public DBSystemSettings( SqlConnection connection )
		{
			if( connection == null )
			{
				throw new ArgumentNullException("connection");
			}
			m_Connection = connection;
			if( m_Connection.State != System.Data.ConnectionState.Open )
			{
				throw new System.ArgumentException( "A connection must be opened first before using the database." );
			}
		}

		#endregion

		# region internal methods
		/// <summary>
		/// This method is not intended for use outside of this class.  It uses SQL to ask the database
		/// for the latest value for each setting, and sets the corresponding member.
		/// </summary>
		private void LoadMembersFromDB()
		{
			using( new ThreadSafeSql() )
			{
				SqlDataReader reader = DBDataSourceHelper.ExecuteCommandAndGetReader(m_Connection, "s_GetIllumObsAndStatus");
				
				try
				{
					// The result of Read is not checked. If there is no row, the GetInt32 calls
					// throw.
					reader.Read();
					m_eIllumObs = (EIllumObs)reader.GetInt32( reader.GetOrdinal( ILLUM_OBS ) );
					m_eDensityStatus = (EDensityStatus)reader.GetInt32( reader.GetOrdinal( DENSITY_STATUS ) );
				}
				finally
				{
					if( reader != null )
					{
						reader.Close();
					}
				}
			}
		}

		/// <summary>
		/// This method is not intended for use outside of the class.  It uses SQL to tell
		/// the database the latest values for all the properties.
		/// </summary>
		private void SaveMembersToDB()
		{
			using( new ThreadSafeSql() )
			{
				SqlCommand sqlCmd = DBDataSourceHelper.CreateAndGetCommand(m_Connection, "s_UpdateIllumObsAndStatus");

				// Set up our parms
				sqlCmd.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@" + ILLUM_OBS, m_eIllumObs) );
				// Both values are sent on every save, so setting one also writes whatever the
				// other field holds at that moment.
				sqlCmd.Parameters.Add( new System.Data.SqlClient.SqlParameter( "@" + DENSITY_STATUS, m_eDensityStatus ) );
				
				sqlCmd.ExecuteNonQuery();
			}
		}

		#endregion


		#region ISystemSettings Members

		public EIllumObs GetIllumObs()
		{
			LoadMembersFromDB();
			return m_eIllumObs;
		}

		public void SetIllumObs( EIllumObs eIllumObs )
		{
			m_eIllumObs = eIllumObs;
			SaveMembersToDB();
		}

		public EDensityStatus GetDensityStatus()
		{
			LoadMembersFromDB();
			return m_eDensityStatus;
		}

		public void SetDensityStatus( EDensityStatus eDensityStatus )
		{
			m_eDensityStatus = eDensityStatus;
			SaveMembersToDB();
		}

		#endregion
	}
}
