using System;
using System.Data.SqlClient;

namespace ATSIICore.Notes
{
	/// <summary>
	/// Manages in a database the notes for templates.
	/// </summary>
	/// <remarks>
	/// This class abstracts access to notes.
	/// Note that one should not share instances of this class among threads.
	/// </remarks>
	public class DBTemplateNotesDataSource : DBNotesDataSource
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="connection">Connection.  <c>null</c> not allowed. It must be opened already.</param>
		/// <exception cref="System.ArgumentNullException">If connection is <c>null</c>.</exception>
		/// <exception cref="System.ArgumentException">If the connection is not open.</exception>
		internal DBTemplateNotesDataSource( SqlConnection connection )
			: base( connection )
		{
		}

		protected override string GetInsertStoredProcName()
		{
			return "sp_TemplateNoteInsert";
		}

		/// <summary>
		/// This must yield at most one row per text and type, or GetNoteByNoteTextAndType throws
		/// ApplicationException.
		/// </summary>
		protected override SqlDataReader CreateSelectNoteReader(string strNoteText, ENoteType noteType)
		{
			return DBDataSourceHelper.ExecuteCommandAndGetReader(m_Connection,
				"sp_TemplateNoteSelect", new string[] { "@notText", "@notType" },
				new string[] { strNoteText, Convert.ToString((int)noteType) });
		}

		protected override SqlDataReader CreateSelectNoteReader(ENoteType noteType)
		{
			return DBDataSourceHelper.ExecuteCommandAndGetReader(m_Connection,
			"sp_TemplateNotesSelect",
			new string[] { "@notType" },
			new string[] { Convert.ToString((int)noteType) });
		}

		protected override string GetDeleteStoredProcName()
		{
			return "sp_TemplateNotesDelete";
		}
	}
}
