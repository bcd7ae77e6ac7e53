using System;

namespace ColorBar
{
	/// <summary>
	/// One patch of a colour bar definition: its type, the ink wells (1-based) and tint percentages it is printed
	/// with, its size in millimetres, its number in the bar and the zone it falls in (-1 until zones are assigned).
	/// Patches without ink (paper, not used, break, magic) hold no ink wells and no tints.
	/// </summary>
	[Serializable]
	public class Patch : ICloneable
	{
		// tint of an ink printed at full strength
		private const int FULL_TINT_PERCENT = 100;

		private EPatchType m_eType;
		/// <summary>
		/// Null for patches without ink; otherwise m_arrTints has the same length, which
		/// GetHashCode relies on.
		/// </summary>
		private int[] m_arrInkWells;
		private int[] m_arrTints;
		private double m_dWidthMM;
		private double m_dHeightMM;
		private bool m_bEnabled;
		private int m_iPatchNumber;
		private int m_iZoneNumber = -1;

		/// <summary>
		/// Constructor for Patch
		/// </summary>
		/// <param name="arInkWells">ink wells (1-based) the patch is printed with; null or empty for patches without ink</param>
		/// <param name="arTints">tint percentage of each ink well; missing tints are full tints; extra entries are ignored</param>
		/// <param name="dWidth">width in millimetres</param>
		/// <param name="dHeight">height in millimetres</param>
		/// <param name="eType">type of the patch</param>
		/// <param name="bEnabled">is the patch used</param>
		/// <param name="iPatchNumber">number of the patch in its colour bar</param>
		public Patch(int[] arInkWells, int[] arTints, double dWidth, double dHeight, EPatchType eType, bool bEnabled, int iPatchNumber)
		{
			m_eType = eType;
			m_dWidthMM = dWidth;
			m_dHeightMM = dHeight;
			m_bEnabled = bEnabled;
			m_iPatchNumber = iPatchNumber;

			// Ink wells given to a type without ink are dropped along with the tints, so both
			// arrays stay null. An empty array is never stored.
			if (arInkWells == null || arInkWells.Length == 0 || !UsesInk(eType))
			{
				return;
			}

			// Copied so that later changes to the caller's array do not reach the patch.
			m_arrInkWells = (int[])arInkWells.Clone();
			m_arrTints = new int[m_arrInkWells.Length];
			// These types are always stored at full tint, whatever tints are passed.
			bool bFullTints = eType == EPatchType.SOLID || eType == EPatchType.OVERPRINT || eType == EPatchType.GRAYSOLID;
			for (int i = 0; i < m_arrTints.Length; i++)
			{
				// A missing or negative tint means full tint: wells 2,5 with tints 40 give 40,100,
				// and tints -1,30 give 100,30.
				bool bTintGiven = arTints != null && i < arTints.Length && arTints[i] >= 0;
				m_arrTints[i] = (bFullTints || !bTintGiven) ? FULL_TINT_PERCENT : arTints[i];
			}
		}

		#region Creation

		/// <summary>
		/// Creates a patch from the stored form of a patch: ink wells and tints given one by one, -1 for none
		/// </summary>
		public static Patch CreatePatch(EPatchType eType, int iInkWell1, int iInkWell2, int iInkWell3, int iTint1, int iTint2, int iTint3,
			double dWidth, double dHeight, bool bEnabled, int iPatchNumber)
		{
			int[] arrAllInkWells = { iInkWell1, iInkWell2, iInkWell3 };
			int[] arrAllTints = { iTint1, iTint2, iTint3 };
			int iCount = 0;
			// Counting stops at the first ink well of 0 or less, so wells after a gap are dropped
			// with their tints: wells 3,-1,4 keep only 3.
			while (iCount < arrAllInkWells.Length && arrAllInkWells[iCount] > 0)
			{
				iCount++;
			}

			int[] arrInkWells = new int[iCount];
			int[] arrTints = new int[iCount];
			Array.Copy(arrAllInkWells, arrInkWells, iCount);
			Array.Copy(arrAllTints, arrTints, iCount);
			return new Patch(arrInkWells, arrTints, dWidth, dHeight, eType, bEnabled, iPatchNumber);
		}

		/// <summary>
		/// Creates a patch from lists of ink wells and tints
		/// </summary>
		public static Patch Create(int[] arInkWells, int[] arTints, double dWidth, double dHeight, EPatchType eType, bool bEnabled, int iPatchNumber)
		{
			return new Patch(arInkWells, arTints, dWidth, dHeight, eType, bEnabled, iPatchNumber);
		}

