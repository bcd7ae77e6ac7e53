/*
 * Carries the action tolerance, control tolerance and target for one measurement condition,
 * rounding each number with MathEx.Round to ATSIIConstants.NUM_SIG_DIGITS as it is stored.
 * Equality and hashing work by value over the three rounded fields and the condition, so two
 * entries whose inputs round to the same values compare equal and hash alike.
 */
using System;
using AlraLio.Utility.Calculators;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    [Serializable]
    public class TarTolData : ICloneable
    {
        /// <summary>
        /// All three values zero, condition M0.
        /// </summary>
        public TarTolData()
            : this(0, 0, 0, DeviceMeasurementCondition.M0)
        {}

        public TarTolData(
            double dActionTolerance, 
            double dControlTolerance, 
            double dTarget,
            DeviceMeasurementCondition measCond)
        {
            ActionTolerance = dActionTolerance;
            ControlTolerance = dControlTolerance;
            Target = dTarget;
            MeasurementCondition = measCond;
        }

        public virtual double ActionTolerance 
        {
            get 
            {
                return m_dActionTolerance; 
            } 
            set 
            {
                m_dActionTolerance = MathEx.Round(value, ATSIIConstants.NUM_SIG_DIGITS);
            }
        }

        /// <summary>
        /// Mixes the same four values that Equals compares using the multiply-by-31 scheme;
        /// unchecked lets the multiplication wrap instead of throwing under a checked build.
        /// Because every property is settable, changing one after the instance is a key in a hashed
        /// collection changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = m_dActionTolerance.GetHashCode();
                hash = hash * 31 + m_dControlTolerance.GetHashCode();
                hash = hash * 31 + m_dTarget.GetHashCode();
                hash = hash * 31 + MeasurementCondition.GetHashCode();
                return hash;
            }
        }

        public virtual double ControlTolerance 
        {
            get 
            {
              return m_dControlTolerance;
            } 
            set 
            {
                m_dControlTolerance = MathEx.Round(value, ATSIIConstants.NUM_SIG_DIGITS);
            }
        }

        public virtual double Target
        {
            get
            {
                return m_dTarget;
            }
            set
            {
                m_dTarget = MathEx.Round(value, ATSIIConstants.NUM_SIG_DIGITS);
            }
        }

        public virtual DeviceMeasurementCondition MeasurementCondition { get; set; }

        /// <summary>
        /// Exact double comparison on the already rounded backing fields, matching GetHashCode;
        /// only the cast to TarTolData is checked, so a subclass instance can equal a base one.
        /// </summary>
        public override bool Equals(object obj)
        {
            var ttd = obj as TarTolData;
            if (ttd == null)
            {
                return false;
            }
            if (m_dActionTolerance != ttd.m_dActionTolerance)
                return false;
            if (m_dControlTolerance != ttd.m_dControlTolerance)
                return false;
            if (m_dTarget != ttd.m_dTarget)
                return false;
            if (MeasurementCondition != ttd.MeasurementCondition)
                return false;
            return true;
        }

        public override string ToString()
        {
            return "TarTolData[" +
                "target=" + Target +
                ", actionTolerance=" + ActionTolerance +
                ", controlTolerance=" + ControlTolerance +
                ", measurementCondition=" + MeasurementCondition +
                "]";
        }

        #region ICloneable Members

        /// <summary>
        /// Copies through the public constructor, so each value passes through the rounding setters
        /// again.
        /// </summary>
        public object Clone()
        {
            return new TarTolData(
                ActionTolerance,
                ControlTolerance,
                Target,
                MeasurementCondition);
        }

        #endregion

        private double m_dActionTolerance = 0;
        private double m_dControlTolerance = 0;
        private double m_dTarget = 0;
    }
}
