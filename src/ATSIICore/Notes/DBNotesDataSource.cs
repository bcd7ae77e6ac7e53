using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;

namespace ATSIICore.Notes
{
	/// <summary>
	/// Manages in a database the notes for atsii.
	/// </summary>
	/// <remarks>
	/// This class abstracts access to notes.
	/// Note that one should not share instances of this class among threads.
	/// </remarks>
	public abstract class DBNotesDataSource : NotesDataSource
	{
		/// <summary>
		/// SQL Server table column names
		/// </summary>
		protected const string DBFIELD_ID = "notID";
		/// <summary>
		/// The select procedures must return columns with these names. GetCurrentNote looks each
		/// one up by name, so renaming one here or in a procedure breaks every read.
		/// </summary>
		protected const string DBFIELD_TEXT = "notText";
		protected const string DBFIELD_TYPE = "notType";
		protected const string DBFIELD_WEIGHT = "notWeight";

		/// <summary>
		/// The database connection.  Non-null.
		/// The connection must already be opened.
		/// </summary>
		protected SqlConnection m_Connection;

		/// <summary>
		/// Get the stored procedure name to insert a record to the database.
		/// </summary>
		/// <returns>The name of the database stored procedure.</returns>
		protected abstract string GetInsertStoredProcName();

		/// <summary>
		/// Get the stored procedure name to delete a record in the database.
		/// </summary>
		/// <returns>The name of the database stored procedure.</returns>
		protected abstract string GetDeleteStoredProcName();

		/// <summary>
		/// Each override runs its own select procedure. The caller owns the returned reader and
		/// must close it.
		/// </summary>
		protected abstract SqlDataReader CreateSelectNoteReader(ENoteType noteType);
		protected abstract SqlDataReader CreateSelectNoteReader(string strNoteText, ENoteType noteType);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="connection">Connection. <c>null</c> not allowed.  It must be opened already.</param>
		/// <exception cref="System.ArgumentNullException">If connection is <c>null</c>.</exception>
		/// <exception cref="System.ArgumentException">If the connection is not open.</exception>
		protected DBNotesDataSource(SqlConnection connection)
		{
			// Null is checked before State, so a missing connection gives ArgumentNullException
			// rather than NullReferenceException.
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			m_Connection = connection;

			if (m_Connection.State != ConnectionState.Open)
			{
				throw new ArgumentException("A connection must be opened first before using the database.");
			}
		}

		protected virtual void SetInsertNoteInputParameters(Note note, SqlParameterCollection parameters)
		{
			// GetId throws IDNotAvailableException for a note without an ID. Only that exception
			// is caught, and such a note is sent with @notID as DBNull.
			try
			{
				SqlParameter paramNotID = new SqlParameter("@notID", note.GetId());
				parameters.Add(paramNotID);
			}
			catch (IDNotAvailableException)
			{
				// We add notes without an ID from the database that may have been deleted
				// at an earlier time.  XD7 design says that we always insert a note
				// with ID -1.  This tells the database that this is a new note.
				//
				// In all other cases, the ID is set and exists.  Because ID's cannot change
				// in the database, where ID = primary key.  ID is a generated number in the database
				// based on the number of rows of primary keys.  So a note from the database
				// will never have a different ID.
				//
				// There are many objects such as desccolor that are created from the database
				// notes that do not have ID's.   No need to change because we go through
				// great lengths to make all notes part of a note set.  Therefore, if any
				// note changes, the code removeds that note, and replaces the noteset with
				// another note set.
				SqlParameter paramNotID = new SqlParameter("@notID", System.DBNull.Value);
				parameters.Add(paramNotID);

				// Don't do anything else because the caller is not interested in the ID
			}

			SqlParameter paramNotText = new SqlParameter("@notText", note.Text);
			parameters.Add(paramNotText);

			SqlParameter paramNotType = new SqlParameter("@notType", (int)note.GetNoteType());
			parameters.Add(paramNotType);

			SqlParameter paramNotWeight = new SqlParameter("@notWeight", note.Weight);
			parameters.Add(paramNotWeight);
		}

		#region Accsessing methods

		public override ArrayList GetSheetNotes()
		{
			return GetNotesByType(ENoteType.SheetNote);
		}

		public override ArrayList GetJobNotes()
		{
			return GetNotesByType(ENoteType.JobNote);
		}

