/*
 * Wires a view to a new presenter over a new model for the given factor. The presenter is not
 * stored here; the view's event subscription refers to it.
 */
using ATSIICore.TargetTolerance;

namespace ATSIICore.WideTolerance
{
    public class WideToleranceMVPBuilder : IWideToleranceMVPBuilder
    {
        public void BuildWideToleranceMVP(IWideToleranceView view, IWideToleranceFactor wideToleranceFactor)
        {
            new WideTolerancePresenter(view, new WideToleranceModel(wideToleranceFactor));
        }
    }
}
