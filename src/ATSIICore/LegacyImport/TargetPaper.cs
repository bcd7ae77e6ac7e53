/*
 * Serializable target for the paper color, exposing that TargetColor and the delta E attribute
 * type through read-only getters over fields this class never assigns.
 */
using System;

namespace ATSIICore.LegacyImport
{
    [Serializable]
    public class TargetPaper : Target
    {
        #region Getters & Setters
        public TargetColor TargetColor
        {
            get { return m_paperColor; }
        }

        public EAttributeType DeltaEAttType
        {
            get { return m_deltaEAttType; }
        }
        #endregion

        #region Variables
        // member data
        private TargetColor m_paperColor;

        private EAttributeType m_deltaEAttType;
        #endregion
    }
}
