/*
 * Creates a TarTolData from its four values; the method is virtual so a subclass can build it
 * differently.
 */
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    public class TarTolDataFactory
    {
        public virtual TarTolData CreateTarTol(
            double action,
            double control,
            double target,
            DeviceMeasurementCondition measCond)
        {
            return new TarTolData(action, control, target, measCond);
        }
    }
}
