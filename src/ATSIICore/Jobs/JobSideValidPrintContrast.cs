using System;
using System.Collections;
using System.Collections.Generic;
using ColorBar;
using AlraLio.Utility.Collections;

namespace ATSIICore.Jobs
{
	public class JobSideValidPrintContrast : IValidPrintContrast
	{
		// Data
		private ColorBarDefinition[] m_cbds;
		/// <summary>
		/// Always 75 or 80 once UpdateValues has run. It is recomputed on every change to m_cbds.
		/// </summary>
		private int m_iValidPrintContrast;

		public JobSideValidPrintContrast(ColorBarDefinition[] cbds)
		{
			SetColorBarDefinitions(cbds);
		}

		/// <summary>
		/// For subclasses only. It leaves m_cbds null and the contrast at 0 until
		/// SetColorBarDefinitions is called.
		/// </summary>
		protected JobSideValidPrintContrast()
		{
		}

		#region IValidPrintContrast Members

		public virtual void SetColorBarDefinition(uint uiIndex, ColorBarDefinition cbd)
		{
			// An index at or past the array length throws before anything is recomputed.
			m_cbds[uiIndex] = cbd;
			UpdateValues();
		}

		public virtual void SetColorBarDefinitions(ColorBarDefinition[] cbds)
		{
			if (cbds == null)
				throw new ArgumentNullException("cbds");

			m_cbds = cbds;
			UpdateValues();
		}

		/// <summary>Searches thru tpatches starting at index 0 for a 75 or 80 percent
		/// patch.  If a 75 percent is found, the search stops and the valid print
		/// contrast will be set to 75.  If there is no 75 percent patches, but
		/// there are 80 percent patches, then the valid print contrast is set to 80.</summary>
		private void UpdateValues()
		{
			// The set union drops duplicate signatures across bars, and null bars are skipped.
			Set setTPatchSignatures = new Set();

			for (int i = 0; i < m_cbds.Length; i++)
				if (m_cbds[i] != null)
					setTPatchSignatures |= m_cbds[i].GetTPatchSignaturesSet();

			IEnumerator isPatch = setTPatchSignatures.GetEnumerator();
			m_iValidPrintContrast = 75;  // Set valid print contrast low to start
			// Set order does not matter. Any 75 tint gives 75, otherwise any 80 tint gives 80,
			// otherwise the result stays 75, as it does for an empty array.
			while (isPatch.MoveNext())
			{
				TPatchSignature tpatchSignature = (TPatchSignature)isPatch.Current;
				if (tpatchSignature.PatchType == EPatchType.TINT)
				{
					if (tpatchSignature.ITintPercent1 == 75)
					{
						m_iValidPrintContrast = 75;
						break;
					}
					else if (tpatchSignature.ITintPercent1 == 80)
					{
						m_iValidPrintContrast = 80;
					}
				}
			}
		}

		public virtual int GetValidPrintContrast()
		{
			return m_iValidPrintContrast;
		}

		public bool IsValidPrintContrast(int iTint)
		{
			// This matches only the one tint chosen, so 80 is false whenever 75 was chosen.
			return GetValidPrintContrast() == iTint;
		}
		#endregion
	}
}
