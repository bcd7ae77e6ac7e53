using System;

namespace ATSIICore.Inks
{
	/// <summary>
	/// The InkWellsInterfaceUtility class provides with a few utility methods.
	/// </summary>
	public class InkWellsInterfaceUtility
	{
        public InkWellsInterfaceUtility(InkWellsInterface inkWells)
		{
            // Not checked for null here. The first call to GetInkWellUniqueNames with at least one
            // index dereferences it.
            m_inkWells = inkWells;
		}		

		#region methods

		/// <summary>
		/// Returns the ink unique names corresponding to the specified well index <paramref name="iInkWells"/>.
		/// </summary>
        /// <param name="iInkWells">An array containing to the 1 based ink well indexes.</param>
		/// <returns>An array with ink names, with the same size as <paramref name="iInkWells"/>. If no index is
		/// passed in <paramref name="iInkWells"/>, a single "Paper" entry is returned.
		/// </returns>
		/// <exception cref="System.ArgumentException">Thrown if an index in <paramref name="iInkWells"/> holds no ink.</exception>
		public string[] GetInkWellUniqueNames(int[] iInkWells)
		{            
            if (iInkWells == null || iInkWells.Length == 0)
			{
				// Null and empty input both give one entry, so the result is never empty.
				return new String[] {"Paper"};
			}

            InkWellsInterface inkWells = m_inkWells;
			string[] result = new string[iInkWells.Length];
			for (int i = 0; i < iInkWells.Length; i++) 
			{
				if (inkWells.GetInk(iInkWells[i]) == null)
				{
					// Indexes are checked one at a time. An empty well at any position throws, and
					// no partial result is returned.
					throw new ArgumentException("One (or more) of the InkWell index is invalid.");
				}
				result[i] = inkWells.GetInk(iInkWells[i]).InkUniqueName;
			}
			return result;
		}
		#endregion
        
        /// <summary>
        /// The source inkwells.
        /// </summary>
        private readonly InkWellsInterface m_inkWells;
    }
}
