/*
 * Carries one immutable CTV reading for a color, color group, zone and tint percentage; the
 * get-only properties are fixed by the constructor.
 */
namespace ATSIICore.FileWriters
{
    public class CTVDataForZone
    {
        public string ColorName { get; }
        public string ColorGroupName { get; }
        public int ZoneNum  { get; }
        public int TintPercent { get; }
        public double CTV { get; }
        /// <summary>
        /// Arguments are stored as given, with no range or null checks.
        /// </summary>
        public CTVDataForZone(string colorName, string colorGroupName, int zoneNum, int tintPercent, double ctv)
        {
            ZoneNum = zoneNum;
            TintPercent = tintPercent;
            CTV = ctv;

            ColorName = colorName;
            ColorGroupName = colorGroupName;
        }
    }
}
