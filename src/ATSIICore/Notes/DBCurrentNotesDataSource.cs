using System;
using System.Data.SqlClient;

namespace ATSIICore.Notes
{
	/// <summary>
	/// Manages in a database the notes for the current job.
	/// </summary>
	/// <remarks>
	/// This class abstracts access to notes.
	/// Note that one should not share instances of this class among threads.
	/// </remarks>
	public class DBCurrentNotesDataSource : DBNotesDataSource
	{
		private int m_iJobID;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="connection">Connection. <c>null</c> not allowed.  It must be opened already.</param>
		/// <param name="iJobID">Job ID</param>
		/// <exception cref="System.ArgumentNullException">If connection is <c>null</c>.</exception>
		/// <exception cref="System.ArgumentException">If the connection is not open.</exception>
		/// <remarks>
		/// The current job's notes are associated with the unique job ID.
		/// </remarks>
		internal DBCurrentNotesDataSource(SqlConnection connection, int iJobID)
			: base(connection)
		{
			m_iJobID = iJobID;
		}

		protected override string GetInsertStoredProcName()
		{
			return "sp_NoteInsert";
		}

		protected override void SetInsertNoteInputParameters(Note note, SqlParameterCollection parameters)
		{
			// The base parameters come first, then @jbID, so the insert procedure receives all
			// five.
			base.SetInsertNoteInputParameters(note, parameters);

			SqlParameter param = new SqlParameter("@jbID", m_iJobID);
			parameters.Add(param);
		}

	   protected override string GetDeleteStoredProcName()
		{
			return "sp_NotesDelete";
		}

		protected override SqlDataReader CreateSelectNoteReader(ENoteType noteType)
		{
			// Values are passed as strings, and the note type is sent as the text of its integer
			// value.
			return DBDataSourceHelper.ExecuteCommandAndGetReader(m_Connection,
			"sp_NotesSelect",
			new string[] { "@jbID", "@notType" },
			new string[] { m_iJobID.ToString(), Convert.ToString((int)noteType) });
		}

		protected override SqlDataReader CreateSelectNoteReader(string strNoteText, ENoteType noteType)
		{
			return DBDataSourceHelper.ExecuteCommandAndGetReader(m_Connection, "sp_NoteSelect",
				new string[] { "@jbID", "@notText", "@notType" },
				new string[] { m_iJobID.ToString(), strNoteText, Convert.ToString((int)noteType) });
		}
	}
}
