/*
 * Links an instrument connection dialog to its model. The constructor subscribes handlers to the
 * view's events and then sets up the view from the model's state. Each handler runs one model
 * operation (connect, disconnect, vacuum off, measure paper, calibrate, reference check), reports
 * the outcome through message boxes, and ends with UpdateView so the enabled flags follow
 * model.Connected. Slow operations are wrapped in nested ILongTask classes: ShowWaitDialog
 * receives the task and the model, DoTask casts the model and stores the result, and the handler
 * reads that result only after ShowWaitDialog returns.
 */
namespace ATSIICore.Connection.Instrument
{
    using System;
    using GenericGUI;
    using AlraLio.ColorEnumerations;
    using AlraLio.Help.UI;

    /// <summary>The intelli trax connection controller.</summary>
    public class IntelliTraxConnectionController
    {
        #region Member Variables

        /// <summary>
        /// Holds connection state, instrument name and port, and performs every instrument
        /// operation; it is also the object handed to each long task.
        /// </summary>
        private readonly IIntelliTraxConnectionModel m_model;

        /// <summary>
        /// Raises the user events handled below and receives the enabled flags set by UpdateView.
        /// </summary>
        private readonly IIntelliTraxConnectionView m_view;

        /// <summary>
        /// Runs long tasks behind wait dialogs and shows every message, question and error box in
        /// this controller.
        /// </summary>
        private readonly ShowerWaitDialog m_shower;

        /// <summary>
        /// Turns the reference-check report text into a file name; an empty name means nothing is
        /// shown.
        /// </summary>
        private readonly CalibrationCheckReportGenerator m_calibrationCheckReportGenerator;

        /// <summary>
        /// Displays the generated reference report file.
        /// </summary>
        private readonly HelpShower m_helpShower;
        /// <summary>
        /// IsCapricorn changes the calibration flow (no confirmation, image message); IsDensityOnly
        /// shortens the reference-check messages.
        /// </summary>
        private readonly TestableApplicationOptions _testableApplicationOptions;
        /// <summary>
        /// Switched to the calibration error state only while the calibration failure message is
        /// shown.
        /// </summary>
        private readonly ILEDController _ledController;
        /// <summary>
        /// Its StationButtonMode is set to CALIBRATE for the length of OnCalibrate and then
        /// restored.
        /// </summary>
        private readonly ICapricornMeasurementMode _measurementMode;
        /// <summary>
        /// Supplies the system cal space that DisplayWarningIfCalSpaceMismatch compares with the
        /// reference card.
        /// </summary>
        private readonly Util.IMeasurementOptions _measurementOptions;

        #endregion

        #region Interface

        /// <summary>Initializes a new instance of the <see cref="IntelliTraxConnectionController"/> class.</summary>
        protected IntelliTraxConnectionController()
        {
        }

        /// <summary>The constructor.</summary>
        /// <param name="model">The model</param>
        /// <param name="view">The view</param>
        /// <param name="shower">The shower</param>
        /// <param name="calibrationCheckReportGenerator">The calibration check report generator</param>
        /// <param name="helpShower">The help shower</param>
        /// <param name="testableApplicationOptions">The testable application options.</param>
        /// <param name="ledController">The LED controller</param>
        /// <param name="measurementMode">The measurement mode</param>
        /// <param name="measurementOptions">The measurement options</param>
        public IntelliTraxConnectionController(IIntelliTraxConnectionModel model, IIntelliTraxConnectionView view, ShowerWaitDialog shower, CalibrationCheckReportGenerator calibrationCheckReportGenerator, HelpShower helpShower, TestableApplicationOptions testableApplicationOptions, ILEDController ledController, ICapricornMeasurementMode measurementMode, Util.IMeasurementOptions measurementOptions)
        {
            m_model = model;

            m_view = view;

            m_shower = shower;

            m_calibrationCheckReportGenerator = calibrationCheckReportGenerator;

            m_helpShower = helpShower;

            _testableApplicationOptions = testableApplicationOptions;
            _ledController = ledController;
            _measurementMode = measurementMode;
            _measurementOptions = measurementOptions;

            // Handlers are attached before the first refresh, so any event raised from then on is
            // already routed.
            InitializeListeners();

            // Sets the initial button states and copies the model's name and port into the view.
            UpdateView();
        }

        #endregion

        #region Private Member Functions

