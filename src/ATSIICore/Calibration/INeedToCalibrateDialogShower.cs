/*
 * Shows a calibration prompt, given the last calibration time and a snooze count, and returns the
 * chosen ECalibrationAction.
 */
using System;

namespace ATSIICore.Calibration
{
    public interface INeedToCalibrateDialogShower
    {
        ECalibrationAction PopUpCalibrationDialog(DateTime dtLastCalibratedTime, int snoozeCount);
    }

}
