using System.Data.SqlClient;

namespace ATSIICore.Profiling
{
	/// <summary>
	/// Data source for querying profliing target information from database.
	/// </summary>
	public class DBCurrentProfilingTargetDataSource : DBProfilingTargetDataSource
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DBCurrentProfilingTargetDataSource()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connection">The target database connection.</param>
		public DBCurrentProfilingTargetDataSource(SqlConnection connection) : base(connection)
		{
			// Spot colors for these targets also go through the "Current" procedures, matching the
			// target procedures below.
			m_spotColorDataSource = new DBCurrentProfilingSpotColorDataSource( m_sqlConnection );
		}

		/// <summary>
		/// Gets target list.
		/// </summary>
		/// <returns>All the profiling targets</returns>
		public override ProfilingTargetItem[] GetTargetList()
		{
			// Each override only passes the "Current" procedure name to the shared base helper.
			return getTargetList( "sp_CurrentProfilingTargetsSelect" );
		}

		
		/// <summary>
		/// Persists a target in the database.
		/// </summary>
		/// <param name="trans">The database transaction under which this is executed.</param>
		/// <param name="item">the profiling target to persist.</param>
		/// <returns>The target's database ID.</returns>
		public override int AddProfilingTargetItem( SqlTransaction trans, ProfilingTargetItem item)
		{
			return addProfilingTargetItem( trans, item, "sp_CurrentProfilingTargetsInsert" );
		}

		/// <summary>
		/// Gets a profiling target from a database given its database ID.
		/// </summary>
		/// <param name="trans">THe database transaction under which this is executed.</param>
		/// <param name="nTargetID">The target database ID.</param>
		/// <returns>The target with that DB ID.</returns>
		public override ProfilingTargetItem GetProfilingTargetByID( SqlTransaction trans,
																	int nTargetID )
		{
			return getProfilingTargetByID( trans, nTargetID, "sp_CurrentProfilingTargetsSelectByID" );
		}

		/// <summary>
		/// Gets a profiling target by its name.
		/// </summary>
		/// <param name="trans">The transaction under which this is executed.</param>
		/// <param name="name">The name of target.</param>
		/// <returns>A profiling target of that name.</returns>
		public override ProfilingTargetItem GetProfilingTargetByName( SqlTransaction trans,
																	  string name )
		{
			return getProfilingTargetByName( trans, name, "sp_CurrentProfilingTargetsSelectByName" );
		}

		/// <summary>
		/// Remves a profiling target by the given name.
		/// </summary>
		/// <param name="trans">The trsnaction under which this is executed.</param>
		/// <param name="name">The profiling target name.</param>
		public override void RemoveProfilingTarget( SqlTransaction trans,
													string name )
		{
			// Removal is keyed on the target name, not its database ID.
			removeProfilingTarget( trans, name, "sp_CurrentProfilingTargetDeleteByName" );
		}

        /// <summary>
        /// Renames the profiling target by the given name.
        /// </summary>
		/// <param name="trans">The trsnaction under which this is executed.</param>
        /// <param name="oldName">The profiling target name.</param>
        /// <param name="newName">The new profiling target name.</param>
        public override void RenameProfilingTarget(SqlTransaction trans,
                                                    string oldName, string newName)
        {
			// The rename is keyed on the old name. The behaviour if newName already exists depends
			// on the stored procedure.
			renameProfilingTarget( trans, oldName, newName, "sp_CurrentProfilingTargetRename" );
        }

		/// <summary>
		/// Synchronizes target items
		/// </summary>
		/// <param name="trans">THe database transaction for executing this.</param>
		/// <param name="nOldID">The old database ID.</param>
		/// <param name="nNewID">The new database ID.</param>
		public override void SyncProfilingTargetItem( SqlTransaction trans,
													  int nOldID,
													  int nNewID )
		{
		}

		/// <summary>
		/// Determines whether this profile target can be removed. 
		/// Because it doesn't depend on anything, it always returns a true.
		/// </summary>
		/// <param name="trans">The database transaction for this query.</param>
		/// <param name="name">The target name.</param>
		/// <returns>true, always.</returns>
		public override bool CanRemoveProfilingTarget( SqlTransaction trans,
													   string name )
		{
			// No dependency lookup is made, so RemoveProfilingTarget is never refused for these
			// targets.
			return true;
		}
	}
}
