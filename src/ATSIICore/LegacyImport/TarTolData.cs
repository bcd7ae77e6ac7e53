/*
 * Holds a target value with its action and control tolerances as a serializable, read-only record;
 * the shown code never assigns the fields, so they stay zero unless deserialization fills them.
 */
using System;

namespace ATSIICore.LegacyImport
{
    [Serializable]
    public class TarTolData
    {
        #region Getters & Setters

        public virtual double ActionTolerance
        {
            get { return m_dActionTolerance; }
        }

        public virtual double ControlTolerance
        {
            get { return m_dControlTolerance; }
        }

        public virtual double Target
        {
            get { return m_dTarget; }
        }
        #endregion

        #region Variables
        private double m_dActionTolerance;
        private double m_dControlTolerance;
        private double m_dTarget;
        #endregion
    }
}
