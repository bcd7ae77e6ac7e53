using System.Collections;

namespace ATSIICore.Notes
{
	/// <summary>
	/// Base class for notes data sources.
	/// </summary>
	public abstract class NotesDataSource
	{
		/// <summary>
		/// Only subclasses construct this. DBNotesDataSource overrides every abstract member
		/// against SQL Server, and its GetJobNotes returns an empty list rather than null when
		/// there are no rows.
		/// </summary>
		protected NotesDataSource()
		{
		}

		/// <summary>
		/// Get sheet notes.
		/// </summary>
		/// <returns></returns>
		public abstract ArrayList GetSheetNotes();

		/// <summary>
		/// Get all of the job notes.
		/// </summary>
		/// <returns>Non-<c>null</c> list of notes.</returns>
		/// <remarks>May return an empty list.</remarks>
		public abstract ArrayList GetJobNotes();

		/// <summary>
		/// Store a note.
		/// </summary>
		/// <param name="note">Note. Non-null.</param>
		/// <returns></returns>
		/// <remarks>Overwrites the existing note or adds the new note.</remarks>
		public abstract int StoreNote(Note note);

		/// <summary>
		/// Get a unique job note by the note text.  Only returns a note of type
		/// ENoteType.JobNote;
		/// </summary>
		/// <param name="strNoteText">Note text.  Non-null.</param>
		/// <returns>The note.</returns>
		public abstract Note GetJobNoteByNoteText(string strNoteText);

		/// <summary>
		/// Get a unique sheet note by the note text.  Only returns a note of type
		/// ENoteType.SheetNote.
		/// </summary>
		/// <param name="strNoteText">Note text.  Non-null.</param>
		/// <returns>The note.</returns>
		public abstract Note GetSheetNoteByNoteText(string strNoteText);

		/// <summary>
		/// Remove a note.
		/// </summary>
		/// <param name="note">The note.  Non-null.</param>
		public abstract void RemoveNote(Note note);
	}
}
