// Stand-in for the vendor library AlraLio.ColorLibIII (+ .Model, .TargetColors): callers import these
// namespaces but use no type from them (their colour types come from AlraLio.ColorEnumerations and the
// application); each namespace carries the library's version.

namespace AlraLio.ColorLibIII
{
    public static class ColorLibIIIVersion
    {
        public const int Major = 3;
        public const int Minor = 0;
    }
}

namespace AlraLio.ColorLibIII.Model
{
    public static class ColorLibIIIModelVersion
    {
        public const int Major = 3;
        public const int Minor = 0;
    }
}

namespace AlraLio.ColorLibIII.TargetColors
{
    public static class ColorLibIIITargetColorsVersion
    {
        public const int Major = 3;
        public const int Minor = 0;
    }
}
