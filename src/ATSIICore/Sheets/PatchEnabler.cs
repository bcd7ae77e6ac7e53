using System;
using System.Collections.Generic;
using ColorBar;

namespace ATSIICore.Sheets
{
	/// <summary>
	/// Tells whether a measured patch is to be used, from the on/off status of the ink keys of its ink wells
	/// in its zone.
	/// </summary>
	[Serializable]
	public class PatchEnabler
	{
		private InkWellKeyStatusTracker m_inkWellKeyStatusTracker;

		/// <summary>
		/// Sets the status of the ink keys the patches are checked against
		/// </summary>
		/// <param name="inkWellKeyStatusTracker">on/off status of each ink well in each key</param>
		public virtual void Init(InkWellKeyStatusTracker inkWellKeyStatusTracker)
		{
			m_inkWellKeyStatusTracker = inkWellKeyStatusTracker;
		}

		/// <summary>
		/// Gets the status of a patch: disabled if the key of any of its ink wells is disabled in its zone,
		/// else managed out if any is managed out, else enabled. Patches without ink, patches out of any zone and
		/// patches checked before <see cref="Init"/> are enabled.
		/// </summary>
		/// <param name="ePatchType">type of the patch</param>
		/// <param name="inkWells">ink wells (1-based) of the patch</param>
		/// <param name="iZoneNumber">zone (key, 1-based) of the patch</param>
		public virtual EPatchManagedStatus IsPatchEnabled(EPatchType ePatchType, IEnumerable<int> inkWells, int iZoneNumber)
		{
			// Before Init, with no ink wells given, or outside any zone (zone below 1), nothing is
			// filtered and the patch counts as enabled.
			if (m_inkWellKeyStatusTracker == null || inkWells == null || iZoneNumber < 1)
			{
				return EPatchManagedStatus.Enabled;
			}
			// These patch types carry no ink, so key status never applies to them.
			if (ePatchType == EPatchType.PAPER || ePatchType == EPatchType.NOT_USED || ePatchType == EPatchType.BREAK || ePatchType == EPatchType.MAGIC)
			{
				return EPatchManagedStatus.Enabled;
			}

			EPatchManagedStatus eStatus = EPatchManagedStatus.Enabled;
			foreach (int iInkWell in inkWells)
			{
				// Ink wells are 1-based; values below 1 are skipped rather than looked up.
				if (iInkWell < 1)
				{
					continue;
				}
				EPatchManagedStatus eKeyStatus = m_inkWellKeyStatusTracker.IsEnabled(iInkWell, iZoneNumber);
				if (eKeyStatus == EPatchManagedStatus.Disabled)
				{
					// Disabled outranks everything, so the first disabled ink well decides.
					// ManagedOut is kept only if no later well is disabled.
					return EPatchManagedStatus.Disabled;
				}
				if (eKeyStatus == EPatchManagedStatus.ManagedOut)
				{
					eStatus = EPatchManagedStatus.ManagedOut;
				}
			}
			return eStatus;
		}
	}
}
