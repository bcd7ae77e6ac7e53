/*
 * Decides before each measurement whether the instrument must be calibrated first. It asks the
 * user through an INeedToCalibrateDialogShower and, when they choose to calibrate, runs the
 * calibration inside a wait dialog and reports the outcome. CheckForCalibration is the entry
 * point: OnNewJob arms a one-shot new-job trigger, and the ActionReminderTimer built from the INI
 * options supplies the time-based trigger. The snooze count grows each time the user chooses to
 * scan instead. A successful Calibrate resets the reminder and the snooze count, and
 * NeedToCalibrateDialogShower turns a high snooze count into a prompt that no longer offers
 * scanning.
 */
using System;
using System.Drawing;
using System.Reflection;
using GenericGUI;
using ATSIICore.Util;
using ATSIICore.Measurement;
using AlraLio.Localization;
using AlraLio.Utility;
using AlraLio.Utility.Timers;

namespace ATSIICore.Calibration
{
    /// <summary>
    /// Monitors when a calibration is needed and triggers the calibration process
    /// </summary>
    public class CalibrationMonitor : ICalibrationChecker
    {
        /// <summary>
        /// Built once in the constructor from the INI interval and snooze settings. StartSnooze
        /// sets its snooze, and any successful calibration turns the snooze off.
        /// </summary>
        private AlraLio.Utility.Timers.ActionReminderTimer m_calReminder;
        private readonly ShowerWaitDialog m_shower;
        private readonly INeedToCalibrateDialogShower m_needToCalibrateDialogShower;
        readonly ICalibrate m_instrumentCalibrator;
        /// <summary>
        /// Set by OnNewJob and cleared by the next CheckForCalibration that reaches the prompt, so
        /// a new job triggers at most one prompt.
        /// </summary>
        private bool m_bIsNewJob;
        readonly bool m_bCalibrateOnNewJob;
        readonly IReconnectConnection m_ethernetConnection;
        /// <summary>
        /// Counts how many times the user chose to scan instead of calibrating. It is passed to the
        /// dialog shower, which forces calibration once the count exceeds 2, and only a successful
        /// Calibrate call sets it back to 0.
        /// </summary>
        private int m_numOfSnooze;
        private readonly TestableApplicationOptions _testableApplicationOptions;
	    private readonly ILEDController _ledController;
	    private readonly ICapricornMeasurementMode _measurementMode;
        private readonly PressToolOptionsFromIniFile _pressToolOptionsFromINIFile;

        /// <summary>
        /// Supplies a fresh TestableApplicationOptions; the other constructor accepts one, so the
        /// IsCapricorn branch can be chosen from outside.
        /// </summary>
        public CalibrationMonitor(ICalibrate instrumentCalibrator, IReconnectConnection reconnectConnection, ShowerWaitDialog shower, bool bCalibrateOnNewJob, ILEDController ledController,
                                  ICapricornMeasurementMode measurementMode, PressToolOptionsFromIniFile pressToolOptionsFromINIFile, INeedToCalibrateDialogShower needToCalibrateDialogShower) 
            : this(instrumentCalibrator, reconnectConnection, shower, bCalibrateOnNewJob, new TestableApplicationOptions(), ledController, measurementMode, pressToolOptionsFromINIFile, needToCalibrateDialogShower)
        {
        }

	    public CalibrationMonitor(ICalibrate instrumentCalibrator, IReconnectConnection reconnectConnection, ShowerWaitDialog shower, bool bCalibrateOnNewJob, 
                                  TestableApplicationOptions testableApplicationOptions, ILEDController ledController, ICapricornMeasurementMode measurementMode,
                                  PressToolOptionsFromIniFile pressToolOptionsFromINIFile, INeedToCalibrateDialogShower needToCalibrateDialogShower)
        {
            // Only the calibrator and the shower are checked; the other dependencies are stored as
            // given, and pressToolOptionsFromINIFile is dereferenced below to build the timer.
            if (instrumentCalibrator == null)
            {
                throw new ArgumentNullException("instrumentCalibrator");
            }
            if (shower == null)
            {
                throw new ArgumentNullException("shower");
            }

            m_bCalibrateOnNewJob = bCalibrateOnNewJob;
            _testableApplicationOptions = testableApplicationOptions;
	        _ledController = ledController;
	        _measurementMode = measurementMode;
            _pressToolOptionsFromINIFile = pressToolOptionsFromINIFile;
            m_instrumentCalibrator = instrumentCalibrator;
            m_ethernetConnection = reconnectConnection;
            m_shower = shower;

            m_calReminder = new ActionReminderTimer(_pressToolOptionsFromINIFile.GetCalIntervalMinutes(), _pressToolOptionsFromINIFile.GetCalSnooze());
            m_needToCalibrateDialogShower = needToCalibrateDialogShower;

            // Subscribing to the calibrator's event means a success reported through the
            // calibrator also turns off the snooze; this handler leaves m_numOfSnooze unchanged.
            m_instrumentCalibrator.CalibrationSucceeded += ClearCalibrarionSnooze;
        }

