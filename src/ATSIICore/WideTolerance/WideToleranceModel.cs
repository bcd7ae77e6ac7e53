/*
 * Model that limits the wide-tolerance value to the range 1 through 3 and keeps it in the supplied
 * IWideToleranceFactor, which holds the actual state. A null factor is rejected in the
 * constructor.
 */
using System;
using ATSIICore.TargetTolerance;

namespace ATSIICore.WideTolerance
{
    public class WideToleranceModel : IWideToleranceModel
    {
        private ATSIICore.TargetTolerance.IWideToleranceFactor m_wideToleranceFactor;

        private const double MAX_VALUE = 3;
        private const double MIN_VALUE = 1;

        public WideToleranceModel(IWideToleranceFactor wideToleranceFactor)
        {
            if (wideToleranceFactor == null)
            {
                throw new ArgumentNullException("wideToleranceFactor");
            }
            this.m_wideToleranceFactor = wideToleranceFactor;
        }

        public double GetMinValue()
        {
            return MIN_VALUE;
        }

        public double GetMaxValue()
        {
            return MAX_VALUE;
        }

        /// <summary>
        /// Bounds are inclusive: 1 and 3 are stored, while 0.9 or 3.1 throws ArgumentException and
        /// leaves the factor unchanged.
        /// </summary>
        public void SetValue(double dValue)
        {
            if (this.GetMinValue() > dValue)
            {
                throw new ArgumentException("dValue");
            }
            if (this.GetMaxValue() < dValue)
            {
                throw new ArgumentException("dValue");
            }
            m_wideToleranceFactor.SetWideTolerance(dValue);
        }

        /// <summary>
        /// Read straight from the factor, with no range check.
        /// </summary>
        public double GetValue()
        {
            return m_wideToleranceFactor.GetWideTolerance();
        }
    }
}
