using System.Collections.Generic;
using System.Linq;
using ATSIICore;
using AlraLio.ColorEnumerations;
using AlraLio.XdsIII;

namespace Handheld
{
    /// <summary>
    /// Holds the color evaluation calculations for one handheld device.
    /// Has a one-to-many relationship with HandheldData which holds the data for one measurement
    /// </summary>
    public class EventHandheld : Event
    {
        /// <summary>
        /// The list given to the constructor is kept as it is, so the caller's list and Data are
        /// the same object.
        /// </summary>
        private readonly IList<HandheldData> _data;

        public EventHandheld(IList<HandheldData> data)
        {
            _data = data;
        }

        /// <summary>
        /// Add a list of handheld datas.  This is not a unique list. 
        /// It contains color measurement datas that are contained in another list
        /// </summary>
        /// <param name="datas"></param>
        public void AddHandheldDatas(IList<HandheldData> datas)
        {
            // The datas are appended to that shared list, duplicates included; a null list throws.
            foreach (HandheldData data in datas)
            {
                _data.Add(data);
            }
        }

        /// <summary>
        /// Returns the list of HandheldData
        /// </summary>
        public IList<HandheldData> Data
        {
            get { return _data; }
        }

        public HandheldData GetHandheldDataForColorimetricMC(DeviceMeasurementCondition mc)
        {
            // The first data of that colorimetric condition wins; when there is none, a localized
            // error naming the condition is thrown.
            HandheldData retval = _data.FirstOrDefault(d => d.ColorimetricMeasurementCondition == mc);
            if (retval == null)
                throw new System.Exception(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("InvalidatHandheldData"), MeasurementConditionUtility.GetDescription(mc)));

            return retval;
        }

        public IList<DeviceMeasurementCondition> MeasuredColorimetricMeasurementConditions()
        {
            return _data.Select(d => d.ColorimetricMeasurementCondition).ToList();
        }

        public IList<DeviceMeasurementCondition> MeasuredDensitometricMeasurementConditions()
        {
            return _data.Select(d => d.DensitometricMeasurementCondition).ToList();
        }

        public override bool Equals(object obj)
        {
            EventHandheld eventHandheld = obj as EventHandheld;
            if (eventHandheld == null)
                return false;

            // A null Data on the other event makes the counts differ, so the result is false.
            if (eventHandheld.Data?.Count != _data.Count)
                return false;

            // Items are compared position by position, so the same datas in another order are not
            // equal.
            for (int i = 0; i < _data.Count; i++)
            {
                if (!_data[i].Equals(eventHandheld.Data[i]))
                    return false;
            }

            return true;
        }

        public bool Equals(EventHandheld other)
        {
            if (other == null) return false;
    
            // The same instance is equal without comparing the datas.
            if (ReferenceEquals(this, other)) return true;

            return Equals((object)other);
        }

        public override int GetHashCode()
        {
            return _data?.GetHashCode() ?? 0;
        }
    }
}
