using System;
using System.Collections;
namespace ATSIICore.Inks
{
	/// <summary>
	/// This class generates a list of ink well change instructions.
	/// </summary>
	public class InkWellChangeInstructionGenerator
	{
		/// <summary>
		/// Creates a new instance of the <see cref="InkWellChangeInstructionGenerator"/> class.
		/// </summary>
		public InkWellChangeInstructionGenerator()
		{
		}

		/// <summary>
		/// Generates an ArrayList of instructions to go from one set of ink wells to another. If all ink wells are properly
		/// updated, the two sets of ink wells will strictly have the same ink.
		/// </summary>
		/// <param name="originalInkWells">Ink Wells that we want to go from. Refuses null references.</param>
		/// <param name="finalInkWells">Ink Wells that we want to go to. Refuses null references.</param>
		/// <returns>An ArrayList containing TInkWellChangeInstruction instances.</returns>
		/// <exception cref="System.ArgumentNullException">Thrown if <paramref name="originalInkWells"/> or 
		/// <paramref name="finalInkWells"/> is a null reference.</exception>
		/// <exception cref="System.ArgumentException">Thrown if <paramref name="originalInkWells"/> and <paramref
		/// name="finalInkWells"/> are the same object.</exception>
		public virtual ArrayList Generate(InkWellsInterface originalInkWells, InkWellsInterface finalInkWells)
		{
			if (originalInkWells == null)
			{
				throw new ArgumentNullException("originalInkWells");
			}

			if (finalInkWells == null)
			{
				throw new ArgumentNullException("finalInkWells");
			}

			// Sameness is judged by GetHashCode rather than a reference comparison.
			if (originalInkWells.GetHashCode() == finalInkWells.GetHashCode())
			{
				throw new ArgumentException("originalInkWells and finalInkWells can not have the same reference.");
			}

			// Both sets are walked with the same indexes, so their start locations must match for
			// a well number to mean the same slot.
			if (originalInkWells.StartLocation != finalInkWells.StartLocation)
			{
				throw new ArgumentException("originalInkWells and finalInkWells can not have different start locations.");
			}

			/*Generate the list of instructions. We are going to loop through the original
			ink wells in search of the inks. If at any time found that a set of inks are not
			in the current well position, we are going to insert this index in our list of
			instructions.
			
			We are going to assume that the original ink wells are owning all the added 
			instructions in the list. Basically, the ColorKeys and 
			the instructions are related, not the InkWells since it would unecessarry create
			new references.

			We are going to double check for any statements in our list of instructions, just
			in case the close lists are not indentical.
			*/
			ArrayList arrInstruction = new ArrayList();

			// Have a list of all accepted instruction color keys.
			Hashtable colorKeysList = new Hashtable();

			int iLower = originalInkWells.StartLocation;

			Ink inkOriginalWell, inkFinalWell;
			// Visits MAXNUMBEROFINKWELL wells from the start location. With a start of 1 that is 1
			// to MAXNUMBEROFINKWELL. Empty wells produce no instruction.
			for (int iSourceWell = iLower; iSourceWell < InkWellsInterface.MAXNUMBEROFINKWELL + iLower; iSourceWell++)
			{
				bool bFlag = false;
				inkOriginalWell = originalInkWells.GetInk(iSourceWell);

				if (inkOriginalWell == null)
				{
					continue;
				}
 
				ColorKey originalKey = new ColorKey(inkOriginalWell.InkUniqueName, inkOriginalWell.GetColorGroupName());

				// Search, and update places in original ink wells.
				for (int iFinalWell = iLower; iFinalWell < InkWellsInterface.MAXNUMBEROFINKWELL + iLower; iFinalWell++)
				{
					inkFinalWell = finalInkWells.GetInk(iFinalWell);

					if (inkFinalWell == null)
					{
						continue;
					}

					ColorKey finalKey = new ColorKey(inkFinalWell.InkUniqueName, inkFinalWell.GetColorGroupName());

					// Search for a match in the ink wells.
					if (originalKey.Equals(finalKey))
					{
						// A key found anywhere in the final wells is never deleted.
						bFlag = true;

						if (iFinalWell != iSourceWell)
						{
							// Colors key are found but not at the same position. Add it to the list of indexes
							// the key need to change to.
							arrInstruction.Add( new TInkWellChangeInstruction( originalKey, EInkWellAction.UPDATE, iSourceWell, iFinalWell ) );
							// Only the first matching final well is used, so each source well
							// yields at most one instruction.
							break;
						}
						else
						{
							// Otherwise, add this key in our list of color keys seen. Don't need to do anything.
							colorKeysList.Add(originalKey, null);
							// Hashtable.Add throws ArgumentException if the key is already there.
							// That happens when one key stays in place in two wells.
							break;
						}
					}
				}

				// If not found in the final ink wells, delete it from the source index.
				if (!bFlag)
				{
					// A DELETE has no target well, so -1 stands for the destination.
					arrInstruction.Add( new TInkWellChangeInstruction( originalKey, EInkWellAction.DELETE, iSourceWell, -1 ) );
				}
			}

			// Search for any color keys in the final ink wells, that still don't appear in the orignal
			// ink wells.
			bool bFlag2 = false;

			// Can't use GetEnumerator because we are going to be changing the list while we are
			// iterating through it.
			ArrayList arrInstructionClone = (ArrayList)arrInstruction.Clone();

			// The loop reads the snapshot taken before this pass. INSERTs added here are not
			// searched, only the UPDATEs and DELETEs from the first pass.
			for (int iDestinationWell = iLower; iDestinationWell < InkWellsInterface.MAXNUMBEROFINKWELL + iLower; iDestinationWell++)
			{				
				bFlag2 = false;

				inkFinalWell = finalInkWells.GetInk(iDestinationWell);

				if (inkFinalWell == null)
				{
					continue;
				}

				// Check if this key already exist in our list of instructions.
				ColorKey finalKey = new ColorKey(inkFinalWell.InkUniqueName, inkFinalWell.GetColorGroupName());

				foreach (TInkWellChangeInstruction tmp in arrInstructionClone)
				{
					if (finalKey.Equals(tmp.OriginalColorKey))
					{
						// A key already moved or deleted by an earlier instruction gets no INSERT.
						bFlag2 = true;
						break;
					}
				}

				// If not found in existing instruction, and not found in current color keys, add it.
				if (!bFlag2 && !colorKeysList.ContainsKey(finalKey))
				{
					// A new key has no source well, so -1 stands for the source.
					arrInstruction.Add( new TInkWellChangeInstruction( finalKey, EInkWellAction.INSERT, -1, iDestinationWell ) );
				}
			}

			// UPDATEs and DELETEs come first in source-well order, then INSERTs in
			// destination-well order.
			return arrInstruction;
		}
	}
}