        private void ClearCalibrarionSnooze()
        {
            m_calReminder.TurnOffSnooze();
        }

        // This default constructor is for Rhino
        protected CalibrationMonitor()
        {
        }

        /// <summary>
        /// Call this when a new job(PP file) is opened or a new measurement conditions are selected by the user
        /// </summary>
        public void OnNewJob()
        {
            // When bCalibrateOnNewJob was false, new jobs never force a prompt and only the timer
            // can.
            if (m_bCalibrateOnNewJob)
            {
                m_bIsNewJob = true;
            }
        }

        /// <summary>
        /// Checks the calibration timeout and the job state to see if a calibration needs to be performed before allowing a new steller measurement
        /// </summary>
        /// <returns>True if a measurement is allowed to continue</returns>
        public virtual bool CheckForCalibration()
        {
            DateTime dtLastCalibratedDateTime = m_instrumentCalibrator.GetLastCalibratedTime();

            // Without a connection the measurement goes ahead with no prompt, and a pending
            // new-job flag stays set for a later check.
            if (!m_ethernetConnection.IsConnected())
            {
                // don't pop up when no connection
                return true;
            }

            // Example: with bCalibrateOnNewJob true, calling OnNewJob makes the next connected
            // check prompt whatever the timer says. The flag is cleared before the prompt, so a
            // cancelled prompt does not come back on the following check.
            if (m_bIsNewJob || m_calReminder.IsItTimeForAction(DateTime.Now, dtLastCalibratedDateTime))
            {
                // reset job
                m_bIsNewJob = false;

                ECalibrationAction calibrationType = m_needToCalibrateDialogShower.PopUpCalibrationDialog(dtLastCalibratedDateTime, m_numOfSnooze);
                
                // After any calibrate attempt, successful or not, the method returns false, so the
                // pending measurement is not taken and the user has to measure again.
                if (calibrationType == ECalibrationAction.CALIBRATE)
		        {
			        // Need to ensure that calibrate action is not triggered by switching the station to press mode
			        // This was introduced to get around issues with hand calibration
                    EStationButtonMode priorMode = _measurementMode.StationButtonMode;
			        // The finally block restores priorMode on every exit path, including the early
			        // return when SetupCalibration fails and any exception thrown during
			        // calibration.
			        try
			        {
				        _measurementMode.StationButtonMode = EStationButtonMode.CALIBRATE;
                        if (!m_instrumentCalibrator.SetupCalibration())
                        {
                            return false;
                        }
                        
                        // The wait dialog receives this monitor as the task argument.
                        // CalibrationLongTask.DoTask casts it back and calls Calibrate, and the
                        // result is read only after ShowWaitDialog returns.
                        CalibrationLongTask calibrationLongTask = new CalibrationLongTask();
                        m_shower.ShowWaitDialog(calibrationLongTask, this, ResourceBundleATSIICore.GetResourceBundle().GetString("Calibrating"));

                        if (calibrationLongTask.IsCalibrationSuccess())
                        {
                            if (_testableApplicationOptions.IsCapricorn)
                            {
                                Image closeTileImage = GetCloseCalibrationTileImage();

                                m_shower.PopupMessageBoxWithImage(ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration was successfully completed. To protect the calibration plaque, please position the calibration plaque protective cover back in place."), ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration"), closeTileImage);
                            }
                            else
                            {
                                m_shower.PopupMessageBox(ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration Success."));
                            }
                        }
                        else
                        {
							// The LED is in the error state while the failure message is shown and
							// is set back to the default state after that call returns.
							_ledController.SetCalibrationErrorState();
                            m_shower.PopupMessageBox(ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration Failed.  Please verify calibration plaque is clean and try again."));

							_ledController.SetDefaultState();
                        }

                        return false;
			        }
			        finally
			        {
				        _measurementMode.StationButtonMode = priorMode;
			        }
		        }
		        else if (calibrationType == ECalibrationAction.SCAN)
		        {
			        // the user is scanning with out changing states. 
			        StartSnooze();
                    // Scanning lets this measurement proceed and starts a snooze from now; the
                    // incremented count moves the user closer to the forced prompt.
                    return true;
                }
                else
                {
                    // Reached for CANCEL or any other action: the measurement is blocked without
                    // calibrating.
                    return false;
                }
            }

            // continue the measurement 
            return true;
        }

        /// <summary>
        /// Loads the embedded TileClosed.png resource, or returns null when the assembly does not
        /// contain it.
        /// </summary>
        private static Image GetCloseCalibrationTileImage()
        {
            var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ATSIICore.TileClosed.png");
            Image colorPatchImage = null;
            if (resourceStream != null)
            {
                colorPatchImage = Image.FromStream(resourceStream);
            }

            return colorPatchImage;
        }

        /// <summary>
        /// Start snooze when a user clicks the scan on unregistered device 
        /// </summary>
        private void StartSnooze()
        {
            m_calReminder.SetSnooze(DateTime.Now);
            m_numOfSnooze++;
        }

        /// <summary>
        /// Lets ShowWaitDialog run Calibrate. m_bCalSuccess stays false until DoTask finishes with
        /// success, so IsCalibrationSuccess reports false if DoTask never ran.
        /// </summary>
        private class CalibrationLongTask : ILongTask
        {
            private bool m_bCalSuccess;

            public void DoTask(object obj)
            {
                var calMonitor = (CalibrationMonitor) obj;
                m_bCalSuccess = calMonitor.Calibrate();
            }

            public bool IsCalibrationSuccess()
            {
                return m_bCalSuccess;
            }
        }

        private void ResetCalibrationReminder()
        {
            m_calReminder.TurnOffSnooze();
            m_numOfSnooze = 0;
        }

        /// <summary>
        /// Calls the instrument calibration
        /// </summary>
        /// <returns>True if the calibration succeeds</returns>
        public bool Calibrate()
        {
            // Only a successful calibration clears the snooze and resets the snooze count to 0; on
            // failure both stay as they were.
            if (m_instrumentCalibrator.Calibrate())
            {
                ResetCalibrationReminder();
                return true;
            }
            return false;
        }
    }

