using System.Data.SqlClient;

namespace ATSIICore.Profiling
{
    /// <summary> Interface for the control of the SQL profile targets</summary>
    public interface IProfilingTargetDataSource
    {
        /// <summary> Gets the list of all Targetnames from the database </summary>
        ProfilingTargetItem[] GetTargetList();

        /// <summary>
        /// The add and the lookups run in the caller's transaction. GetTargetList takes none.
        /// </summary>
        int AddProfilingTargetItem(SqlTransaction trans, ProfilingTargetItem item);

        ProfilingTargetItem GetProfilingTargetByID(SqlTransaction trans, int nTargetID);
        /// <summary>
        /// Lookup by name as well as by ID. Rename, remove and the removal check all identify
        /// targets by name, so names act as keys.
        /// </summary>
        ProfilingTargetItem GetProfilingTargetByName(SqlTransaction trans, string name);

        /// <summary> Renames a existing profiling target </summary>
        void RenameProfilingTarget(SqlTransaction trans, string oldName, string newName);

        /// <summary> Removes an existing profiling target </summary>
        void RemoveProfilingTarget(SqlTransaction trans, string name);

        /// <summary> Syncs a profile target after a server change </summary>
        void SyncProfilingTargetItem(SqlTransaction trans, int nOldID, int nNewID);
        
        /// <summary> Checks if a given profile target can be deleted or if it is used by a color managed target </summary>
        bool CanRemoveProfilingTarget(SqlTransaction trans, string name);
    }
}
