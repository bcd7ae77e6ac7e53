using System;

namespace ATSIICore.Notes
{
	/// <summary>
	/// Weighed estimate, an auxilliary tag to indicate various estimates on xd7 calculations.
	/// </summary>
	/// <remarks>
	/// Notes are a key component of the class design of xd7, more noticeable in this version
	/// due to job and template notes.
	/// A ListItem could have task or image notes:  "These measurements are made up",
	/// "these measurements might be off due to phospherent". 
	/// A note may be specified for an issue that continously reoccurs in xd7 such as task sheet
	/// information that does not fit in a .ti3, so one can just reference a note and
	/// specify the exact weight.
	/// Hence notes are simply used by many components but are primarily serve as tasks notes
	/// and image notes.   However, notes can be used by many other components.
	/// For the customer, this class provides flexible text annotations for many
	/// layers of xd7 and xd7 itself.  There is a set of default notes, but the user
	/// can supply any customer notes.
	/// </remarks>
	public class Note : IComparable
	{
		/// <summary>
		/// The citation.
		/// Non-null and contains an arbitrary length of characters.
		/// </summary>
		private string m_strNote;

		/// <summary>
		/// Relativity of the note; how popular it is determined by how many tasks
		/// the note is used in.  From 0-100.
		/// </summary>
		private int m_iWeight;

		/// <summary>
		/// The type of note
		/// </summary>
		private ENoteType m_noteType;

		/// <summary>
		/// The note ID.
		/// </summary>
		private int m_iId;

		/// <summary>
		/// Required due to the nature of our database.   If note ID is not yet set,
		/// throw an exception when get's the ID.   In XD7, the user is 
		/// exposed to this when possibly multiple notes change during UI
		/// interaction.   In complicated UI classes, too many work is 
		/// required simply to properly update IDs.
		/// </summary>
		private Boolean m_bIdUnset;

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="strNote">Citation, the text description. Non-null, contains an arbitrary length of characters.</param>
		/// <param name="iWeight">Weight 0-100. Relative popularity in tasks.</param>
		/// <param name="noteType">The note's type.</param>
		public Note(string strNote, int iWeight, ENoteType noteType)
			: this(-1, strNote, iWeight, noteType)
		{
			// Set after the chained constructor stored -1 as the ID. GetId throws for notes built
			// this way.
			m_bIdUnset = true;
		}

		/// <summary>
		/// The constructor.
		/// </summary>
		public Note( int iId, 
			string strNote, 
			int iWeight,
			ENoteType noteType)
		{
			m_iId = iId;
			m_noteType = noteType;
			Text = strNote;
			Weight = iWeight;
		}

		/// <summary>
		/// Obtain the ID of the note.
		/// </summary>
		/// <returns>Database ID of this note.</returns>
		/// <exception cref="IDNotAvailableException">When ID is not set for this note.</exception>
		public int GetId()
		{
			if (m_bIdUnset)
			{
				throw new IDNotAvailableException();
			}

			return m_iId;
		}

		/// <summary>
		/// The note citation.
		/// </summary>
		public string Text
		{
			get
			{
				return m_strNote;
			}
			set
			{
				// Null text is rejected, so ToString, Equals and GetHashCode can use it without a
				// check.
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				m_strNote = value;
			}
		}

		/// <summary>
		/// The note weight, a value between 0 and 100.
		/// </summary>
		public int Weight
		{
			get
			{
				return m_iWeight;
			}
			set
			{
				m_iWeight = value;
			}
		}

		/// <summary>
		/// The note's type.
		/// </summary>
		/// <returns>The note's type.</returns>
		public ENoteType GetNoteType()
		{
			return m_noteType;
		}

		public override string ToString()
		{
			return Text;
		}

		#region IComparable Members
		public int CompareTo(object obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			// An exact type match is required, so subclasses of Note are rejected too.
			if (obj.GetType() != typeof(Note))
			{
				throw new ArgumentException("Object is not an instance of Note.");
			}

			Note n = obj as Note;

			// Orders by weight only. Notes with equal weight compare as 0 even when Equals returns
			// false.
			if (Weight < n.Weight)
			{
				return -1;
			}
			else if (Weight == n.Weight)
			{
				return 0;
			}
			else
			{
				return 1;
			}
		}
		#endregion

		/// <summary>
		/// Compares the ID (when set), weight, type and text of two notes.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			if (obj == null || obj.GetType() != typeof(Note))
			{
				return false;
			}

			Note note = obj as Note;

			// Without an ID, the flag, weight, type and text are compared; with an ID, the ID must
			// match as well. A note with an ID never equals one without.
			if (m_bIdUnset)
			{
				return (m_bIdUnset == note.m_bIdUnset
					&& m_iWeight == note.m_iWeight
					&& m_noteType == note.m_noteType
					&& m_strNote == note.m_strNote);
			}
			else
			{
				return (m_bIdUnset == note.m_bIdUnset 
					&& m_iId == note.m_iId 
					&& m_iWeight == note.m_iWeight 
					&& m_noteType == note.m_noteType 
					&& m_strNote == note.m_strNote);
			}
		}

		/// <summary>
		/// Overridden because Equals is overridden.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Unchecked lets the multiplications wrap instead of throwing in checked builds.
			unchecked
			{
				// Notes without an ID all start from -1, which keeps the hash consistent with
				// Equals. Example: ID 1 and weight 2 give 1 * 31 + 2 = 33 before type and text are
				// mixed in.
				int hash = m_iId;
				hash = hash * 31 + m_iWeight;
				hash = hash * 31 + m_noteType.GetHashCode();
				hash = hash * 31 + m_strNote.GetHashCode();
				return hash;
			}
		}
	}
}
