using AlraLio.Utility.DB;
using System.Data.SqlClient;

namespace ATSIICore.Notes
{
	/// <summary>
	/// Notes data source factory.
	/// </summary>
	public class NotesDataSourceFactory
	{
		public NotesDataSourceFactory()
		{
		}

		/// <summary>
		/// For unit tests, to allow a Test class to inherit this class and return
		/// a connection on demand.
		/// </summary>
		/// <returns>SQL Server connection.</returns>
		protected virtual SqlConnection GetConnection()
		{
			// The data sources throw ArgumentException for a connection that is not open, so this
			// must return one that is already opened.
			return DataBaseConnectionSingleton.GetSqlConnection();
		}

		public virtual NotesDataSource CreateTemplateNotesDataSource()
		{
			return new DBTemplateNotesDataSource(GetConnection());
		}

		/// <summary>
		/// Each call builds a new data source bound to iJobID. The return type is
		/// DBNotesDataSource, unlike CreateTemplateNotesDataSource.
		/// </summary>
		public virtual DBNotesDataSource CreateCurrentNotesDataSource(int iJobID)
		{
			return new DBCurrentNotesDataSource(GetConnection(), iJobID);
		}
	}
}
