/*
 * Carries one immutable per-zone result for a color and color group, pairing the DE with NewDE and
 * the density values; all are fixed by the constructor.
 */
namespace ATSIICore.FileWriters
{
    public class BestMatchDataForZone
    {
        public string ColorName { get; }
        public string ColorGroupName { get; }
        public int ZoneNum { get; }
        public double DE { get; }
        public double PercentDensityChange { get; }
        public double RequiredDensity { get; }
        public double NewDE { get; }
        /// <summary>
        /// Values are stored unchecked, and since several doubles sit side by side, swapped
        /// arguments compile silently.
        /// </summary>
        public BestMatchDataForZone(string colorName, string colorGroupName, int zoneNum, double de, double percentDensityChange, double requiredDensity, double newDe)
        {
            ZoneNum = zoneNum;
            DE = de;
            PercentDensityChange = percentDensityChange;
            RequiredDensity = requiredDensity;
            NewDE = newDe;

            ColorName = colorName;
            ColorGroupName = colorGroupName;
        }
    }
}
