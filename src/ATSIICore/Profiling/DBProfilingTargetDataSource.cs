/*
 * Implements the template-target variant of a profiling-target data source. Each public override
 * forwards to a protected base helper of the same name and passes the stored procedure the
 * template variant uses for that operation. Apart from choosing these names, the class only
 * creates a spot-color data source on the same connection.
 */
using System.Data.SqlClient;  

//common namespaces
using AlraLio.Utility;
namespace ATSIICore.Profiling
{
    public class DBTemplateProfilingTargetDataSource : DBProfilingTargetDataSource
	{
        /// <summary>
        /// Leaves m_spotColorDataSource unassigned in this class.
        /// </summary>
        protected DBTemplateProfilingTargetDataSource() { }

        /// <summary>
        /// The base constructor runs first, so m_sqlConnection is read only after base(connection)
        /// has finished, and the spot-color source then uses that same connection.
        /// </summary>
        public DBTemplateProfilingTargetDataSource(SqlConnection connection)
            : base(connection)
		{
            m_spotColorDataSource = new DBTemplateProfilingSpotColorDataSource(m_sqlConnection);
		}

        public override ProfilingTargetItem[] GetTargetList()
		{
            return getTargetList("sp_TemplateProfilingTargetsSelect");
		}

        public override int AddProfilingTargetItem(SqlTransaction trans, ProfilingTargetItem item)
		{
            return addProfilingTargetItem(trans, item, "sp_TemplateProfilingTargetsInsert");
        }
		
		public override ProfilingTargetItem GetProfilingTargetByID(SqlTransaction trans, int nTargetID)
		{
			return getProfilingTargetByID(trans, nTargetID, "sp_TemplateProfilingTargetsSelectByID");
		}

        public override ProfilingTargetItem GetProfilingTargetByName(SqlTransaction trans, string name)
        {
            return getProfilingTargetByName(trans, name, "sp_TemplateProfilingTargetsSelectByName");
        }


        public override void RemoveProfilingTarget(SqlTransaction trans, string name)
        {
            removeProfilingTarget(trans, name, "sp_TemplateProfilingTargetDeleteByName");
        }

        public override void RenameProfilingTarget(SqlTransaction trans, string oldName, string newName)
        {
            renameProfilingTarget(trans, oldName, newName, "sp_TemplateProfilingTargetRename");
        }

        public override void SyncProfilingTargetItem(SqlTransaction trans, int nOldID, int nNewID)
        {
            syncProfilingTargetItem(trans, nOldID, nNewID, "sp_TemplateProfilingTargetsSync");
        }

        public override bool CanRemoveProfilingTarget(SqlTransaction trans, string name)
        {
            return canRemoveProfilingTarget(trans, name, "sp_TemplateProfilingTargetsLinked");
        }
    }
}
