/*
 * Supplies the illuminant/observer setting and the density status.
 */
using AlraLio.ColorEnumerations;

namespace ATSIICore.SpotMeasurement
{
    public interface IIllumObsFetcher
    {
        EIllumObs GetIllumObs();
        EDensityStatus GetDensityStatus();
    }
}
