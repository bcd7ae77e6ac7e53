using System.Data.SqlClient;

namespace ATSIICore.Profiling
{
    /// <summary>Interface for the control of the SQL profiling spot color data </summary>
    public interface IProfilingSpotColorDataSource
    {
        int AddProfilingSpotColor(SqlTransaction trans, int nTargetFID, SpotColor clr);

        SpotColor[] GetProfilingSpotColors(SqlTransaction trans, int nTargetFID);

        /// <summary>
        /// Used together with AddProfilingSpotColor in one transaction, this lets a target's spot
        /// colors be replaced as a whole.
        /// </summary>
        void RemoveProfilingSpotColorByTargetID(SqlTransaction trans, int nTargetFID);
    }
}
