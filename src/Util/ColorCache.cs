/*
 * Memoizes display colors keyed by either a reflectance array or a CIELAB value, each paired with
 * an illuminant/observer. Every public method wraps its arguments in a ColorCacheKey and works on
 * one Hashtable, so both kinds of key share a single store. Callers are expected to check
 * ContainsColor before GetColor and to add each key only once.
 */
using System;
using System.Collections;
using System.Drawing;

using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.Utility;

namespace Util
{
    public class ColorCache
    {
        /// <summary>
        /// Each constructor fills one half and fixes the other, to an empty array or to Lab
        /// (0,0,0), so every key compares on the same three fields.
        /// </summary>
        private struct ColorCacheKey
        {
            private double[] m_dRefls;
            private EIllumObs m_eIllumObs;
            private CIELABCOORD m_tLab;

            public ColorCacheKey(double[] dRefls, EIllumObs eIllumObs)
            {
                m_dRefls = dRefls;
                m_eIllumObs = eIllumObs;
                m_tLab = new CIELABCOORD(0, 0, 0);
            }

            public ColorCacheKey(CIELABCOORD tLab, EIllumObs eIllumObs)
            {
                m_tLab = tLab;
                m_eIllumObs = eIllumObs;
                m_dRefls = new double[0];
            }

            /// <summary>
            /// Equal only when the reflectance arrays match under Compare.ArrayOneDimension, the
            /// Lab values are equal and the illuminant/observer is the same.
            /// </summary>
            public override bool Equals(object obj)
            {
                ColorCacheKey objRight = (ColorCacheKey)obj;

                return (Compare.ArrayOneDimension(m_dRefls, objRight.m_dRefls) &&
                        m_tLab.Equals(objRight.m_tLab) &&
                        m_eIllumObs == objRight.m_eIllumObs);
            }

            /// <summary>
            /// XORs the hash of each reflectance, the Lab hash and the enum's integer value. XOR
            /// ignores element order, so arrays that differ only in order share a hash and are told
            /// apart by Equals.
            /// </summary>
            public override int GetHashCode()
            {
                int hash = 0;

                foreach (double dRefl in m_dRefls)
                {
                    hash ^= dRefl.GetHashCode();
                }
                hash ^= m_tLab.GetHashCode();
                hash ^= (int)m_eIllumObs;

                return hash;
            }
        }

        /// <summary>
        /// Maps boxed ColorCacheKey values to boxed Color values, using the Equals and GetHashCode
        /// overrides above for lookup.
        /// </summary>
        private Hashtable m_colorCache;

        #region Constructors

        public ColorCache()
        {
            m_colorCache = new Hashtable();
        }
        #endregion // Constructors

        #region Methods

        public void Clear()
        {
            m_colorCache.Clear();
        }

        public bool ContainsColor(double[] dRefls, EIllumObs eIllumObs)
        {
            ColorCacheKey objKey = new ColorCacheKey(dRefls, eIllumObs);

            return m_colorCache.ContainsKey(objKey);
        }

        public bool ContainsColor(CIELABCOORD tLab, EIllumObs eIllumObs)
        {
            ColorCacheKey objKey = new ColorCacheKey(tLab, eIllumObs);

            return m_colorCache.ContainsKey(objKey);
        }

        /// <summary>
        /// A missing key yields null from the Hashtable, and unboxing null to Color throws
        /// NullReferenceException, so ContainsColor must be true first.
        /// </summary>
        public Color GetColor(double[] dRefls, EIllumObs eIllumObs)
        {
            ColorCacheKey objKey = new ColorCacheKey(dRefls, eIllumObs);

            return (Color)m_colorCache[objKey];
        }

        public Color GetColor(CIELABCOORD tLab, EIllumObs eIllumObs)
        {
            ColorCacheKey objKey = new ColorCacheKey(tLab, eIllumObs);

            return (Color)m_colorCache[objKey];
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException if an equal key is already stored.
        /// </summary>
        public void AddColor(double[] dRefls, EIllumObs eIllumObs, Color color)
        {
            ColorCacheKey objKey = new ColorCacheKey(dRefls, eIllumObs);

            m_colorCache.Add(objKey, color);
        }

        public void AddColor(CIELABCOORD tLab, EIllumObs eIllumObs, Color color)
        {
            ColorCacheKey objKey = new ColorCacheKey(tLab, eIllumObs);

            m_colorCache.Add(objKey, color);
        }
        #endregion // Methods
    }
}
