using System.Collections;
using System.Collections.Generic;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorConstants;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.Density
{
    /// <summary>
    /// Holds the densities collected per zone, together with the
    /// dominant density response to display.
    /// </summary>
    public class DensityCollector
    {
        /// <summary>
        /// Holds the enum's default value until DominantResponse is set.
        /// </summary>
        private EDensityResponse m_eDominantFilter;
        
        private readonly Dictionary<int, DENSITYSTRUCT_NS> m_hashZoneToDensities;

        public DensityCollector()
        {
            m_hashZoneToDensities = new Dictionary<int, DENSITYSTRUCT_NS>();
        }

        public virtual void ClearValues()
        {
            m_hashZoneToDensities.Clear();
        }

        /// <summary>
        /// When a dual-filter instrument is in use,
        /// dominant density lets you decide which measured density value will be displayed
        /// </summary>
        public virtual EDensityResponse DominantResponse
        {
            get { return m_eDominantFilter; }
            set { m_eDominantFilter = value; }
        }

        /// <summary>
        /// Gets the zones that have collected densities
        /// </summary>
        public ICollection GetZones()
        {
            // Returns the live key collection, so it reflects later AddValue or ClearValues calls.
            // Adding a zone while enumerating it throws. GetZoneList returns a copy instead.
            return m_hashZoneToDensities.Keys;
        }

        public virtual List<int> GetZoneList()
        {
            return new List<int>(m_hashZoneToDensities.Keys);
        }

        /// <summary>
        /// Adding a zone that is already present replaces its earlier densities.
        /// </summary>
        public void AddValue(int iZoneNumber, DENSITYSTRUCT_NS densities)
        {
            m_hashZoneToDensities[iZoneNumber] = densities;
        }

        public virtual bool HasAnyCollectedDensities()
        {
            return m_hashZoneToDensities.Count > 0;
        }

        /// <summary>
        /// An unknown zone throws ArgumentException; call HasValue first when the zone may be
        /// missing.
        /// </summary>
        public virtual DENSITYSTRUCT_NS GetValue(int iZoneNumber)
        {
            if (!m_hashZoneToDensities.ContainsKey(iZoneNumber))
            {
                throw new System.ArgumentException("iZoneNumber");
            }
            return m_hashZoneToDensities[iZoneNumber];
        }

        public virtual bool HasValue(int iZoneNumber)
        {
            return m_hashZoneToDensities.ContainsKey(iZoneNumber);
        }
    }
}
