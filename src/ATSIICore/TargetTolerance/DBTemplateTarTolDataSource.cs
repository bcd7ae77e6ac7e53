/*
 * Makes the base class call the "Template"-prefixed stored procedures, so loads and stores go to
 * template tables.
 */
using System.Data.SqlClient;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    ///  Loads/Stores DBTarTolData from/to templates.
    /// </summary>
    public class DBTemplateTarTolDataSource : DBTarTolDataSource
    {
        internal DBTemplateTarTolDataSource(SqlConnection connection) : base(connection)
        {
        }

        protected override string GetStoredProcedureType()
        {
            return "Template";
        }
    }
}
