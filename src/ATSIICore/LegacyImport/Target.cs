using System;
using System.Collections;

namespace ATSIICore.LegacyImport
{
    /// <summary>
    ///  -Basis of a target
    ///  -A hash of a hash
    /// the outer hash is made up of a bunch of TargetColors and the target ColorData
    /// the TargetColor has a hash of TarTols and a ColorData
    /// The TargetColor acts as container for the color as well as tols
    /// </summary>
    [Serializable]
    public abstract class Target
    {
        //member data
        private Hashtable m_hashtable;

        /// <summary>
        /// Entries are untyped, so readers must cast keys and values. The setter replaces the whole
        /// table.
        /// </summary>
        public Hashtable Hashtable
        {
            get { return m_hashtable; }
            set { m_hashtable = value; }
        }
    }
}
