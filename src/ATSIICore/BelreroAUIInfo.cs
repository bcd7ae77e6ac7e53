/*
 * Supplies a fixed license state to the AUI interface. The license always reads as licensed with
 * no remaining days, and registration and the license setters do nothing. Only the application
 * level is kept and can be changed.
 */
using System;
using AlraLio.Utility.AUI;

namespace ATSIICore
{
    public class BelreroAUIInfo : IAUIInfo
    {
        #region Variable and Object Members

        private int m_iAppLevel;

        #endregion

        #region Constructors

        public BelreroAUIInfo(int iAppLevel)
        {
            m_iAppLevel = iAppLevel;
        }

        #endregion

        #region Properties

        public ELicenseStatus LicenseStatus
        {
            get
            {
                return ELicenseStatus.LICENSED;
            }
            set
            {
                // nothing to do
            }
        }

        public string RemainingDays
        {
            get
            {
                return "";
            }
            set
            {
                // nothing to do
            }
        }

        public void Register(string strLicenseKey)
        {
            // nothing to do
        }

        /// <summary>
        /// The one piece of real state: it starts as the constructor argument, and each later set
        /// overwrites it.
        /// </summary>
        public int AppLevel
        {
            get
            {
                return m_iAppLevel;
            }

            set
            {
                m_iAppLevel = value;
            }
        }

        #endregion
    }
}
