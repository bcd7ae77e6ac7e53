/*
 * Model-view-presenter contracts for a wide tolerance setting. The view shows a value within set
 * bounds and raises ValueUpdated. The model supplies the bounds and holds the value. The builder
 * wires a view to an IWideToleranceFactor.
 */
using ATSIICore.TargetTolerance;
using AlraLio.Utility;

namespace ATSIICore.WideTolerance
{
    public interface IWideToleranceView
    {
        void SetMinValue(double d);
        void SetMaxValue(double d);
        void SetValue(double d);
		void SetWideToleranceLabelBasedOnBackAndFront(string strFrontOrBack);
        double GetValue();
        event GenericEventHandler ValueUpdated;
        bool Visible { get; set; }
    }

    public interface IWideToleranceModel
    {
        double GetMinValue();
        double GetMaxValue();
        void SetValue(double dValue);
        double GetValue();
    }

    public interface IWideToleranceMVPBuilder
    {
        void BuildWideToleranceMVP(IWideToleranceView view, IWideToleranceFactor wideToleranceFactor);
    }
}
