/*
 * Hands back sheet.GetAllZones() directly as the measured segments, with no filtering or merging.
 */
using ATSIICore.Sheets;
using ColorBar;

namespace ATSIICore.OutputGenerator
{
	public class SVFLastSheetColorbarSegmentGetter : ISVFColorbarSegmentGetter
	{
		public MeasuredColorBarSegment[] GetMeasuredColorBarSegment( Sheet sheet )
		{
			return sheet.GetAllZones();
		}
	}
}
