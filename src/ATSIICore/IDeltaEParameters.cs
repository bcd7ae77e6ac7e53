/*
 * Supplies the default delta E formula, the L and C values for CMC and CIE94, and the KL, KC and
 * KH values, all as doubles.
 */
namespace ATSIICore
{
    public interface IDeltaEParameters
    {
        EDeltaECalculation GetDefaultDeltaECalculation();
        double GetLDeltaECMC();
        double GetCDeltaECMC();
        double GetLDeltaECIE94();
        double GetCDeltaECIE94();
        double GetKL();
        double GetKC();
        double GetKH();
    }
}
