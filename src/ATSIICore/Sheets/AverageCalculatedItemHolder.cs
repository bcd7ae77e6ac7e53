using System;
using System.Collections.Generic;

namespace ATSIICore.Sheets
{
    /// <summary>
    /// Holds the averaged calculation items (one per colour and attribute) of the current measurement, from which
    /// the zone averages of the sheet are built once the measurement is complete.
    /// </summary>
    [Serializable]
    public class AverageCalculatedItemHolder
    {
        private ICollection<AveragedCalculationItem> _averagedCalculationItems;

        public virtual void SetAveragedCalculationItems(ICollection<AveragedCalculationItem> averagedCalculationItems)
        {
            // Keeps the caller's collection, not a copy, so ResetAverageCalculatedItems resets the
            // caller's items.
            _averagedCalculationItems = averagedCalculationItems;
        }

        /// <summary>
        /// The items set last, or null when none were set.
        /// </summary>
        public virtual ICollection<AveragedCalculationItem> GetAveragedCalculationItems()
        {
            return _averagedCalculationItems;
        }

        /// <summary>
        /// Clears the zone values of every item before a new measurement.
        /// </summary>
        public virtual void ResetAverageCalculatedItems()
        {
            // Nothing set yet: there is nothing to reset, and no exception is thrown.
            if (_averagedCalculationItems == null)
            {
                return;
            }
            foreach (AveragedCalculationItem item in _averagedCalculationItems)
            {
                item.Reset();
            }
        }
    }
}
