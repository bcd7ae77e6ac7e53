using System;
namespace ATSIICore.Notes
{
	/// <summary>
	/// Thrown when attempting to get an ID from a note, but the note
	/// change has not been committed to disk yet.
	/// </summary>
	/// <remarks>This exception will normally be caught and appropriately handled.</remarks>
	public class IDNotAvailableException : System.ApplicationException
	{
		/// <summary>
		/// It carries no message or state. Callers such as SetInsertNoteInputParameters rely on the
		/// type alone.
		/// </summary>
		public IDNotAvailableException()
		{
		}
	}
}
