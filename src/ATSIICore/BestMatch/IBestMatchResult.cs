/*
 * Read-only view of a best-match outcome, holding density and relative correlation values and the
 * actual and best delta E values.
 */
namespace ATSIICore.BestMatch
{
    public interface IBestMatchResult
    {
        double DensityCorrelation { get; }
        double RelativeCorrelation { get; }
        double ActualDeltaE { get; }
        double BestDeltaE { get; }
    }
}
