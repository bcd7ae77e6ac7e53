using System;

namespace ATSIICore.LegacyImport
{
    /// <summary>
    /// Like the other targets, filled only by deserialization and exposed read-only.
    /// </summary>
    [Serializable]
    public class TargetOverprint : Target
    {
        #region Getters & Setters
        public TargetColor OverprintColor
        {
            get { return m_overprintColor; }
        }

        /// <summary>
        /// Decides how DeltaE is computed for the stored overprint composition.
        /// </summary>
        public EAttributeType DeltaEAttType
        {
            get { return m_deltaEAttType; }
        }
        #endregion

        #region Variables
        //member data
        private TargetColor m_overprintColor;

        //we will always have the overprint composition, this attribute determines
        //how the DeltaE must be calculated for the target.
        private EAttributeType m_deltaEAttType;
        #endregion
    }
}
