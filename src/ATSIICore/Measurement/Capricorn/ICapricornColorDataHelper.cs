/*
 * Turns Capricorn paper and spot measurements into ColorData, using the given illuminant/observer,
 * density status and optics type. The spot conversion also takes a density-only flag.
 */
using ATSIICore.SpotMeasurement;
using ColorBar;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Measurement.Capricorn
{
    public interface ICapricornColorDataHelper
    {
        ColorData CreateColorDataFromPaperMeasurement(CapricornPaperMeasurement measurement, EIllumObs illumObs, EDensityStatus densityStatus, EOpticsType instrumentOpticsType);
        ColorData CreateColorDataFromSpotMeasurement(TCapricornSpotMeasurement spotMeasurement, bool isDensityOnly, EOpticsType opticsType, EDensityStatus densityStatus, EIllumObs illumObs);
    }
}