        /// <summary>The InitializeListeners function.</summary>
        private void InitializeListeners()
        {
            // Each view event is bound to exactly one handler below.
            m_view.CloseView += OnViewCloseView;

            m_view.Connect += OnViewConnect;

            m_view.Disconnect += OnViewDisconnect;

            m_view.VacuumOff += OnViewVacuumOff;

            m_view.Calibrate += OnCalibrate;

            m_view.CalibrationCheck += OnCalibrationCheck;

            m_view.InstrumentNameChanged += OnInstrumentNameChanged;

            m_view.MeasurePaperEvent += OnMeasurePaperEvent;
        }

        #endregion

        /// <summary>The OnViewDisconnect function.</summary>
        private void OnViewDisconnect()
        {
            // Disconnect runs directly, with no wait dialog and no exception handling in this
            // handler.
            m_model.Disconnect();

            // After disconnecting, Connect becomes enabled and all connected-only actions are
            // disabled.
            UpdateView();
        }

        /// <summary>The UpdateView function.</summary>
        private void UpdateView()
        {
            // Connect is the only action enabled while disconnected; for example, Connected=true
            // enables Disconnect, Calibrate, VacuumOff, CalibrationCheck and MeasurePaper and
            // disables Connect.
            m_view.ConnectEnabled = !m_model.Connected;

            m_view.DisconnectEnabled = m_model.Connected;

            m_view.CalibrateEnabled = m_model.Connected;

            m_view.VacuumOffEnabled = m_model.Connected;

            m_view.CalibrationCheckEnabled = m_model.Connected;

            m_view.InstrumentName = m_model.InstrumentName;

            m_view.ConnectionPort = m_model.ConnectionPort;

            m_view.MeasurePaperEnabled = m_model.Connected;
        }

        /// <summary>The OnViewCloseView function.</summary>
        private void OnViewCloseView()
        {
            m_view.Close();
        }

        /// <summary>The OnViewConnect function.</summary>
        private void OnViewConnect()
        {
            try
            {
                // The user's name and port are pushed into the model first, so the connect task
                // works with the values the user just entered.
                m_model.InstrumentName = m_view.InstrumentName;

                m_model.ConnectionPort = m_view.ConnectionPort;

                var connectLongTask = new ConnectLongTask();
                // Runs ConnectLongTask.DoTask, which stores the result of model.Connect for the
                // check below.
                m_shower.ShowWaitDialog(connectLongTask, m_model, ResourceBundleATSIICore.GetResourceBundle().GetString("Connecting to scanning device"));
                if (connectLongTask.IsConnected())
                {
                    // A successful connection closes the dialog; UpdateView still runs afterwards
                    // in finally.
                    m_view.Close();
                }
                else
                {
                    m_shower.PopupMessageBoxWithTitle(ResourceBundleATSIICore.GetResourceBundle().GetString("Failed connecting to the Instrument."), ResourceBundleATSIICore.GetResourceBundle().GetString("Connection Failure"));
                }
            }
            catch (ATSIICore.Exceptions.ExceptionIntelliTraxConnection exIntelli)
            {
                // The connection-specific exception is caught before the general one so that its
                // own description and details are shown.
                m_shower.PopupErrorMessageBox(exIntelli.ErrorDescription, exIntelli.ErrorDetails);
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                // Runs after success, failure or exception, so the buttons always match the model.
                UpdateView();
            }
        }

