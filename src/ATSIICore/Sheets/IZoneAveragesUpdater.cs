/*
 * Updates the zone averages of a set sheet over a printed zone range.
 */
namespace ATSIICore.Sheets
{
    public interface IZoneAveragesUpdater
    {
        void SetSheet(Sheet sheet);

        void UpdateZoneAverages(int iMinPrintedZone, int iMaxPrintedZone);
    }
}
