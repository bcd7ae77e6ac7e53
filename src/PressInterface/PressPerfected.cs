/*
 * Builds the perfecting press classes in two layers: PressSuperPerfected adds a direction flag for
 * bottom zones to Press, and PressPerfected adds a tumbler location on top of that. PressUtility
 * treats any object of these classes as perfected through its class test. For perfecting and
 * reverse perfecting types it reads TumblerLocation by casting to PressPerfected.
 */
namespace PressInterface
{
    public class PressSuperPerfected : Press
    {
        internal PressSuperPerfected(string strPressName, string strComments, EPressType ePressType,
            int iInkUnits,
            double dZoneWidth,
            double dAlleyZoneWidth,
            int iNumberOfZone,
            bool bUseTopZoneAscending,
            bool bUseBottomZoneAscending):
            base(strPressName, strComments, ePressType, iInkUnits, dZoneWidth, dAlleyZoneWidth, iNumberOfZone, bUseTopZoneAscending)
{
            // The bottom flag is stored here; the top flag and all other settings go through the
            // Press constructor.
            this.m_bUseBottomZoneAscending = bUseBottomZoneAscending;
        }

        protected PressSuperPerfected()
        {
        }

        public bool UseBottomZoneAscending()
        {
            return m_bUseBottomZoneAscending;
        }

        public void SetBottomZoneAscending(bool bUseBottomZoneAscending)
        {
            m_bUseBottomZoneAscending = bUseBottomZoneAscending;
        }

        protected bool m_bUseBottomZoneAscending;
    }

    public class PressPerfected : PressSuperPerfected
    {
        internal PressPerfected(string strPressName, string strComments, EPressType ePressType,
            int iInkUnits,
            double dZoneWidth, 
            double dAlleyZoneWidth, 
            int iNumberOfZone,
            bool bUseTopZoneAscending, 
            bool bUseBottomZoneAscending,
            int iTumblerLocation):
            base(strPressName, strComments, ePressType, iInkUnits, dZoneWidth, dAlleyZoneWidth, iNumberOfZone, bUseTopZoneAscending, bUseBottomZoneAscending)
        {
            this.m_iTumblerLocation = iTumblerLocation;
        }

        protected PressPerfected()
        {
        }

        /// <summary>
        /// Not range checked; PressUtility subtracts it from the ink unit count to split units
        /// between sides.
        /// </summary>
        public virtual int TumblerLocation
        {
            get
            {
                return m_iTumblerLocation;
            }
            set
            {
                m_iTumblerLocation = value;
            }
        }
        protected int m_iTumblerLocation;
    }
}
