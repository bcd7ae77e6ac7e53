// Stand-in for the vendor library AlraLio.ColorEnumerations: its small side namespaces (ColorConstants,
// ColorSpaces), AlraLio.NonCoreColEnums and the old un-prefixed ColorEnumerations namespace. Callers import
// these namespaces with using directives; each holds the few values that belong to it.

namespace AlraLio.ColorEnumerations.ColorConstants
{
    // Spectral sampling used by all reflectance arrays: 31 bands from 400 nm to 700 nm in 10 nm steps.
    public static class SpectralConstants
    {
        public const int FirstWavelength = 400;
        public const int LastWavelength = 700;
        public const int WavelengthStep = 10;
        public const int NumberOfWavelengths = (LastWavelength - FirstWavelength) / WavelengthStep + 1;
    }
}

namespace AlraLio.ColorEnumerations.ColorSpaces
{
    // The colour spaces a colour value can be expressed in.
    public enum EColorSpace
    {
        Spectral = 0,
        XYZ = 1,
        Lab = 2,
        LCh = 3,
        Density = 4,
    }
}

namespace AlraLio.NonCoreColEnums
{
    // Physical filter of a measurement head (non-core enumeration kept apart from the ISO conditions).
    public enum EInstrumentFilter
    {
        NoFilter = 0,
        Polarized = 1,
        UVCut = 2,
        D65 = 3,
    }
}

namespace ColorEnumerations
{
    // Old, un-prefixed home of the enumerations; only the version marker remains here.
    public static class ColorEnumerationsVersion
    {
        public const int Major = 3;
        public const int Minor = 0;
    }
}
