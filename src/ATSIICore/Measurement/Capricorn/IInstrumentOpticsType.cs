/*
 * Reports an optics type as an EOpticsType value.
 */
using AlraLio.ColorEnumerations;

namespace ATSIICore.Measurement.Capricorn
{
    public interface IInstrumentOpticsType
    {
        EOpticsType InstrumentOpticsType { get; }
    }
}
