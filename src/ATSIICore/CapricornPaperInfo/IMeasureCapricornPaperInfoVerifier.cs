/*
 * Decides whether a paper measurement is close to a paper standard under a given
 * illuminant/observer. The caller supplies separate limits for delta E and for density difference.
 */
using ATSIICore;
using AlraLio.ColorEnumerations;

namespace ATSIICore.CapricornPaperInfo
{
    public interface IMeasureCapricornPaperInfoVerifier
    {
        bool IsPaperMeasurementCloseToStandard(CapricornPaperMeasurement measurement, ColorData paperStandard,
                                               EIllumObs illumObs, double allowableDeltaE, double allowableDensityDifference);
    }
}
