using System.Data.SqlClient;

namespace ATSIICore.Profiling
{
	/// <summary>
	/// Data source to query current profiling spot color information from database
	/// </summary>
	public class DBCurrentProfilingSpotColorDataSource : DBProfilingSpotColorDataSource
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connection">the database connection.</param>
		public DBCurrentProfilingSpotColorDataSource( SqlConnection connection )
			: base( connection )
		{
		}

		/// <summary>
		/// Inserts a profiling spot color to database.
		/// </summary>
		/// <returns>The spot color database ID.</returns>
		/// <param name="trans">The database transaction under which thsi is executed.</param>
		/// <param name="nTargetFID">The target DB ID that this belongs to.</param>
		/// <param name="clr">The color to be inserted.</param>
		public override int AddProfilingSpotColor( SqlTransaction trans,
												   int nTargetFID,
												   SpotColor clr )
		{
			// The base class does the work, and this class supplies only the stored procedure
			// name. The "Current" procedures direct every call here to the current profiling spot
			// colors.
			return addProfilingSpotColor( trans, nTargetFID, clr, "sp_CurrentProfilingSpotColorInsert" );
		}

		/// <summary>
		/// Retrieves all profiling spot colors.
		/// </summary>
		/// <param name="trans">The database transaction for executing this.</param>
		/// <param name="nTargetFID">The target DB ID.</param>
		/// <returns>An array of SpotColor.</returns>
		public override SpotColor[] GetProfilingSpotColors( SqlTransaction trans,
														int nTargetFID )
		{
			// Same shared helper as above, with the current select procedure.
			return getProfilingSpotColors( trans, nTargetFID, "sp_CurrentProfilingSpotColorSelect" );
		}

		/// <summary>
		/// Removes all spot colors for a given target
		/// </summary>
		/// <param name="trans">The database transaction for excuting this.</param>
		/// <param name="nTargetFID">The target's DB ID.</param>
		public override void RemoveProfilingSpotColorByTargetID( SqlTransaction trans,
																 int nTargetFID )
		{
			// Every spot color under the target is deleted in one call, not one color at a time.
			removeProfilingSpotColorByTargetID( trans, nTargetFID, "sp_CurrentProfilingSpotColorDeleteByTargetID" );
		}
	}
}
