/*
 * Computes a best-match result from paper color data, a reference Lab coordinate and measured
 * color data, and returns it as an IBestMatchResult.
 */
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.BestMatch
{
    public interface IBestMatchCalculator
    {
        IBestMatchResult Calculate(ColorData paperColorData, CIELABCOORD referenceLab, ColorData measurementColorData);
    }
}
