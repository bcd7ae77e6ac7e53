/*
 * Wraps a calculated value, taken from either one sample or four samples, in a
 * TAverageCalculatedValue. It copies itself by rebuilding that value from its stored numbers. The
 * constructor used decides the value kind that Clone later reads back.
 */
using ATSIICore.TargetTolerance;
using System;

namespace ATSIICore.Sheets
{
    /// <summary>
    /// Present a calculated attribute across multiple samples.
    /// </summary>
    public class AverageCalculatedValue : ICloneable
    {
        private TAverageCalculatedValue m_value;

        public AverageCalculatedValue(
            double dActual1)
        {
            ActualValue =
                new TAverageCalculatedValue(
                    dActual1);
        }

        public AverageCalculatedValue(
            double dActual1,
            double dActual2,
            double dActual3,
            double dActual4)
        {
            ActualValue =
                new TAverageCalculatedValue(
                    dActual1,
                    dActual2,
                    dActual3,
                    dActual4);
        }

        public TAverageCalculatedValue ActualValue
        {
            get =>
                m_value;
            set =>
                m_value =
                value;
        }

        /// <summary>
        /// Only this class can set it, and Clone does not carry it into the copy.
        /// </summary>
        public TarTol CalculationTarTol { get; private set; }

        public object Clone()
        {
            // The stored value kind picks the matching constructor, so the copy gets a newly built
            // TAverageCalculatedValue. A single-value copy reads only DValue1.
            if (ActualValue.EValueType == EAverageCalculatedValueType.SINGLE_VALUE)
            {
                return new AverageCalculatedValue(ActualValue.DValue1);
            }
            else if (ActualValue.EValueType == EAverageCalculatedValueType.MULTI_VALUE)
            {
                return new AverageCalculatedValue(
                    ActualValue.DValue1,
                    ActualValue.DValue2,
                    ActualValue.DValue3,
                    ActualValue.DValue4);
            }
            else
            {
                // Any other kind, which can only come through ActualValue's public setter, ends in
                // an ApplicationException instead of a partial copy.
                throw new ApplicationException("Unsupported EAverageCalculatedValueType.");
            }
        }
    }
}
