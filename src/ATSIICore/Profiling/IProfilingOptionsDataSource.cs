/*
 * Adds a project's profiling options within a caller-supplied SqlTransaction, and reads them back
 * by project ID without one.
 */
using System.Data.SqlClient;

namespace ATSIICore.Profiling
{
    public interface IProfilingOptionsDataSource
    {
        int AddProfilingOptionsItem(SqlTransaction trans, int nProjectFID, ProfilingOptionsItem item);

        ProfilingOptionsItem GetProfilingOptionsByProjectFID(int nProjectFID);
    }
}
