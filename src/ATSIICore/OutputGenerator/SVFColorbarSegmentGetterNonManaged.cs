/*
 * Builds per-zone measured color bar segments from a PatchMeasuredCollector without regard to
 * managed-out status. Each result segment holds that zone's enabled patches, followed by clones of
 * its managed-out patches. Disabled patches are left out, and the sheet argument is not read.
 */
using ATSIICore.Sheets;
using ColorBar;

namespace ATSIICore.OutputGenerator
{
	public class SVFColorbarSegmentGetterNonManaged : ISVFColorbarSegmentGetter
	{
		private readonly PatchMeasuredCollector _collector;

		public SVFColorbarSegmentGetterNonManaged( PatchMeasuredCollector collector )
		{
			_collector = collector;
		}

		public MeasuredColorBarSegment[] GetMeasuredColorBarSegment( Sheet sheet )
		{
			var managedIn = _collector.GetMeasuredColorBarSegment(EPatchManagedStatus.Enabled);
			var managedOut = _collector.GetMeasuredColorBarSegment(EPatchManagedStatus.ManagedOut);

			// The result length follows the enabled array, and managedOut is indexed with the same
			// i, so it must have at least as many zones.
			var colorBarSegment = new MeasuredColorBarSegment[managedIn.Length];
			for (var i = 0; i < managedIn.Length; i++)
			{
				colorBarSegment[i] = new MeasuredColorBarSegment();
				colorBarSegment[i].AddRange(managedIn[i]);
				foreach (PatchMeasured patch in managedOut[i])
				{
					// Managed-out patches go in as Clone(true) copies, not the collector's own
					// objects.
					var unManagedPatch = patch.Clone(true);
					colorBarSegment[i].AddPatchMeasured(unManagedPatch);	
				}
					
			}
			
			return colorBarSegment;
		}
	}
}
