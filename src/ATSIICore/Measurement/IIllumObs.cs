/*
 * Supplies the illuminant/observer and the density status by reading ATSIIConstants instead of any
 * runtime setting.
 */
using ATSIICore.SpotMeasurement;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Measurement
{
    public class IllObsFetcherFromConstants : IIllumObsFetcher
    {
        public EIllumObs GetIllumObs()
        {
            return ATSIIConstants.ILLUMOBS;
        }


        public EDensityStatus GetDensityStatus()
        {
            return ATSIIConstants.EDENSITYSTATUS;
        }
    }
}
