/*
 * Keeps, for one attribute type and color key, a map from zone number to the averaged value
 * calculated for that zone. Callers record each zone's result through NewCalculatedZoneEvent, or
 * through NewCalculatedNullZoneEvent when a zone has no value. Reset replaces the map with an
 * empty one. Objects built through the protected constructor have no map until the base Reset
 * runs.
 */
using System.Collections.Generic;

namespace ATSIICore.Sheets
{
    /// <summary>
    /// Basic item that associate a calculated attribute to an average calculated value.
    /// </summary>
    public class AveragedCalculationItem :
        IAveragedCalculationItem
    {
        private readonly EAttributeType _attributeType;

        private readonly ColorKey _colorKey;

        private Dictionary<int, AverageCalculatedValue> m_mapZoneToAttribute;

        public AveragedCalculationItem(EAttributeType attributeType, ColorKey ck)
        {
            _attributeType = attributeType;
            _colorKey = ck;
            m_mapZoneToAttribute = new Dictionary<int, AverageCalculatedValue>();
        }

        protected AveragedCalculationItem()
        {
        }

        public EAttributeType EAttributeType =>
            _attributeType;
        public ColorKey ColorKey => 
            _colorKey;
        public Dictionary<int, AverageCalculatedValue> ZoneToAttributeMap
        {
            get
            {
                // This case arises only on the protected constructor path, which leaves the map
                // unset.
                if (m_mapZoneToAttribute == null)
                {
                    throw new System.ApplicationException("Map was not yet created.");
                }

                return m_mapZoneToAttribute;
            }
        }
        public virtual void Reset()
        {
            m_mapZoneToAttribute = new Dictionary<int, AverageCalculatedValue>();
        }

        /// <summary>
        /// Zone number should not be zero based.
        /// </summary>
        public void NewCalculatedZoneEvent(
            int iZoneNumber,
            AverageCalculatedValue acv)
        {
            // Indexer assignment adds or replaces, so a repeated zone number keeps only the latest
            // value.
            ZoneToAttributeMap[iZoneNumber] = acv;
        }

        public void NewCalculatedNullZoneEvent(
            int iZoneNumber)
        {
            // The zone stays in the map as a key whose value is null.
            NewCalculatedZoneEvent(iZoneNumber, null);
        }
    }
}
