/*
 * Holds the continuous measurement mode flag, writes every change to the ATS2IniFile and then
 * notifies the registered handlers.
 */
using ATSIICore;
using AlraLio.Utility;

namespace ATSII.ContinuousMeasurement
{
    public class CMModeState : ICMModeState
    {
        private readonly ATS2IniFile _ats2INIFile;
        private bool m_state;
        private GenericEventHandler _addCMModeChangeHandler;

        public CMModeState(bool state, ATS2IniFile ats2INIFile)
        {
            m_state = state;
            _ats2INIFile = ats2INIFile;
        }

        /// <summary>
        /// The base CMModeEnabled setter uses _ats2INIFile, which this constructor leaves null; the
        /// property is virtual, so a derived class can replace it.
        /// </summary>
        protected CMModeState()
        {
        }

        public virtual bool CMModeEnabled
        {
            get
            {
                return m_state;
            }
            set
            {
                // The field is updated first so that handlers fired below read the new value; the
                // file is written and the handlers fire even when the value is unchanged.
                m_state = value;
                _ats2INIFile.SetContinuousMeasurementModeOn(m_state);
                GenericEventHandlerHelper.FireEvent(_addCMModeChangeHandler);
            }
        }

        public void AddCMModeChangeHandler(GenericEventHandler ev)
        {
            _addCMModeChangeHandler += ev;
        }
    }
}
