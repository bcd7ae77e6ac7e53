/*
 * Serializable target subclass holding a gray balance color and a readonly delta E attribute type.
 */
using System;

namespace ATSIICore.LegacyImport
{
    [Serializable]
    public class TargetGrayBalance : Target
    {
        //member data
        private TargetColor
            m_graybalanceColor;

        private readonly EAttributeType
            m_deltaEAttType;
    }
}
