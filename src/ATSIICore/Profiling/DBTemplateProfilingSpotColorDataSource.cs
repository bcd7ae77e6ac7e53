#define MSSQL

namespace ATSIICore.Profiling
{
    using System.Data.SqlClient;

    /// <summary>
    /// Contains functionality to read/write template profiling spot color
    /// from the ATSII database.
    /// </summary>
    public class DBTemplateProfilingSpotColorDataSource : DBProfilingSpotColorDataSource
    {
        #region Constructors
        /// <summary>
        /// hidden default constructor.
        /// </summary>

        protected DBTemplateProfilingSpotColorDataSource() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connection">a database connection</param>
        /// <exception cref="System.ArgumentNullException">if the connection object passed in is null</exception>
        /// <exception cref="System.ArgumentException">if the connection is not opened</exception>
        public DBTemplateProfilingSpotColorDataSource(SqlConnection connection)
            : base(connection)
        {
        }
        #endregion // Constructors.

        #region Public Members
        /// <summary>
        /// Add a spot color for the profiling tone.
        /// </summary>
        /// <param name="trans">a database transaction</param>
        /// <param name="nTargetFID">the target id which the spot color associated with</param>
        /// <param name="clr">the spot color</param>
        /// <returns>a spot color profiling id</returns>
        public override int AddProfilingSpotColor(SqlTransaction trans, int nTargetFID, SpotColor clr)
        {
            // Only the template insert procedure name is chosen here. Binding and execution are
            // left to the base class helper, so this procedure must accept the parameters that
            // helper sends.
            return addProfilingSpotColor(trans, nTargetFID, clr, "sp_TemplateProfilingSpotColorInsert");
        }

        /// <summary>
        /// Get a list of spot colors associated with a target id.
        /// </summary>
        /// <param name="trans">a database transaction</param>
        /// <param name="nTargetFID">the target id</param>
        /// <returns>an array of spot colors</returns>
        public override SpotColor[] GetProfilingSpotColors(SqlTransaction trans, int nTargetFID)
        {
            // Uses the same base helper, pointed at the template select procedure. The array
            // returned is whatever that helper builds.
            return getProfilingSpotColors(trans, nTargetFID, "sp_TemplateProfilingSpotColorSelect");
        }

        /// <summary>
        /// delete the spot colors by specific job id in a transaction context.
        /// </summary>
        /// <param name="trans">a database transaction</param>
        /// <param name="nTargetFID">the id of target, such as job id, preset id, tone id, etc.</param>
        public override void RemoveProfilingSpotColorByTargetID(SqlTransaction trans, int nTargetFID)
        {
            // Deletes by target id through the template procedure, inside trans, by way of the
            // shared base helper.
            removeProfilingSpotColorByTargetID(trans, nTargetFID, "sp_TemplateProfilingSpotColorDeleteByTargetID");
        }
        #endregion // IProfilingSpotColorDataSource Members
    }
}
