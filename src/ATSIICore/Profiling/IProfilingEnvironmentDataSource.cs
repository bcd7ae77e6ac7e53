using System.Data.SqlClient;

namespace ATSIICore.Profiling
{
    /// <summary> Interface for handling SQL server related environment info  </summary>
    public interface IProfilingEnvironmentDataSource
    {
        /// <summary>
        /// Runs inside the caller's transaction, and the caller commits or rolls it back. The
        /// lookup below takes no transaction.
        /// </summary>
        int AddProfilingEnvironmentItem(SqlTransaction trans, int nProjectFID, ProfilingEnvironmentItem item);

        ProfilingEnvironmentItem GetProfilingEnvironmentByProjectFID(int nProjectFID);
    }
}
