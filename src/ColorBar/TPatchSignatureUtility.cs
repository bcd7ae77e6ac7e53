using System;
using System.Collections.Generic;

namespace ColorBar
{
	/// <summary>
	/// Services on the patch signatures of a colour bar.
	/// </summary>
	public class TPatchSignatureUtility
	{
		/// <summary>
		/// Gets every ink well that the patches of the colour bar are printed with
		/// </summary>
		/// <param name="cbDef">the colour bar</param>
		/// <returns>the ink wells, each once, in ascending order; empty when no patch has ink</returns>
		public virtual int[] GetAllInkWells(ColorBarDefinition cbDef)
		{
			if (cbDef == null)
			{
				throw new ArgumentNullException("cbDef");
			}

			// SortedSet drops ink wells shared by several patches and keeps the rest ascending.
			SortedSet<int> setInkWells = new SortedSet<int>();
			foreach (Patch patch in cbDef.ColorBarSegment.Patches)
			{
				TPatchSignature tps = patch.GetTPatchSignature();
				AddInkWell(setInkWells, tps.IInkWell1);
				AddInkWell(setInkWells, tps.IInkWell2);
				AddInkWell(setInkWells, tps.IInkWell3);
			}

			int[] arrInkWells = new int[setInkWells.Count];
			setInkWells.CopyTo(arrInkWells);
			return arrInkWells;
		}

		private static void AddInkWell(SortedSet<int> setInkWells, int iInkWell)
		{
			// Values of 0 or below, such as the -1 of an unused slot, are left out.
			if (iInkWell > 0)
			{
				setInkWells.Add(iInkWell);
			}
		}
	}
}
