/*
 * Drives three dialogs against hand-written fakes rather than a database or an instrument. These
 * are the job chooser over an in-memory job list, the database selector over a fake restorer, and
 * the Capricorn paper dialog over one object standing in for its model, calibration checker and
 * station-button enabler. Each test wires the view to a model and a controller or presenter, shows
 * the form and acts through ScreenUser. It then checks the events raised, the fake's log and the
 * model's result. The last test toggles the busy indicator and polls for wait dialogs, expecting
 * none when the indicator goes off at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.Utility;
using AlraLio.XdsIII;
using ATSIICore.Calibration;
using ATSIICore.CapricornPaperInfo;
using ATSIICore.Data;
using ATSIICore.Database.Selection;
using ATSIICore.Reporting.UI;
using ATSIICore.JobList;
using ATSIICore.UI;
using GenericGUI;
using NUnit.Framework;

namespace ATSIICore.Tests.Screens
{
    /// <summary>The dialogs: job chooser, database selector, Capricorn paper info (password entry and change: tests/Start).</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class DialogTests
    {
        // Two projects' jobs, as the job table lists them.
        private class JobsOfTwoProjects : JobListFromDB
        {
            /// <summary>
            /// Maps "project/job" to its job ID so GetJobIDForJobName can answer without a
            /// database; adding the same pair twice keeps the later ID.
            /// </summary>
            private readonly Dictionary<string, int> _jobIDs = new Dictionary<string, int>();

            public JobsOfTwoProjects()
            {
                // IDs 11 and 12 share the Spring project and 21 is alone in Autumn, so picking
                // Spring must list exactly the two brochures.
                Add(11, "Brochure A", "Spring");
                Add(12, "Brochure B", "Spring");
                Add(21, "Catalogue", "Autumn");
            }

            private void Add(int iJobID, string strJob, string strProject)
            {
                // The base list gets the name and project for display; the ID goes only into the
                // local map.
                AddJobNameAndType(strJob, strProject);
                _jobIDs[strProject + "/" + strJob] = iJobID;
            }

            public override int GetJobIDForJobName(string strJobName, string strProject)
            {
                // E.g. ("Brochure B", "Spring") looks up "Spring/Brochure B" and returns 12; a
                // pair not added in the constructor throws KeyNotFoundException.
                return _jobIDs[strProject + "/" + strJobName];
            }

            /// <summary>
            /// The load and reload overrides are empty, so they add nothing to the entries made in
            /// the constructor.
            /// </summary>
            protected override void LoadJobNames()
            {
            }

            protected override void LoadProjects()
            {
            }

            public override void ReloadProjectsAndJobNames()
            {
            }
        }

        // The SQL Server's databases: one in use, one backup file (restored when chosen).
        private class OneDatabaseOneBackup : IDatabaseRestorer
        {
            /// <summary>
            /// Set by RestoreDatabase so the test can see which short name was restored; null until
            /// then.
            /// </summary>
            public string Restored;

            public DatabaseDisplayItem[] GetDatabaseDisplayItems()
            {
                // The database in use is listed with a leading asterisk, which is the first row
                // the selector is expected to show.
                return new[] { new DatabaseDisplayItem("*ATSII", "ATSII", "ATSII") };
            }

            public string[] GetRestoreShortFileNames()
            {
                // The test expects the rows "*ATSII" and "Archive2019", so the backup named like
                // the database in use does not appear as a row of its own.
                return new[] { "ATSII", "Archive2019" };
            }

            public string RestoreDatabase(string shortName)
            {
                Restored = shortName;
                // The returned name is what the model is expected to give as its selection, e.g.
                // "Restored_Archive2019".
                return "Restored_" + shortName;
            }

            public string GetConnectionDatabaseName()
            {
                return "ATSII";
            }
        }

        // A Capricorn asked to measure the paper, with its station button and calibration.
        private class PaperToMeasure : IMeasureCapricornPaperInfoModel, ICalibrationChecker, ISimpleStationButtonPushedEnabler
        {
            /// <summary>
            /// Records each call as space-separated words, e.g. "button True measure ", so the test
            /// can check the order of the presenter's calls.
            /// </summary>
            public string Log = "";

            public event GenericEventHandler MeasurePaperCompletedEvent;
            public event GenericEventWithStringHandler MeasurePaperErrorEvent;
            public event GenericEventHandler MeasureRequestFromModelEvent;
            public event PaperMeasurementEvent PaperMeasurementCompleted;

            public void PerformMeasurePaperCommand()
            {
                Log += "measure ";
            }

            public void Measured()
            {
                // Stands in for the instrument finishing; the event needs a subscriber, so call
                // Measured only after the presenter is built.
                MeasurePaperCompletedEvent();
            }

            public void CancelMeasurePaperCommand()
            {
                Log += "cancel ";
            }

            public void CloseMeasurePaperCommand()
            {
            }

            /// <summary>
            /// Measurement always succeeds and calibration is always reported present, so only the
            /// button and command calls reach the log.
            /// </summary>
            public bool DoMeasurePaper(CapricornPaperMeasurement paperMeasurement)
            {
                return true;
            }

            public bool CheckForCalibration()
            {
                return true;
            }

            public void SetEnableStationButtonPushedForMeasurement(bool bEnabled)
            {
                Log += "button " + bEnabled + " ";
            }

            public void AddStationButtonListener(GenericEventHandler listener)
            {
            }

            public void UserListener(UserEvent userEvent)
            {
            }

            public void RemoveStationButtonListener(GenericEventHandler listener)
            {
            }
        }

        [Test]
        public void JobChooser_UserPicksProjectThenJob_ListsItsJobsAndChoosesTheJobID()
        {
            ModelJobChooser model = new ModelJobChooser(new JobsOfTwoProjects());
            FrmJobChooserView frm = new FrmJobChooserView();
            ControllerJobChooser controller = new ControllerJobChooser(frm, model, new Shower(frm));
            string strChosen = null;
            // The event hands back only the job name; the ID is read from the model afterwards.
            controller.eJobSelectedDelegate += strJob => strChosen = strJob;
            ScreenUser.Show(frm);

            ScreenUser.Pick(ScreenUser.Find<ScalableListBox>(frm, "_lstbxProjects"), "Spring");
            ScalableListBox lstbxJobs = ScreenUser.Find<ScalableListBox>(frm, "_lstbxJobs");
            // Reads the rows straight from the inner ListBox, the first child control of the
            // scalable list, the same child that Pick clicks.
            string[] arrJobsShown = ((ListBox)lstbxJobs.Controls[0]).Items.Cast<object>().Select(o => o.ToString()).ToArray();
            ScreenUser.Pick(lstbxJobs, "Brochure B");
            frm.Close();

            Assert.AreEqual(new[] { "Brochure A", "Brochure B" }, arrJobsShown);
            Assert.AreEqual("Brochure B", strChosen);
            // 12 comes from the fake's map, where "Spring/Brochure B" was added with that ID.
            Assert.AreEqual(12, model.JobID);
        }

        [Test]
        public void DatabaseSelector_UserPicksABackupAndSaves_RestoresItAndSelectsIt()
        {
            OneDatabaseOneBackup restorer = new OneDatabaseOneBackup();
            DatabaseSelectionModel model = new DatabaseSelectionModel(restorer);
            FrmDatabaseSelector frm = new FrmDatabaseSelector();
            new DatabaseSelectionPresenter(frm, model, new ShowerWaitDialog(frm));
            ScreenUser.Show(frm);
            ScalableListBox lstbx = ScreenUser.Find<ScalableListBox>(frm, "_lstbxDatabases");
            // Names are captured before any pick, so they reflect the restorer's initial lists.
            string[] arrShown = lstbx.ListBoxItems.Select(item => item.Name).ToArray();

            ScreenUser.Pick(lstbx, "Archive2019");
            // Save is expected to restore the picked backup through the restorer, take the
            // returned name as the selection and end with OK in DlgDialogResult.
            ScreenUser.Click(ScreenUser.Find<Control>(frm, "_btnSave"));

            Assert.AreEqual(new[] { "*ATSII", "Archive2019" }, arrShown);
            Assert.AreEqual("Archive2019", restorer.Restored);
            Assert.AreEqual("Restored_Archive2019", model.GetSelection());
            Assert.AreEqual(DialogResult.OK, frm.DlgDialogResult);
        }

        [Test]
        public void CapricornPaperInfo_DialogOpensThenThePaperIsMeasured_AsksForTheMeasurementAndCloses()
        {
            PaperToMeasure capricorn = new PaperToMeasure();
            MeasureCapricornPaperInfoView frm = new MeasureCapricornPaperInfoView();
            // The same fake fills the model, calibration-checker and station-button roles, so all
            // their calls land in one ordered log.
            new MeasureCapricornPaperInfoPresenter(capricorn, capricorn, capricorn, frm, new Shower(frm));
            ScreenUser.Show(frm);
            // Read right after showing, before the measurement completes; the button is expected
            // to be disabled then.
            bool bMeasureEnabled = ScreenUser.Find<Control>(frm, "m_btnMeasure").Enabled;

            capricorn.Measured();

            // The string fixes the order of calls across opening and completion: enable the
            // station button, disable it, run the measure command, then disable it again;
            // completion is also expected to dispose the form.
            Assert.AreEqual("button True button False measure button False ", capricorn.Log);
            Assert.IsFalse(bMeasureEnabled);
            Assert.IsTrue(frm.IsDisposed);
        }

        [Test]
        public void CapricornPaperInfo_BusyIndicatorTurnedOnThenOffAtOnce_NoWaitDialogOpens()
        {
            MeasureCapricornPaperInfoView frm = new MeasureCapricornPaperInfoView();
            // The background wrapper shares the form, so both the form's busy indicator and the
            // wrapper's are toggled.
            BackgroundMeasureCapricornPaperInfoView background = new BackgroundMeasureCapricornPaperInfoView(frm);
            ScreenUser.Show(frm);
            int iWaitShown = 0;
            // Any DlgWait that opens is counted and closed at once, so one that does appear cannot
            // block the test.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) => Application.OpenForms.OfType<DlgWait>().ToList().ForEach(dlg => { iWaitShown++; dlg.Close(); });
            timer.Start();

            frm.ShowBusyIndicator = true;
            frm.ShowBusyIndicator = false;
            background.ShowBusyIndicator = true;
            background.ShowBusyIndicator = false;
            // Pumps messages for about a second (20 × 50 ms) so a delayed wait dialog would have
            // time to open and be counted.
            for (int i = 0; i < 20; i++)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }
            timer.Dispose();
            frm.Close();

            Assert.AreEqual(0, iWaitShown);
        }
    }
}
