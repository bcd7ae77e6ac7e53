/*
 * Builds the data source on DataBaseConnectionSingleton's connection, so construction throws
 * unless that connection is non-null and open.
 */
using AlraLio.Utility.DB;

namespace ATSIICore
{
    public class SpecificKeyTargetsDataSourceFactory
    {
        public DBSpecificKeyTargetsDataSource BuildDBSpecificKeyTargetsDataSource()
        {
            return new DBSpecificKeyTargetsDataSource(DataBaseConnectionSingleton.GetSqlConnection());
        }
    }
}
