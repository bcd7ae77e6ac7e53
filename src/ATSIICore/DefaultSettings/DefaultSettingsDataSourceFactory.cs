/*
 * Creates the default-settings data source on the connection supplied by
 * DataBaseConnectionSingleton. Both methods are virtual, so a subclass can supply another
 * connection or another data source.
 */
using System.Data.SqlClient;
using AlraLio.Utility;
using AlraLio.Utility.DB;

namespace ATSIICore.DefaultSettings
{
    public class DefaultSettingsDataSourceFactory
    {
        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        public virtual IDBDefaultSettingsDataSource CreateDefaultSettingsDataSource()
        {
            return new DBDefaultSettingsDataSource(GetConnection());
        }
    }
}
