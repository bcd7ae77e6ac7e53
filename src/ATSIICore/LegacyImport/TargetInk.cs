using System;
using System.Collections;

namespace ATSIICore.LegacyImport
{
    /// <summary>
    /// All fields come from the legacy stream and none can be set afterwards.
    /// </summary>
    [Serializable]
    public class TargetInk : Target
    {
        #region Getters & Setters
        public TargetColor TargetColor
        {
            get { return m_solidColor; }
        }

        /// <summary>
        /// Returns the stored table itself, so caller edits change this target. Keys must be cast
        /// to int and values to TargetColor.
        /// </summary>
        public Hashtable TintHash
        {
            get { return m_tintHash; }
        }

        public EAttributeType DeltaEAttType
        {
            get { return m_deltaEAttType; }
        }

        /// <summary>
        /// The stored object must be serializable for the file to load.
        /// </summary>
        public IValidPrintContrast ValidPrintContrast
        {
            get { return m_validPrintContrast; }
        }
        #endregion

        #region Variables
        // target color
        private TargetColor m_solidColor;

        // key is an integer that represents the screening between 0 and 100
        // value is a TargetColor that belongs to that screening
        private Hashtable m_tintHash;

        // delta e attribute - used for delta e calculations
        private EAttributeType m_deltaEAttType;

        //valid print contrast
        private IValidPrintContrast m_validPrintContrast;
        #endregion
    }
}
