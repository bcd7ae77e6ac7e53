using System.Diagnostics.CodeAnalysis;


namespace ATSIICore.Inks
{


	/// <summary>
	/// TInkWellChangeInstruction contains the info needed to make changes
	/// in the inkwell list from the original inkwell list to a 
	/// final inkwell list.  This structure is used in conjuction with
	/// the RearrangeInkWellsInInkWellListForBatch() method to move
	/// the color keys and ink settings from current ink wells to other
	/// ink wells that they originally came from.
	/// Example: 
	///    Original set meter inkwell #1 contains Yellow w/ ink settings
	///    Original set meter inkwell #2 contains Magenta w/ ink settings
	///    Final ink well #1 contains Magenta w/ ink settings
	///    Final ink well #2 contains Yellow w/ ink settings
	/// The result should be that the magenta and yellow ink definitions
	/// will be moved between set meter inkwell #1 and #2 so that the inks
	/// and ink settings are all get moved to the correct inkwell to match
	/// up with the target colors.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Equals in this class is never used.")]
	public struct TInkWellChangeInstruction
	{
		/// <summary>
		/// The color key for the target color (which references an ink or
		/// multiple inks) that exists in the original inkwell.
		/// </summary>
		public ColorKey OriginalColorKey;

		/// <summary>
		/// The action to do based on what the originial inkwell is and what
		/// the final ink well should be.  In the case of jobs, this is usually
		/// done on the original and final inkwells.
		/// </summary>
		public EInkWellAction InkWellAction;


		/// <summary>
		/// The original inkwell number that contains the color key passed in.
		/// </summary>
		public int OriginalInkWellNumber;

		/// <summary>
		/// The final inkwell number that should have the color key ink settings.
		/// </summary>
		public int FinalInkWellNumber;


		/// <summary>
		/// Sets all four fields. A default-constructed instance has both well numbers at 0 and a
		/// default OriginalColorKey. For the Yellow example above, the values are
		/// OriginalInkWellNumber 1 and FinalInkWellNumber 2.
		/// </summary>
		public TInkWellChangeInstruction(ColorKey originalColorKey, EInkWellAction eInkWellAction, 
			int iOriginalInkWellNumber, int iFinalInkWellNumber)
		{
			OriginalColorKey = originalColorKey;
			InkWellAction = eInkWellAction;
			OriginalInkWellNumber = iOriginalInkWellNumber;
			FinalInkWellNumber = iFinalInkWellNumber;
		}


		/// <summary>
		/// Output is pipe-separated in field order: key | action | original well | final well, e.g.
		/// "&lt;key&gt; | &lt;action&gt; | 1 | 2".
		/// </summary>
		public override string ToString()
		{
			return (OriginalColorKey.ToString() + " | " + InkWellAction.ToString()+ " | " +
				OriginalInkWellNumber.ToString() + " | " + FinalInkWellNumber.ToString());
		}

	}

}