        /// <summary>The OnViewVacuumOff function.</summary>
        private void OnViewVacuumOff()
        {
            try
            {
                // Vacuum off is only sent while connected; otherwise the handler just refreshes
                // the view.
                if (m_model.Connected)
                {
                    m_model.TurnOffVacuum();
                }
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Measures paper directly on the calling thread without a wait dialog; any exception
        /// becomes an error box.
        /// </summary>
        private void OnMeasurePaperEvent()
        {
            try
            {
                m_model.MeasurePaper();
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                UpdateView();
            }
        }

        /// <summary>The OnCalibrate function.</summary>
        private void OnCalibrate()
        {
            // Saved so the finally block can put the station button mode back whatever happens.
            EStationButtonMode originalMode = _measurementMode.StationButtonMode;
            try
            {
                _measurementMode.StationButtonMode = EStationButtonMode.CALIBRATE;

                // SetupCalibration is only called once the user has confirmed; if either returns
                // false, nothing else happens except the restore in finally.
                if (ConfirmUserWantsToCalibrate() && m_model.SetupCalibration())
                {
                    var calibrateLongTask = new CalibrateLongTask();
                    // Runs CalibrateLongTask.DoTask, which stores the result of model.Calibrate.
                    m_shower.ShowWaitDialog(calibrateLongTask, m_model, ResourceBundleATSIICore.GetResourceBundle().GetString("Calibrating Instrument"));
                    
                    if (calibrateLongTask.IsCalSuccess())
                    {
                        if (_testableApplicationOptions.IsCapricorn)
                        {
                            // May be null when the embedded image resource is missing; it is
                            // passed on unchanged.
                            var image = GetCloseCalibrationTileImage();

                            m_shower.PopupMessageBoxWithImage(ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration was successfully completed. To protect the calibration plaque, please position the calibration plaque protective cover back in place."),
                                ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration"),image);
                        }
                        else
                        {
                            m_shower.PopupMessageBoxWithTitle(ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration was successfully completed."),
                                ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration"));
                        }
                    }
                    else
                    {
                        // The error LED state is set before the failure message and reset to
                        // default after the popup call returns.
                        _ledController.SetCalibrationErrorState();
                        m_shower.PopupMessageBoxWithTitle(ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration Failed.  Please verify calibration plaque is clean and try again."),
                            ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration"));
                        _ledController.SetDefaultState();
                    }
                }
            }
            finally
            {
                // This method has no catch, so an exception still restores the mode and refreshes
                // the view before it propagates.
                _measurementMode.StationButtonMode = originalMode;
                UpdateView();
            }
        }

        /// <summary>
        /// Loads the embedded TileClosed.png; returns null when the resource name is not found in
        /// the executing assembly.
        /// </summary>
        private static System.Drawing.Image GetCloseCalibrationTileImage()
        {
            var imageStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ATSIICore.TileClosed.png");
            System.Drawing.Image image = null;
            if (imageStream != null)
            {
                image = System.Drawing.Image.FromStream(imageStream);
            }

            return image;
        }

        private bool ConfirmUserWantsToCalibrate()
        {
            // The Capricorn flow skips the yes/no question and always proceeds.
            if (_testableApplicationOptions.IsCapricorn)
            {
                return true;
            }

            return m_shower.PopupYesNoMessageBox(ResourceBundleATSIICore.GetResourceBundle().GetString("Do you really want to calibrate?"),
                ResourceBundleATSIICore.GetResourceBundle().GetString("Calibration"));
        }

        /// <summary>The OnCalibrationCheck function.</summary>
        private void OnCalibrationCheck()
        {
            try
            {
                // An empty string means no file was chosen; a null return would throw on Equals
                // and be reported by the catch below.
                String strCalibrationCheckFile = m_model.LaunchCalibrationCheckFileChooser(m_view);

                if (strCalibrationCheckFile.Equals(""))
                {
                    return;
                }

                // The cal-space warning is informational only; the check continues after it.
                DisplayWarningIfCalSpaceMismatch(strCalibrationCheckFile);

                AlraLio.Localization.ResourceBundle resourceBundle = ResourceBundleATSIICore.GetResourceBundle();
                // Declining the card placement prompt ends the handler without measuring.
                if (m_shower.PopupOkCloseMessageBoxWithTitle(resourceBundle.GetString("Please place measure color reference card on the scanner."),
                        resourceBundle.GetString("Measure Color Reference")))
                {
                    var calibrationCheckLongTask = new CalibrationCheckLongTask(strCalibrationCheckFile);
                    m_shower.ShowWaitDialog(calibrationCheckLongTask, m_model, resourceBundle.GetString("Conducting Measure Color Reference"));
                    // Status code and report are read only after the wait dialog has run the task.
                    int iStatusCode = calibrationCheckLongTask.GetStatusCode();
                    String report = calibrationCheckLongTask.GetReport();
                    // Status codes are only reported when the check itself succeeded; a failed
                    // check, or a code not listed (for example -1, 5, 6 or 7), shows no message.
                    if (calibrationCheckLongTask.IsCalCheckSuccess())
                    {
                        if (iStatusCode == 0)
                        {
                            // Density-only systems leave out the sentence about the
                            // reference-target comparison.
                            string completedMessage = (_testableApplicationOptions.IsDensityOnly ? "Measure color reference was completed.  Would you like to view the report?" : "Measure color reference was completed.  The comparison with the reference targets succeeded.  Would you like to view the report?");
                            bool displayReport = m_shower.PopupYesNoMessageBox(resourceBundle.GetString(completedMessage), resourceBundle.GetString("Measure Color Reference"));
                            // The report file is generated whatever the user answers; the answer
                            // only decides whether it is displayed.
                            GenerateAndDisplayReport(report, displayReport);
                        }
                        else if (iStatusCode == 1)
                        {
                            string failedMessage = (_testableApplicationOptions.IsDensityOnly) ? "Measure color reference was completed.  Would you like to view the report?" : "Measure color reference was completed.  The comparison with the reference targets failed.  Would you like to view the report?";
                            bool displayReport = m_shower.PopupYesNoMessageBox(resourceBundle.GetString(failedMessage), resourceBundle.GetString("Measure Color Reference"));
                            GenerateAndDisplayReport(report, displayReport);
                        }
                        else if (iStatusCode == 2)
                        {
                            // Codes 2 and 3 mean the report buffer was too small, so no report is
                            // generated.
                            m_shower.PopupMessageBoxWithTitle(resourceBundle.GetString("Measure color reference succeded: The Buffer provided for the report was too small. No report available."), resourceBundle.GetString("Measure Color Reference"));
                        }
                        else if (iStatusCode == 3)
                        {
                            m_shower.PopupMessageBoxWithTitle(resourceBundle.GetString("Measure color reference failed: The Buffer provided for the report was too small. No report available."), resourceBundle.GetString("Measure Color Reference"));
                        }
                        else if (iStatusCode == 4)
                        {
                            m_shower.PopupMessageBoxWithTitle(resourceBundle.GetString("Measure color reference failed: The file provided was invalid or could not be read."), resourceBundle.GetString("Measure Color Reference"));
                        }
                        else if (iStatusCode == 8)
                        {
                            m_shower.PopupMessageBoxWithTitle(resourceBundle.GetString("Measure color reference failed: Pattern recognition failed. The instrument could not read or recognize. Please make sure the measure color reference card is placed correctly on the track and try again."), resourceBundle.GetString("Measure Color Reference"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including from file reading or report generation, is shown as an
                // error box; finally still refreshes the view.
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Warns in two cases: an XRGA card on a non-XRGA system, or a non-XRGA card on an XRGA
        /// system; when both sides agree, nothing is shown.
        /// </summary>
        private void DisplayWarningIfCalSpaceMismatch(string strCalibrationCheckFile)
        {
            if (GetReferenceCardCalSpace(strCalibrationCheckFile) == ECalSpaceType.XRGA)
            {
                if (_measurementOptions.GetCalSpaceTypeSystemSetting() != ECalSpaceType.XRGA)
                {
                    m_shower.PopupMessageBoxWithTitle(ResourceBundleATSIICore.GetResourceBundle().GetString("ReferenceCardNonXRGASystemWarning"), ResourceBundleATSIICore.GetResourceBundle().GetString("WARNING"));
                }
            }
            else if (_measurementOptions.GetCalSpaceTypeSystemSetting() == ECalSpaceType.XRGA)
            {
                m_shower.PopupMessageBoxWithTitle(ResourceBundleATSIICore.GetResourceBundle().GetString("ReferenceCardNonXRGACardWarning"), ResourceBundleATSIICore.GetResourceBundle().GetString("WARNING"));
            }
        }

        /// <summary>
        /// Reads the whole file and classifies it as XRGA only when the trimmed text ends with
        /// "XRGA" or "xrga"; mixed case such as "Xrga", other endings and missing files give
        /// ECST_UNKNOWN.
        /// </summary>
        private ECalSpaceType GetReferenceCardCalSpace(string fileName)
        {
            const string kXRGAFileType = "XRGA";
            if (System.IO.File.Exists(fileName))
            {
                using (System.IO.TextReader tr = new System.IO.StreamReader(fileName))
                {
                    string buffer = tr.ReadToEnd().Trim();
                    if (buffer.EndsWith(kXRGAFileType)
                        || buffer.EndsWith(kXRGAFileType.ToLower()))
                    {
                        return ECalSpaceType.XRGA;
                    }
                }
            }
            return ECalSpaceType.ECST_UNKNOWN;
        }

        /// <summary>
        /// The report is always generated; it is displayed only when the user said yes and a
        /// non-empty file name came back.
        /// </summary>
        private void GenerateAndDisplayReport(string strReport, bool displayReport)
        {
            String reportFileName = GenerateCalibrationCheckReport(strReport);
            if (displayReport && (!string.Empty.Equals(reportFileName)))
            {
                DisplayCalibrationCheckReport(reportFileName);
            }
        }

        /// <summary>The GenerateCalibrationCheckReport function</summary>
        private String GenerateCalibrationCheckReport(String strReport)
        {
            return m_calibrationCheckReportGenerator.GenerateReport(strReport);
        }

        /// <summary>The DisplayCalibrationCheckReport function</summary>
        private void DisplayCalibrationCheckReport(String reportFileName)
        {
            // Shows the report file in a help dialog without navigation controls.
            m_helpShower.PopupHelpDialogWithNoNavigation(ResourceBundleATSIICore.GetResourceBundle().GetString("Measure Color Reference Report"), reportFileName);
        }

        /// <summary>The OnInstrumentNameChanged function.</summary>
        private void OnInstrumentNameChanged()
        {
            // Only a real change enables Connect and copies the name into the model at once; the
            // port is copied only when connecting.
            if (m_view.InstrumentName != m_model.InstrumentName)
            {
                m_view.ConnectEnabled = true;

                m_model.InstrumentName = m_view.InstrumentName;
            }
        }

        #region Nested type: CalibrateLongTask

        /// <summary>The calibrate long task.</summary>
        private class CalibrateLongTask : ILongTask
        {
            #region Member Variables

            /// <summary>
            /// Result of model.Calibrate; false until DoTask has run.
            /// </summary>
            private bool m_bCal;

            #endregion

            #region ILongTask Members

            /// <summary>
            /// obj must be an IIntelliTraxConnectionModel or the cast throws; the controller always
            /// passes m_model.
            /// </summary>
            public void DoTask(object obj)
            {
                IIntelliTraxConnectionModel model = (IIntelliTraxConnectionModel)obj;
                m_bCal = model.Calibrate();
            }

            #endregion

            /// <summary>The IsCalSuccess function.</summary>
            /// <returns>True if calibration was sccessful</returns>
            public Boolean IsCalSuccess()
            {
                return m_bCal;
            }
        }

        #endregion

        #region Nested type: ConnectLongTask

        /// <summary>The connect long task.</summary>
        private class ConnectLongTask : ILongTask
        {
            #region Member Variables

            /// <summary>
            /// Result of model.Connect; false until DoTask has run.
            /// </summary>
            private bool m_bConnected;

            #endregion

            #region ILongTask Members

            public void DoTask(object obj)
            {
                IIntelliTraxConnectionModel model = (IIntelliTraxConnectionModel)obj;
                m_bConnected = model.Connect();
            }

            #endregion

            /// <summary>The IsConnected function.</summary>
            /// <returns>True if connected</returns>
            public Boolean IsConnected()
            {
                return m_bConnected;
            }
        }

        #endregion

        #region Nested type: CalibrationCheckLongTask

        /// <summary>The calibration check long task.</summary>
        private class CalibrationCheckLongTask : ILongTask
        {
            #region Member Variables

            /// <summary>
            /// Return value of model.CalibrationCheck; false until DoTask has run.
            /// </summary>
            private Boolean m_bCalCheckSuccess;

            private readonly String m_strCalibrationCheckFile;

            private String m_strReport;

            /// <summary>
            /// Status code written by the model; the controller interprets 0, 1, 2, 3, 4 and 8.
            /// </summary>
            private int m_iStatusCode;

            #endregion

            /// <summary>The constructor.</summary>
            /// <param name="strCalibrationCheckFile">The file name for calibration check operation</param>
            public CalibrationCheckLongTask(String strCalibrationCheckFile)
            {
                m_strCalibrationCheckFile = strCalibrationCheckFile;
            }

            #region ILongTask Members

            public void DoTask(object obj)
            {
                IIntelliTraxConnectionModel model = (IIntelliTraxConnectionModel)obj;
                // Reset before each call so that a code or report the model does not write reads
                // as -1 or empty, not as stale data.
                m_iStatusCode = -1;
                m_strReport = "";
                // The fields are passed by ref, so the model writes the report and status code
                // straight into this task.
                m_bCalCheckSuccess = model.CalibrationCheck(m_strCalibrationCheckFile, ref m_strReport,ref m_iStatusCode);

            }

            #endregion

            /// <summary>The IsCalCheckSuccess function.</summary>
            /// <returns>True if calibration check success</returns>
            public Boolean IsCalCheckSuccess()
            {
                return m_bCalCheckSuccess;
            }

            public String GetReport()
            {
                return m_strReport;
            }

            public int GetStatusCode()
            {
                return m_iStatusCode;
            }
        }

        #endregion
    }
}