		public static Patch CreateSolid(int iInkWell, double dWidth, double dHeight, bool bEnabled, int iPatchNumber)
		{
			return new Patch(new int[] { iInkWell }, null, dWidth, dHeight, EPatchType.SOLID, bEnabled, iPatchNumber);
		}

		/// <summary>
		/// A negative iTintPercent is stored as full tint.
		/// </summary>
		public static Patch CreateTint(int iInkWell, int iTintPercent, double dWidth, double dHeight, bool bEnabled, int iPatchNumber)
		{
			return new Patch(new int[] { iInkWell }, new int[] { iTintPercent }, dWidth, dHeight, EPatchType.TINT, bEnabled, iPatchNumber);
		}

		public static Patch CreateOverPrint(int iInkWell1, int iInkWell2, double dWidth, double dHeight, bool bEnabled, int iPatchNumber)
		{
			return new Patch(new int[] { iInkWell1, iInkWell2 }, null, dWidth, dHeight, EPatchType.OVERPRINT, bEnabled, iPatchNumber);
		}

		public static Patch CreateOverPrintTint(int iInkWell1, int iInkWell2, int iTintPercent1, int iTintPercent2,
			double dWidth, double dHeight, bool bEnabled, int iPatchNumber)
		{
			return new Patch(new int[] { iInkWell1, iInkWell2 }, new int[] { iTintPercent1, iTintPercent2 }, dWidth, dHeight,
				EPatchType.OVERPRINTTINT, bEnabled, iPatchNumber);
		}

		public static Patch CreateGraySolid(int iInkWell1, int iInkWell2, int iInkWell3, double dWidth, double dHeight, bool bEnabled, int iPatchNumber)
		{
			return new Patch(new int[] { iInkWell1, iInkWell2, iInkWell3 }, null, dWidth, dHeight, EPatchType.GRAYSOLID, bEnabled, iPatchNumber);
		}

		public static Patch CreateGrayTint(int iInkWell1, int iInkWell2, int iInkWell3, int iTintPercent1, int iTintPercent2, int iTintPercent3,
			double dWidth, double dHeight, bool bEnabled, int iPatchNumber)
		{
			return new Patch(new int[] { iInkWell1, iInkWell2, iInkWell3 }, new int[] { iTintPercent1, iTintPercent2, iTintPercent3 },
				dWidth, dHeight, EPatchType.GRAYTINT, bEnabled, iPatchNumber);
		}

		public static Patch CreatePaper(double dWidth, double dHeight, bool bEnabled, int iPatchNumber)
		{
			return new Patch(null, null, dWidth, dHeight, EPatchType.PAPER, bEnabled, iPatchNumber);
		}

		public static Patch CreateBreak(double dWidth, double dHeight, bool bEnabled, int iPatchNumber)
		{
			return new Patch(null, null, dWidth, dHeight, EPatchType.BREAK, bEnabled, iPatchNumber);
		}

