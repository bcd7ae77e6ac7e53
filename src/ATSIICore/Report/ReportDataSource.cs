/*
 * Creates report data sources that share the connection from DataBaseConnectionSingleton. Both the
 * job report and the G7 report factories build the same DBJobReportDataSource type, each with a
 * new RetargetContext.
 */
using System.Data.SqlClient;
using AlraLio.Utility.DB;

namespace ATSIICore.Report
{
    public class ReportDataSourceFactory
    {
        /// <summary>
        /// Virtual, so a subclass can supply a different connection to every data source this
        /// factory creates.
        /// </summary>
        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual IDBJobReportDataSource CreateJobReportDataSource()
        {
            return new DBJobReportDataSource(GetConnection(), new TargetTolerance.RetargetContext());
        }

        /// <summary>
        /// Builds exactly what CreateJobReportDataSource builds, but returns the concrete type
        /// instead of the interface.
        /// </summary>
        public virtual DBJobReportDataSource CreateG7ReportDataSource()
        {
            return new DBJobReportDataSource(GetConnection(), new TargetTolerance.RetargetContext());

        }

        public virtual DBJobInformationDataSource CreateDBJobInformationDataSource()
        {
            return new DBJobInformationDataSource(GetConnection());
        }
    }
}
