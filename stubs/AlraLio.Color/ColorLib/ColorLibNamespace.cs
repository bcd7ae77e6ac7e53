// Stand-in for the vendor library AlraLio.ColorLib: callers only import the namespace (the calculations they
// use live in AlraLio.ColorMath.ColorLib); it carries the library's version.

namespace AlraLio.ColorLib
{
    public static class ColorLibVersion
    {
        public const int Major = 3;
        public const int Minor = 0;
    }
}
