// Stand-in for the vendor library ISO13655Lib: callers import the namespace but use no type from it; it holds
// the ISO 13655 measurement modes the library is named after.

namespace ISO13655Lib
{
    // ISO 13655:2009 measurement conditions: M0 (illuminant A), M1 (D50, with UV), M2 (UV cut), M3 (polarised).
    public enum EIso13655MeasurementMode
    {
        M0 = 0,
        M1 = 1,
        M2 = 2,
        M3 = 3,
    }
}
