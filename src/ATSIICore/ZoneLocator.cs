/*
 * Converts a patch position measured from the press edge into a 1-based zone number, and a zone
 * number into its start position. The layout is a first zone as wide as the alley, then iNumZones
 * − 2 inner zones of dZoneWidth, then a last zone reaching the expected press size. Zones are
 * counted from the left and mirrored when numbering is descending.
 */
namespace ATSIICore
{
    /// <summary>
    /// Summary description for ZoneLocator.
    /// </summary>
    public class ZoneLocator
    {
        /// <summary>
        /// Zone 1 starts at 0; zone n ≥ 2 starts at alley + (n − 2) × width, so zone 2 starts right
        /// at the alley width.
        /// </summary>
        public double FindZoneStart(int zone,
                                    double dZoneWidth,
                                    double dAlleyZoneWidth)
        {
            if (zone == 1)
            {
                return 0;
            }
            return dZoneWidth * (zone - 2) + dAlleyZoneWidth;
        }

        public int FindZone(double dPatchCenterFromPressEdge, double dZoneWidth, double dAlleyZoneWidth,
                            int iNumZones, double dExpectedPressSize, bool bIsAscending, bool isReverseOrderZones=false)
        {
            int iZoneNumber = FindZoneAscending(dAlleyZoneWidth, dExpectedPressSize, dPatchCenterFromPressEdge, dZoneWidth, iNumZones, isReverseOrderZones);
            // Mirroring example: with 10 zones, ascending zone 3 becomes 8; −1 is kept as is.
            if (!bIsAscending && iZoneNumber > -1)
            {
                iZoneNumber = iNumZones - iZoneNumber + 1;
            }
            return iZoneNumber;
        }

        private static int FindZoneAscending(double dAlleyZoneWidth, double dExpectedPressSize, double dPatchCenterFromLeftPressEdge, double dZoneWidth, int iNumZones, bool isReverseOrderZones)
        {
            // The comparison is strict, so a patch exactly at the alley width falls into zone 2.
            // With reversed zone order the first zone is numbered 0 and every other found zone is
            // one lower.
            if (dPatchCenterFromLeftPressEdge < dAlleyZoneWidth)
            {
                if (!isReverseOrderZones)
                {
                    return 1;
                }
                return 0;
            }

            int iZoneAscending = -1;
            double dMiddleOfAlleyZoneAscending = dPatchCenterFromLeftPressEdge - dAlleyZoneWidth;
            if (dMiddleOfAlleyZoneAscending < dZoneWidth * (iNumZones - 2))
            {
                iZoneAscending = (int)(dMiddleOfAlleyZoneAscending / dZoneWidth) + 2;
            }
            else if (dPatchCenterFromLeftPressEdge < dExpectedPressSize)
            {
                // Positions past the inner zones but below the press size belong to the last zone;
                // at or beyond the press size the result stays −1.
                iZoneAscending = iNumZones;
            }

            if (isReverseOrderZones)
            {
                return iZoneAscending - 1;
            }
            return iZoneAscending;
        }
    }
}
