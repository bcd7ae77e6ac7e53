/*
 * Builds template or per-job DBTarTolDataSource objects, each given a SqlConnection from
 * DataBaseConnectionSingleton, with the job ID passed through unchanged; GetConnection is virtual
 * so a subclass can supply another connection.
 */
using System.Data.SqlClient;
using AlraLio.Utility.DB;

namespace ATSIICore.TargetTolerance
{
    public class TarTolDataSourceFactory
    {
        public TarTolDataSourceFactory()
        {}

        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual DBTarTolDataSource CreateTemplateTarTolDataSource()
        {
            return new DBTemplateTarTolDataSource(GetConnection());
        }

        public virtual DBTarTolDataSource CreateCurrentTarTolDataSource(int iJobID)
        {
            return new DBCurrentTarTolDataSource(GetConnection(), iJobID);
        }
    }
}
