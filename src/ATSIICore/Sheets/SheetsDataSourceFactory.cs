using AlraLio.Utility.DB; // For DataBaseConnectionSingleton

namespace ATSIICore.Sheets
{
    using System.Data.SqlClient;

    /// <summary> Return a datasource object containing operation which is supported by some class
    /// </summary>
    public class SheetsDataSourceFactory
    {
        /// <summary>
        /// Build the connection to be used for each of the datasources.
        /// </summary>
        /// <returns></returns>
        protected virtual SqlConnection GetConnection()
        {
            // Virtual so a subclass can supply another connection. It is called once for every
            // data source built.
            return DataBaseConnectionSingleton.GetSqlConnection();
        }

        /// <summary>
        /// This method exist since some method might want to create either an IDBDatasource
        /// or an ISheetsDatasource since they holds the same datasource object.
        /// </summary>
        /// <returns>
        /// Return the Database singleton connection holder
        /// </returns>
        private DBSheetsDataSource BuildDBSheetsDataSource()
        {
            // One DBSheetsDataSource type serves all three data source interfaces. Each call
            // creates a new instance around whatever GetConnection returns at that moment.
            return new DBSheetsDataSource(GetConnection());
        }

        /// <summary>
        /// Return the datasource holder used to read/write sheet objects
        /// </summary>
        /// <returns></returns>
        public virtual ISheetsDataSource CreateSheetsDataSource()
        {
            return BuildDBSheetsDataSource();
        }

        /// <summary>
        /// Return the datasource holder used to read query database commands 
        /// </summary>
        /// <returns></returns>
        public virtual IDBSheetsDataSource CreateDBSheetsDataSource()
        {
            return BuildDBSheetsDataSource();
        }

        /// <summary>
        /// Return the datasource holder for operation with the OK sheet.
        /// </summary>
        /// <returns></returns>
        public virtual IOKSheetDataSource CreateOKSheetDataSource()
        {
            return BuildDBSheetsDataSource();
        }
    }
}
