/*
 * Identifies one spot color of a profiling target by an index, a library name and a color name.
 * Objects of this type fill ProfilingTargetItem's spot-color list, and like that item the type is
 * marked Serializable.
 */
using System;

namespace ATSIICore.Profiling
{
    [Serializable]
    public class SpotColor
    {
        private int m_nIdx;
        private string m_strLibName;
        private string m_strClrName;

        /// <summary>
        /// Marks an unset spot color: index -1 and both names set to not defined.
        /// </summary>
        public SpotColor()
        {
            m_nIdx = -1;
            m_strLibName = "not defined";
            m_strClrName = "not defined";
        }

        /// <summary>
        /// Stores the arguments as given; null names are not checked.
        /// </summary>
        public SpotColor(int nIdx, string strLibName, string strClrName)
        {
            m_nIdx = nIdx;
            m_strLibName = strLibName;
            m_strClrName = strClrName;
        }

        #region properties

        public int Idx
        {
            get
            {
                return m_nIdx;
            }
            set
            {
                m_nIdx = value;
            }
        }

        public string LibName
        {
            get
            {
                return m_strLibName;
            }
            set
            {
                m_strLibName = value;
            }
        }


        public string ClrName
        {
            get
            {
                return m_strClrName;
            }
            set
            {
                m_strClrName = value;
            }
        }

        #endregion // properties


    }
}
