/*
 * Creates press data sources. The template and job-scoped sources take the connection from
 * DataBaseConnectionSingleton, and the XML source wraps a file name. GetConnection and every
 * Create method are virtual, so a subclass can substitute the sources or the connection.
 */
using System.Data.SqlClient;
using AlraLio.Utility.DB;

namespace PressLibrary.Data
{
    public class PressDataSourceFactory
    {
        protected virtual SqlConnection GetConnection()
        {
            return DataBaseConnectionSingleton.GetSqlConnection();    
        }

        public virtual PressDataSource CreateTemplatePressDataSource()
        {
            return new DBTemplatePressDataSource(GetConnection());
        }

        public virtual DBPressDataSource CreateCurrentPressDataSource(int iJobID)
        {
            return new DBCurrentPressDataSource(GetConnection(), iJobID);
        }

        public virtual XMLPressDataSource CreateXMLPressDataSource(string strFileName)
        {
            return new XMLTemplatePressDataSource(strFileName);
        }

        /// <summary>
        /// Gives the abstract XMLPressDataSource a concrete type and adds nothing; a null file name
        /// still throws ArgumentNullException from the base.
        /// </summary>
        private class XMLTemplatePressDataSource : XMLPressDataSource
        {
            public XMLTemplatePressDataSource(string str) : base(str)
            {
                
            }
        }
    }
}
