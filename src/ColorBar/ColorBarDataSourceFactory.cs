using System.Data.SqlClient;
using ATSIICore;
using ColorBarEditor;
using AlraLio.Utility.DB;

namespace ColorBar
{
	/// <summary>
	/// Supports access to concrete instances of ColorBarDataSource
	/// </summary>
	public class ColorBarDataSourceFactory
	{
		/// <summary>
		/// Constructor of class used to manage instantiation of object model
		/// </summary>
		public ColorBarDataSourceFactory()
		{
		}

		// allows for mocking out database access
		protected virtual SqlConnection GetConnection()
		{
			// Every data source made by this factory gets its connection here, so one override
			// redirects them all.
			return DataBaseConnectionSingleton.GetSqlConnection();
		}

        /// <summary>
        /// Creats the template colorbar datasource
        /// </summary>
        /// <returns>datasource pointer</returns>
		public virtual ColorBarDataSource CreateTemplateColorBarDataSource()
		{
			return new DBTemplateColorBarDataSource(GetConnection());
		}

        /// <summary>
        /// creats a colorbar datasource
        /// </summary>
        /// <returns>datasource pointer</returns>
		public virtual DBColorBarDataSource CreateCurrentColorBarDataSource(int iJobID)
		{
			// Each call builds a new source bound to the given job ID.
			return new DBCurrentColorBarDataSource(GetConnection(), iJobID);
		}

        /// <summary>
        /// Creates a text ColorBarDataSource from a path + filename.
        /// </summary>
        /// <param name="str">The path to the file.</param>
        /// <returns>XMLColorBarDataSource object</returns>
        public virtual XMLColorBarDataSource CreateXMLColorBarDataSource(string str)
		{
            return new XMLTemplateColorBarDataSource(str);
        }

        /// <summary>
        /// Supplies a new TestableApplicationOptions to the base constructor, so callers pass only
        /// the file path.
        /// </summary>
        private class XMLTemplateColorBarDataSource : XMLColorBarDataSource
        {
            public XMLTemplateColorBarDataSource(string str)
                : base(str, new TestableApplicationOptions())
            {
            }
        }
    }
}
