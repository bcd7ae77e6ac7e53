/*
 * Test double whose IsPolarizedSystem returns the public IsPolarizedSystemResult field, with both
 * measurement conditions as plain settable properties.
 */
using AlraLio.ColorEnumerations;
using ATSIICore;

namespace ATSIICore
{
    public class CurrentMeasurementConditionHolderMock : ICurrentMeasurementConditionHolder
    {
        public bool IsPolarizedSystemResult;

        public bool IsPolarizedSystem()
        {
            return IsPolarizedSystemResult;
        }

        public DeviceMeasurementCondition DensitometricMeasurementCondition { get; set; }
        public DeviceMeasurementCondition ColorimetricMeasurementCondition { get; set; }
    }
}
