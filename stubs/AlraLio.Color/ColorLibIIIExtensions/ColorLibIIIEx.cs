// Stand-in for the vendor library AlraLio.ColorLibIIIExtensions: the ColorLib III extension calls
// (LabToRefl, DetermineDensityResponse) under the namespace some callers import; the work is done by
// AlraLio.ColorMath.ColorLibIIIEx, whose static members this class inherits.

namespace AlraLio.ColorLibIIIExtensions
{
    public class ColorLibIIIEx : AlraLio.ColorMath.ColorLibIIIEx
    {
        protected ColorLibIIIEx()
        {
        }
    }
}
