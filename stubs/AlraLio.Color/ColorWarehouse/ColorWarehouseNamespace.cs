// Stand-in for the vendor library AlraLio.ColorWarehouse: callers import the namespace but use no type from
// it; it carries the library's version.

namespace AlraLio.ColorWarehouse
{
    public static class ColorWarehouseVersion
    {
        public const int Major = 1;
        public const int Minor = 0;
    }
}
