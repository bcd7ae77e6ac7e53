/*
 * Runs a spot measurement behind a wait dialog and packages the task's results as a single
 * HandheldData inside an EventHandheld. The wait shower is handed the task; afterwards the
 * reflectances, density and calibration space are read back from the task. Any exception is shown
 * in an error box and Run returns null, so callers must handle a null event.
 */
using System;
using System.Collections.Generic;
using GenericGUI;
using Handheld;
using AlraLio.ColorEnumerations;

namespace ATSIICore.SpotMeasurement
{
    public class CapricornSpotMeasurementRunner
    {
        private readonly ICapricornSpotMeasurementLongTask _task;
        private readonly ShowerWaitDialog _waitShower;

        public CapricornSpotMeasurementRunner(ICapricornSpotMeasurementLongTask task, ShowerWaitDialog waitShower)
        {
            _task = task;
            _waitShower = waitShower;
        }

        protected CapricornSpotMeasurementRunner() { }

        public virtual EventHandheld Run()
        {
            try
            {
                PerformSpotMeasurement();

                List<HandheldData> myReflectanceData = new List<HandheldData> { 
                    new HandheldData(_task.GetSpotMeasurementReflectances(), _task.GetMeasuredDensity(), _task.GetCalSpaceType(), DeviceMeasurementCondition.M0, GetDensitometricMeasurementCondition()) };

                return new EventHandheld(myReflectanceData);
            }
            catch (Exception ex)
            {
                ((Shower)_waitShower).PopupErrorMessageBox(ex);
            }

            return null;
        }

        /// <summary>
        /// Polarized density results are tagged P0 and all others M0; the device condition passed
        /// alongside is always M0.
        /// </summary>
        private DeviceMeasurementCondition GetDensitometricMeasurementCondition()
        {
            if (!_task.IsPolarizedDensity())
            {
                return DeviceMeasurementCondition.M0;
            }

            return DeviceMeasurementCondition.P0;
        }

        private void PerformSpotMeasurement()
        {
            _waitShower.ShowWaitDialog((ILongTask)_task, null, ResourceBundleATSIICore.GetResourceBundle().GetString("Conducting Spot Measurement"));
        }
    }
}
