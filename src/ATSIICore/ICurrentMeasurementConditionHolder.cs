/*
 * Reports whether the system is polarized, and gives separate densitometric and colorimetric
 * DeviceMeasurementCondition values.
 */
using AlraLio.ColorEnumerations;

namespace ATSIICore
{
    public interface ICurrentMeasurementConditionHolder
    {
        bool IsPolarizedSystem();
        DeviceMeasurementCondition DensitometricMeasurementCondition { get; }
        DeviceMeasurementCondition ColorimetricMeasurementCondition { get; }
   }
}
