/*
 * Gives the printed zone range, the MeasuredColorBarSegment array for a zone index, and an
 * existence check for a zone.
 */
using ColorBar;

namespace ATSIICore
{
    public interface IZoneContainer
    {
        int GetMaxPrintedZone();
        int GetMinPrintedZone();
        MeasuredColorBarSegment[] GetZone(int iIndex);
        bool ZoneExists(int iIndex);
    }
}
