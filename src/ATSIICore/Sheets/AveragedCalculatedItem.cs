using System.Collections.Generic;
using ColorEnumerations;

namespace ATSIICore.Sheets
{
    /// <summary> Describes the type of the value </summary>
    public enum EAverageCalculatedValueType
    {
        /// <summary> There is a single value </summary>
        SINGLE_VALUE,
        /// <summary> There is a list of value </summary>
        MULTI_VALUE
    }


    /// <summary> Interface for an averaging calculation Item with color properties</summary>
    public interface IAveragedCalculationItem
    {
        /// <summary> Gets the attribute type </summary>
        EAttributeType EAttributeType { get; }

        /// <summary> Gets the color key </summary>
        ColorKey ColorKey { get; }

        /// <summary> Association map for zone number and attribute map </summary>
        Dictionary<int, AverageCalculatedValue> ZoneToAttributeMap { get; }

        /// <summary>Resets the availability of data and availability of values  </summary>
        void Reset();

        /// <summary> Notify method about newly calculated average values </summary>
        void NewCalculatedZoneEvent(int iZoneNumber, AverageCalculatedValue acv);

        /// <summary>Sets the averageValue of a certain zone to null  </summary>
        void NewCalculatedNullZoneEvent(int iZoneNumber);
    }
}
