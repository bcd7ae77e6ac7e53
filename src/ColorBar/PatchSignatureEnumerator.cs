using System;
using System.Collections;
using ATSIICore.Inks;

namespace ColorBar
{
	/// <summary>
	/// Enumerates, each once and in the order of <see cref="ComparerTPatchSignature"/>, the signatures of the patches
	/// of colour bars that have a target colour: paper, solid, tint, overprint, gray solid and gray tint patches
	/// whose ink wells are all filled.
	/// </summary>
	public class PatchSignatureEnumerator : IEnumerator
	{
		private readonly ArrayList m_alSignatures = new ArrayList();
		private int m_iPosition = -1;

		/// <summary>
		/// Constructor for PatchSignatureEnumerator
		/// </summary>
		/// <param name="cbDefs">the colour bars; null entries are skipped</param>
		/// <param name="inkWells">the ink wells the patches are printed with</param>
		public PatchSignatureEnumerator(ColorBarDefinition[] cbDefs, InkWellsInterface inkWells)
		{
			if (cbDefs == null)
			{
				throw new ArgumentNullException("cbDefs");
			}
			if (inkWells == null)
			{
				throw new ArgumentNullException("inkWells");
			}

			foreach (ColorBarDefinition cbDef in cbDefs)
			{
				if (cbDef == null)
				{
					continue;
				}
				foreach (Patch patch in cbDef.ColorBarSegment.Patches)
				{
					TPatchSignature tps = patch.GetTPatchSignature();
					// Contains relies on TPatchSignature.Equals, so a patch that recurs in one bar
					// or across bars gives one signature.
					if (HasTargetColor(tps.PatchType) && AreInkWellsFilled(patch.GetInkwellsForPatch(), inkWells) && !m_alSignatures.Contains(tps))
					{
						m_alSignatures.Add(tps);
					}
				}
			}
			// Sorted once after collecting, so every pass over the enumerator yields the same
			// order.
			m_alSignatures.Sort(new ComparerTPatchSignature());
		}

		private static bool HasTargetColor(EPatchType ePatchType)
		{
			switch (ePatchType)
			{
				case EPatchType.PAPER:
				case EPatchType.SOLID:
				case EPatchType.TINT:
				case EPatchType.OVERPRINT:
				case EPatchType.GRAYSOLID:
				case EPatchType.GRAYTINT:
					return true;
				default:
					return false;
			}
		}

		private static bool AreInkWellsFilled(int[] arrInkWells, InkWellsInterface inkWells)
		{
			if (arrInkWells == null)
			{
				// A patch without ink wells needs no ink, so it counts as filled.
				return true;
			}
			foreach (int iInkWell in arrInkWells)
			{
				// Ink wells of a patch count from 1 at the start location. With StartLocation 5,
				// ink well 1 is looked up at 5 and ink well 3 at 7.
				if (inkWells.GetInk(inkWells.StartLocation + iInkWell - 1) == null)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The current <see cref="TPatchSignature"/>
		/// </summary>
		public object Current
		{
			get
			{
				// There is no current signature before the first MoveNext or after the last one.
				if (m_iPosition < 0 || m_iPosition >= m_alSignatures.Count)
				{
					throw new InvalidOperationException("The enumerator is not on a patch signature.");
				}
				return m_alSignatures[m_iPosition];
			}
		}

		public bool MoveNext()
		{
			// Stops at Count, so further calls after the end keep returning false without moving
			// on.
			if (m_iPosition < m_alSignatures.Count)
			{
				m_iPosition++;
			}
			return m_iPosition < m_alSignatures.Count;
		}

		public void Reset()
		{
			m_iPosition = -1;
		}
	}
}
