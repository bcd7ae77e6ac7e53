/*
 * Wraps a Project and turns its delta-E setting into an EDEType, then returns the project's L, C
 * and H values for that formula. Each getter re-reads the setting through GetEDEType on every
 * call, so it always follows the project's current choice.
 */
using System;
using ATSIICore;
using AlraLio.ColorEnumerations;

namespace JobData
{
	public class ProjectDEUtility
	{
		private Project m_jt;

		public ProjectDEUtility(Project jt) {
			if (jt == null)
				throw new ArgumentNullException("jt");

			m_jt = jt;
		}

		/// <summary>
		/// Only the four listed calculations map to a type. Any other value throws
		/// ApplicationException, and so does every getter below.
		/// </summary>
		public EDEType GetEDEType() {
			switch (m_jt.EDeltaECalculation) {
				case EDeltaECalculation.CIE_2000:
					return EDEType.CIE2000;
				case EDeltaECalculation.CIE_94:
					return EDEType.CIE94;
				case EDeltaECalculation.CMC:
					return EDEType.CMC;
				case EDeltaECalculation.CIE_76:
					return EDEType.CIE76;
				default:
					throw new ApplicationException("Invalid DEType");
			}
		}

		public double GetDeltaE_L() {
			switch (GetEDEType()) {
				case EDEType.CIE2000:
					return m_jt.dKLDeltaECIE2000;
				case EDEType.CIE94:
					return m_jt.dKLDeltaECIE94;
				case EDEType.CMC:
					return m_jt.dLDeltaECMC;
				case EDEType.CIE76:
					// CIE76 has no L, C or H value in the project, so all three getters return 0
					// for it.
					return 0d;
				default:
					throw new ApplicationException("Invalid DEType");
			}
		}

		public double GetDeltaE_C() {
			switch (GetEDEType()) {
				case EDEType.CIE2000:
					return m_jt.dKCDeltaECIE2000;
				case EDEType.CIE94:
					return m_jt.dKCDeltaECIE94;
				case EDEType.CMC:
					return m_jt.dCDeltaECMC;
				case EDEType.CIE76:
					return 0d;
				default:
					throw new ApplicationException("Invalid DEType");
			}
		}

		public double GetDeltaE_H() {
			switch (GetEDEType()) {
				case EDEType.CIE2000:
					return m_jt.dKHDeltaECIE2000;
				case EDEType.CIE94:
					// CIE94 returns a constant 1 here instead of a project field.
					return 1d;
				case EDEType.CMC:
					return 0d;
				case EDEType.CIE76:
					return 0d;
				default:
					throw new ApplicationException("Invalid DEType");
			}
		}
	}
}
