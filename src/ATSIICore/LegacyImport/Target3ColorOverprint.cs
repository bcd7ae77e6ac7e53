/*
 * Serializable target subclass holding an overprint color and a delta E attribute type.
 */
namespace ATSIICore.LegacyImport
{
    [System.Serializable]
    public class Target3ColorOverprint : Target
    {
        private TargetColor
            m_overprintColor;

        private EAttributeType
            m_deltaEAttType;
    }
}
