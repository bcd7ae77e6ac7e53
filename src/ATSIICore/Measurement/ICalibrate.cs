/*
 * Sets up and runs calibration, gives the last calibration time, and raises a success event.
 */
using System;

namespace ATSIICore.Measurement
{
    public interface ICalibrate
    {
		  bool SetupCalibration();
		  bool Calibrate();
		  DateTime GetLastCalibratedTime();

		  event AlraLio.Utility.GenericEventHandler CalibrationSucceeded;
    }
}
