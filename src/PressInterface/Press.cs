/*
 * Holds the settings of one press (name, comments, type, ink unit count, zone widths, zone count
 * and top-zone direction) behind getters and setters that store and return values without checks.
 * PressSize derives the total width from the zone settings. The class is the base that
 * PressFactory picks subclasses of for perfecting types. PressUtility reads the type and ink units
 * from it to work out ink well counts per side.
 */
using System;

namespace PressInterface
{
    /// <summary>
    /// Serializable, so all the protected fields below make up the serialized state.
    /// </summary>
    [Serializable]
    public class Press : IPress
    {

        #region Constructors

        /// <summary>
        /// Internal, so code outside the assembly can't call it; PressFactory.Create passes its
        /// arguments straight through.
        /// </summary>
        internal Press(string strPressName, string strComments, EPressType ePressType,
            int iInkUnits,
            double dZoneWidth,
            double dAlleyZoneWidth,
            int iNumberOfZones,
            bool bUseTopZoneAscending)
        {
            m_strPressName = strPressName;
            m_ePressType = ePressType;
            m_bUseTopZoneAscending = bUseTopZoneAscending;
            m_dZoneWidth = dZoneWidth;
            m_dAlleyZoneWidth = dAlleyZoneWidth;
            m_iNumberOfZones = iNumberOfZones;
            m_iInkUnits = iInkUnits;
            m_strComments = strComments;
        }

        /// <summary>
        /// Leaves every field at its initializer: name and comments null, widths and counts zero,
        /// and PressID -1.
        /// </summary>
        protected Press()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts at -1 from the field initializer, and neither constructor sets it, so callers
        /// assign it after creation.
        /// </summary>
        public int PressID
        {
            get { return m_iPressID; }

            set { m_iPressID = value; }
        }

        public string GetPressName()
        {
            return m_strPressName;
        }

        public virtual void SetPressName(string strPressName)
        {
            this.m_strPressName = strPressName;
        }

        public virtual EPressType GetPressType()
        {
            return m_ePressType;
        }

        public string GetPressComments()
        {
            return m_strComments;
        }

        public void SetPressComments(string strComments)
        {
            m_strComments = strComments;
        }

        public virtual int GetInkUnits()
        {
            return m_iInkUnits;
        }

        public virtual void SetInkUnits(int iNumberOfUnits)
        {
            m_iInkUnits = iNumberOfUnits;
        }

        public virtual bool UseTopZoneAscending()
        {
            return m_bUseTopZoneAscending;
        }

        public void SetTopZoneAscending(bool b)
        {
            m_bUseTopZoneAscending = b;
        }


        #endregion 

        #region IPress Members

        public virtual double ZoneWidth
        {
            get
            {
                return m_dZoneWidth;
            }
            set
            {
                m_dZoneWidth = value;
            }
        }

        public virtual double AlleyZoneWidth
        {
            get
            {
                return m_dAlleyZoneWidth;
            }
            set
            {
                m_dAlleyZoneWidth = value;
            }
        }

        /// <summary>
        /// The outer two zones count at the alley width and all inner zones at the regular width;
        /// with two or fewer zones every zone is an alley zone. Example: 4 zones, zone width 30,
        /// alley 50 gives 2*50 + 2*30 = 160; 1 zone gives 50; 0 zones gives 0. It reads through the
        /// virtual properties, so overrides of them change the result.
        /// </summary>
        public virtual double PressSize
        {
            get
            {
                int i = ZoneCount;
                if (i <= 2)
                    return i * AlleyZoneWidth;
                else
                    return 2.0 * AlleyZoneWidth + (i - 2) * ZoneWidth;
            }
        }

        public virtual int ZoneCount
        {
            get
            {
                return m_iNumberOfZones;
            }
            set
            {
                m_iNumberOfZones = value;
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Decided by the type value alone, so every value other than PRESS_NONPERFECTED, PRESS_MAX
        /// included, counts as perfected; PressUtility instead tests the object's class.
        /// </summary>
        public static bool IsPerfectedPress(EPressType ePressType)
        {
            return ePressType != EPressType.PRESS_NONPERFECTED;
        }

        #endregion

        #region Protected Members
        protected string m_strPressName = null;
        protected EPressType m_ePressType;
        protected bool m_bUseTopZoneAscending;
        protected double m_dZoneWidth = 0.0;
        protected double m_dAlleyZoneWidth = 0.0;
        protected int m_iNumberOfZones = 0;
        protected string m_strComments = null;
        protected int m_iInkUnits = 0;
        protected int m_iPressID = -1;

        #endregion

    }
}
