// Stand-in for the vendor library AlraLio.Colors (.Data, .Lab, .Spectrum): callers import these namespaces
// but use no type from them; each carries the library's version.

namespace AlraLio.Colors.Data
{
    public static class ColorsDataVersion
    {
        public const int Major = 1;
        public const int Minor = 0;
    }
}

namespace AlraLio.Colors.Lab
{
    public static class ColorsLabVersion
    {
        public const int Major = 1;
        public const int Minor = 0;
    }
}

namespace AlraLio.Colors.Spectrum
{
    public static class ColorsSpectrumVersion
    {
        public const int Major = 1;
        public const int Minor = 0;
    }
}
