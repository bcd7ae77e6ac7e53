/*
 * Lazily creates one shared CMModeState seeded from the file's stored flag; later calls return
 * that instance and ignore their argument.
 */
using ATSIICore;

namespace ATSII.ContinuousMeasurement
{
    public abstract class CMModeStateFactory
    {
        private static CMModeState _cmModeState;

        public static CMModeState CreateCMModeState(ATS2IniFile ats2INIFile)
        {
            if (_cmModeState == null)
            {
                _cmModeState = new CMModeState(ats2INIFile.IsContinuousMeasurementModeOn(), ats2INIFile);
            }

            return _cmModeState;
        }
    }
}
