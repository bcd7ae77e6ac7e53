// Stand-in for the vendor library AlraLio.CxF: callers import the namespace but use no type from it; it
// carries the CxF version the library reads and writes.

namespace AlraLio.CxF
{
    public static class CxFVersion
    {
        public const int Major = 3;
        public const int Minor = 0;
    }
}