    public class NeedToCalibrateDialogShower : INeedToCalibrateDialogShower
    {
        private readonly ShowerWaitDialog m_shower;
        private readonly bool m_bForceCalibration;

        public NeedToCalibrateDialogShower(ShowerWaitDialog shower, bool bForceCalibration)
        {
            m_shower = shower;
            m_bForceCalibration = bForceCalibration;
        }

        public ECalibrationAction PopUpCalibrationDialog(DateTime dtLastCalibratedTime, int snoozeCount)
        {
            ResourceBundle resBundle = ResourceBundleATSIICore.GetResourceBundle();

            // Example: after three SCAN choices snoozeCount is 3, so the prompt offers only OK
            // (CALIBRATE) or close (CANCEL). With counts 0 to 2 and no forcing, the yes/no prompt
            // is shown instead, and answering no means SCAN.
            if (m_bForceCalibration || snoozeCount > 2)
            {
                if (m_shower.PopupOkCloseMessageBoxWithTitle(
                    String.Format(resBundle.GetString("You need to calibrate your instrument to ensure accurate results. The last calibration was done at: {0}. You must calibrate in order to take the next measurement."),
                                    dtLastCalibratedTime),
                                    resBundle.GetString("Calibrate Instrument")))
                {
                    return ECalibrationAction.CALIBRATE;
                }
                return ECalibrationAction.CANCEL;
            }
            if (m_shower.PopupYesNoMessageBox(
                    String.Format(resBundle.GetString("You need to calibrate your instrument to ensure accurate results. The last calibration was done at: {0}. Do you want to calibrate your instrument now?"),
                                    dtLastCalibratedTime),
                                    resBundle.GetString("Calibrate Instrument")))
            {
                return ECalibrationAction.CALIBRATE;
            }
            return ECalibrationAction.SCAN;
        }
    }
}
