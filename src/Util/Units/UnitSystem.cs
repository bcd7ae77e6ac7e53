/*
 * GetSystemUnit returns Millimeter.Self on every call, a fixed unit.
 */
using AlraLio.Localization;
using AlraLio.Utility.Units;


namespace Util.Units
{
    public class UnitSystem
    {
        public static IUnit GetSystemUnit()
        {
            return Millimeter.Self;
        }
    }
}
