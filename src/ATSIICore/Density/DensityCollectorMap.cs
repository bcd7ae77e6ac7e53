using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ATSIICore;
using ColorBar;

namespace ATSIICore.Density
{
    /// <summary>
    /// Class to hold map from patch type to DensityCollector
    /// </summary>
    public class DensityCollectorMap : IDensityCollectorHolder
    {
        /// <summary>
        /// Map from TPatchSignature to DensityCollector
        /// </summary>
        private readonly Dictionary<TPatchSignature, DensityCollector> m_map;

        /// <summary>
        /// Constructor -- initializes map
        /// </summary>
        public DensityCollectorMap()
        {
            m_map = new Dictionary<TPatchSignature, DensityCollector>();
        }

        /// <summary>
        /// Makes a deep copy. Keys are shared, but every collector is rebuilt zone by zone, so
        /// changing values in the copy never reaches the input.
        /// </summary>
        protected DensityCollectorMap(DensityCollectorMap input)
        {
            // make a copy of each dictionary entry, and the density collectors, too.
            m_map = new Dictionary<TPatchSignature, DensityCollector>(input.m_map);
            foreach (TPatchSignature key in input.m_map.Keys)
            {
                // The copy is always a plain DensityCollector filled through AddValue, whatever
                // type of collector the input held.
                m_map[key] = new DensityCollector();
                foreach (int zoneNum in input[key].GetZones())
                {
                    m_map[key].AddValue(zoneNum, input[key].GetValue(zoneNum));
                }
            }
        }

        /// <summary>
        /// Empty the dictionary -- there are no densities at all
        /// </summary>
        public void ClearMap()
        {
            // Every writer in this class locks this same SyncRoot. Callers that enumerate GetKeys
            // must lock its SyncRoot, which is this same object, to stay consistent with these
            // writers.
            lock (((ICollection)m_map).SyncRoot)
            {
                m_map.Clear();
            }
        }

        /// <summary>
        /// Empty the dictionary -- there are no measured densities at all,
        /// but we still have target information.
        /// </summary>
        public void ClearValues()
        {
            // Keys and collectors stay in place and only their values are emptied, unlike
            // ClearMap.
            lock (((ICollection)m_map).SyncRoot)
            {
                foreach (DensityCollector dc in m_map.Values)
                {
                    dc.ClearValues();
                }
            }
        }

        /// <summary>
        /// Gets an array of keys for the map
        /// </summary>
        /// <returns>An array of keys for the map</returns>
        /// <remarks>Does not need thread synchronization of its own.  Synchronized on the returned collection's SyncRoot</remarks>
        public virtual ICollection GetKeys()
        {
            // This is the live key view, not a copy. Adding or removing a key while it is being
            // enumerated makes the enumeration throw.
            return m_map.Keys;
        }

        /// <summary>
        /// Tells whether the map contains the given key.
        /// </summary>
        /// <param name="key">Key to test</param>
        /// <returns>true if the key in the map</returns>
        public virtual bool ContainsKey(TPatchSignature key)
        {
            return m_map.ContainsKey(key);
        }

        /// <summary>
        /// Indexed access
        /// </summary>
        /// <value>the DensityCollector for the given key</value>
        public virtual DensityCollector this[TPatchSignature key]
        {
            // An absent key throws KeyNotFoundException. Use ContainsKey first when the key may be
            // missing.
            get { return m_map[key]; }
            set
            {
                lock (((ICollection)m_map).SyncRoot)
                {
                    // This adds the key if it is new and replaces the collector if the key exists.
                    m_map[key] = value;
                }
            }
        }

        /// <summary>
        /// Get a flag telling whether any measurements include zone-specific density values
        /// </summary>
        /// <returns>true if one or more of the densities has a collection of zone-specific densities</returns>
        public virtual bool HasAnyCollectedDensities()
        {
            lock (((ICollection)m_map).SyncRoot)
            {
                foreach (DensityCollector dc in m_map.Values)
                {
                    if (dc.HasAnyCollectedDensities())
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Creates IDensityCollectorHolder objects from DensityCollectorMap objects
        /// </summary>
        /// <remarks>Factory methods in a virtual base class are used to initialize the
        /// original values of 
        /// IDensityCollectorHolder-type properties.  It is sometimes necessary
        /// to create a descendant of DensityCollectorMap that implements IDensityCollectorHolder
        /// and holds
        /// one or more specialized DensityCollector objects while preserving the
        /// behavior of the base class.  Specifically, if a class derived from
        /// DensityCollectorHolderFactory is passed to initialize a particular 
        /// IDensityCollectorHolder-type property and an instance of the class is created,
        /// DensityCollectorMap factory methods are used to construct objects in the base class.
        /// This allows derived classes to preserve behavior of the base class while
        /// overriding the base class with one or more instances of the derived class.
        /// </remarks>
        public class DensityCollectorHolderFactory
        {
            /// <summary>
            /// Creates an IDensityCollectorHolder object from a DensityCollectorMap object.
            /// The object created with this method must implement the IDensityCollectorHolder
            /// interface.
            /// </summary>
            /// <param name="densityCollectorMap">The DensityCollectorMap object to copy</param>
            /// <returns>An IDensityCollectorHolder that can be assigned to IDensityCollectorHolder-type
            /// properties.</returns>
            /// <remarks>This method should exhibit the following characteristics in all derived classes:
            /// it should not modify densityCollectorMap, and it should always return a new
            /// object each time it is called, so the result can
            /// be stored with shallow copying.
            /// </remarks>
            public virtual IDensityCollectorHolder CreateDensityCollectorHolder(DensityCollectorMap densityCollectorMap)
            {
                // Each call returns a fresh deep copy, so the result can be stored without sharing
                // collectors with the input.
                return new DensityCollectorMap(densityCollectorMap);
            }

            /// <summary>
            /// Creates an empty DensityCollectorMap.
            /// </summary>
            /// <returns>An empty DensityCollectorMap</returns>
            public virtual DensityCollectorMap CreateEmptyDensityCollector()
            {
                return new DensityCollectorMap();
            }
        }
    }
}