		/// <summary>
		/// Creates a patch that is in the bar but carries nothing to measure
		/// </summary>
		public static Patch CreateNotUsed(double dWidth, double dHeight, int iPatchNumber)
		{
			return new Patch(null, null, dWidth, dHeight, EPatchType.NOT_USED, true, iPatchNumber);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Type of the patch
		/// </summary>
		public virtual EPatchType Type
		{
			get { return m_eType; }
		}

		/// <summary>
		/// Width of the patch in millimetres
		/// </summary>
		public virtual double WidthMM
		{
			get { return m_dWidthMM; }
			set { m_dWidthMM = value; }
		}

		/// <summary>
		/// Height (length) of the patch in millimetres
		/// </summary>
		public virtual double HeightMM
		{
			get { return m_dHeightMM; }
			set { m_dHeightMM = value; }
		}

		/// <summary>
		/// Is the patch used
		/// </summary>
		public virtual bool Enabled
		{
			get { return m_bEnabled; }
			set { m_bEnabled = value; }
		}

		/// <summary>
		/// Number of the patch in its colour bar
		/// </summary>
		public virtual int PatchNumber
		{
			get { return m_iPatchNumber; }
			set { m_iPatchNumber = value; }
		}

		/// <summary>
		/// Zone (ink key) the patch falls in; -1 while the normal zone numbering applies
		/// </summary>
		public virtual int ZoneNumber
		{
			get { return m_iZoneNumber; }
			set { m_iZoneNumber = value; }
		}

		/// <summary>
		/// Number of ink wells the patch is printed with (0 for patches without ink)
		/// </summary>
		public virtual int NumberOfInkWells
		{
			get { return m_arrInkWells == null ? 0 : m_arrInkWells.Length; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the ink wells of the patch in their order in the patch
		/// </summary>
		/// <returns>a copy of the ink wells; null for patches without ink</returns>
		public virtual int[] GetInkwellsForPatch()
		{
			// Returns a copy, so callers cannot change the patch through it.
			return m_arrInkWells == null ? null : (int[])m_arrInkWells.Clone();
		}

		/// <summary>
		/// Gets the tint percentage of each ink well of the patch
		/// </summary>
		/// <returns>a copy of the tints; null for patches without ink</returns>
		public virtual int[] GetTintsForPatch()
		{
			return m_arrTints == null ? null : (int[])m_arrTints.Clone();
		}

		/// <summary>
		/// Replaces one ink well of the patch
		/// </summary>
		/// <param name="iInkWellIndex">index of the ink well in the patch (0-based)</param>
		/// <param name="iNewInkWell">the new ink well</param>
		public virtual void ReplaceInkWell(int iInkWellIndex, int iNewInkWell)
		{
			// Patches without ink have no wells, so any index throws here.
			if (m_arrInkWells == null || iInkWellIndex < 0 || iInkWellIndex >= m_arrInkWells.Length)
			{
				throw new ArgumentOutOfRangeException("iInkWellIndex", iInkWellIndex, string.Format("The {0} patch [{1}] has no ink well at this index.", m_eType, m_iPatchNumber));
			}
			// The tint at this index stays as it was.
			m_arrInkWells[iInkWellIndex] = iNewInkWell;
		}

		/// <summary>
		/// Gets the signature of the patch: its type, ink wells and tints, -1 where there are none
		/// </summary>
		public virtual TPatchSignature GetTPatchSignature()
		{
			// Only the first three wells and tints enter the signature; missing ones are -1.
			return new TPatchSignature(m_eType, GetInkWellAt(0), GetInkWellAt(1), GetInkWellAt(2), GetTintAt(0), GetTintAt(1), GetTintAt(2));
		}

		private int GetInkWellAt(int iIndex)
		{
			return (m_arrInkWells != null && iIndex < m_arrInkWells.Length) ? m_arrInkWells[iIndex] : -1;
		}

		private int GetTintAt(int iIndex)
		{
			return (m_arrTints != null && iIndex < m_arrTints.Length) ? m_arrTints[iIndex] : -1;
		}

		private static bool UsesInk(EPatchType eType)
		{
			// These four types never hold ink wells or tints.
			return eType != EPatchType.PAPER && eType != EPatchType.NOT_USED && eType != EPatchType.BREAK && eType != EPatchType.MAGIC;
		}

		/// <summary>
		/// Copies the patch with its own ink wells and tints
		/// </summary>
		public virtual object Clone()
		{
			// MemberwiseClone shares the arrays; copying them keeps ReplaceInkWell on the clone
			// from changing the original.
			Patch patch = (Patch)MemberwiseClone();
			patch.m_arrInkWells = GetInkwellsForPatch();
			patch.m_arrTints = GetTintsForPatch();
			return patch;
		}

		/// <summary>
		/// Two patches are the same when they have the same type, ink wells, tints, size, state and number
		/// </summary>
		public override bool Equals(object obj)
		{
			Patch other = obj as Patch;
			if (other == null)
			{
				return false;
			}
			// Widths and heights are compared exactly, and ZoneNumber takes no part.
			return m_eType == other.m_eType
				&& m_dWidthMM == other.m_dWidthMM
				&& m_dHeightMM == other.m_dHeightMM
				&& m_bEnabled == other.m_bEnabled
				&& m_iPatchNumber == other.m_iPatchNumber
				&& AreSame(m_arrInkWells, other.m_arrInkWells)
				&& AreSame(m_arrTints, other.m_arrTints);
		}

		private static bool AreSame(int[] arrFirst, int[] arrSecond)
		{
			// Null and empty count as the same.
			int iFirstCount = arrFirst == null ? 0 : arrFirst.Length;
			int iSecondCount = arrSecond == null ? 0 : arrSecond.Length;
			if (iFirstCount != iSecondCount)
			{
				return false;
			}
			for (int i = 0; i < iFirstCount; i++)
			{
				if (arrFirst[i] != arrSecond[i])
				{
					return false;
				}
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Uses only fields that Equals compares, so equal patches hash alike. Indexing
			// m_arrTints by the ink well count needs both arrays to have one length.
			int iHash = (int)m_eType ^ m_iPatchNumber ^ m_dWidthMM.GetHashCode();
			for (int i = 0; i < NumberOfInkWells; i++)
			{
				iHash = iHash * 31 + m_arrInkWells[i] * 1000 + m_arrTints[i];
			}
			return iHash;
		}

		#endregion
	}
}
