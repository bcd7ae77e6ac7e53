/*
 * Adds no state or behaviour of its own. Its reversed split, with top wells from ink units minus
 * tumbler and the front start at tumbler + 1, comes from PressUtility testing the press type.
 */
namespace PressInterface
{
    public class PressPerfectedReverse : PressPerfected
    {
        internal PressPerfectedReverse(string strPressName, string strComments, EPressType ePressType,
            int iInkUnits,
            double dZoneWidth,
            double dAlleyZoneWidth,
            int iNumberOfZone,
            bool bUseTopZoneAscending,
            bool bUseBottomZoneAscending,
            int iTumblerLocation):
            base(strPressName, strComments, ePressType, iInkUnits, dZoneWidth, dAlleyZoneWidth, iNumberOfZone, bUseTopZoneAscending, bUseBottomZoneAscending, iTumblerLocation)
        {
        }
    }
}