		/// <summary>
		/// Returns an empty list, never null, when no row matches.
		/// </summary>
		protected virtual ArrayList GetNotesByType(ENoteType noteType)
		{
			SqlDataReader reader = null;
			ArrayList notesArray = new ArrayList();

			try
			{
				reader = CreateSelectNoteReader(noteType);

				while (reader.Read())
				{
					notesArray.Add(GetCurrentNote(reader));
				}
			}
			finally
			{
				// close so the transaction does not become blocked and so 
				// SqlConnection can continue to be used.
				// Using try/finally to make sure that the reader always 
				// gets closed even if an exception occurs.
				if (reader != null)
				{
					reader.Close();
				}
			}

			return notesArray;
		}

		/// <summary>
		/// Get the current <c>Note</c> at the row at <c>reader</c>.
		/// </summary>
		/// <param name="reader">Current SQL Server data row.</param>
		/// <returns>The current note.</returns>
		protected virtual Note GetCurrentNote(SqlDataReader reader)
		{
			// Unboxing with (int) needs int columns. A NULL ID, weight or type throws
			// InvalidCastException, and a NULL text makes GetString throw.
			return new Note((int)reader.GetValue(reader.GetOrdinal(DBFIELD_ID)),
				reader.GetString(reader.GetOrdinal(DBFIELD_TEXT)),
				(int)reader.GetValue(reader.GetOrdinal(DBFIELD_WEIGHT)),
				(ENoteType)((int)reader.GetValue(reader.GetOrdinal(DBFIELD_TYPE))));
		}

		public override Note GetJobNoteByNoteText(string strNoteText)
		{
			return GetNoteByNoteTextAndType(strNoteText, ENoteType.JobNote);
		}

		public override Note GetSheetNoteByNoteText(string strNoteText)
		{
			return GetNoteByNoteTextAndType(strNoteText, ENoteType.SheetNote);
		}

		/// <summary>
		/// GetId throws IDNotAvailableException for a note with no ID. It is not caught here, so no
		/// delete is issued for such a note.
		/// </summary>
		public override void RemoveNote(Note note)
		{
			DBDataSourceHelper.ExecuteCommand(m_Connection, GetDeleteStoredProcName(),
				new string[] { "@notID" },
				new string[] { note.GetId().ToString() });
		}

		protected virtual Note GetNoteByNoteTextAndType(string strNoteText, ENoteType noteType)
		{
			SqlDataReader reader = null;
			Note note = null;
			try
			{
				reader = CreateSelectNoteReader(strNoteText, noteType);

				// there must be the current note.  If there isn't, we're trying to access
				// an invalid note.  Also, there must only be one note in the current table, no
				// more, no less.
				if (!reader.Read())
				{
					throw new ApplicationException("Could not read database row for notText [" + strNoteText + "] and notType [" + noteType + "]");
				}

				note = GetCurrentNote(reader);

				// This second Read is made only to prove the match is unique; the note has already
				// been built from the first row.
				if (reader.Read())
				{
					throw new ApplicationException("Database could be currupt, two Note entries for notText [" + strNoteText + "] and notType [" + noteType + "]");
				}
			}
			finally
			{
				// close so the transaction does not become blocked and so 
				// SqlConnection can continue to be used.
				// Using try/finally to make sure that the reader always 
				// gets closed even if an exception occurs.
				if (reader != null)
				{
					reader.Close();
				}
			}

			return note;
		}

		/// <summary>
		/// Write the <c>Note</c>.
		/// </summary>
		/// <param name="note">Note.</param>
		/// <returns>The return code of the insert stored procedure.</returns>
		public override int StoreNote(Note note)
		{
			int iReturnCode = -1;

			SqlTransaction sqlTrans = null;
			try
			{
				// If BeginTransaction throws, sqlTrans stays null and no rollback is attempted.
				sqlTrans = m_Connection.BeginTransaction();

				iReturnCode = StoreNote(note, sqlTrans);

				sqlTrans.Commit();
			}
			catch (Exception)
			{
				if (sqlTrans != null)
				{
					sqlTrans.Rollback();
				}
				// throw; keeps the original stack trace after the rollback.
				throw;
			}

			return iReturnCode;
		}

		protected virtual int StoreNote(Note note, SqlTransaction sqlTrans)
		{
			// The command must be enlisted in sqlTrans, because a SqlConnection with a pending
			// local transaction rejects commands that are not.
			SqlCommand command = DBDataSourceHelper.CreateAndGetCommandInATransaction(
				m_Connection, GetInsertStoredProcName(), sqlTrans);

			SetInsertNoteInputParameters(note, command.Parameters);

			// This is added after the input parameters. The cast below expects it to be named
			// @RetVal and to hold an int.
			DBDataSourceHelper.AddRetValParamToCommand(command);

			command.ExecuteNonQuery();
			// Check return code for success or failure
			return (int)command.Parameters["@RetVal"].Value;
		}

		#endregion
	}
}
