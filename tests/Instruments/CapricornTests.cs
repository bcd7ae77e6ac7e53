/*
 * Drives a CapricornStation over loopback through the connection, measurement and calibration
 * code. SetUp points the readings setting at capricorn.txt. Each test starts its own station,
 * builds a connection with Connect or CreateConnection, and disconnects and disposes the creator
 * in a finally block before the station is disposed. The tests cover spot measurement after a
 * paper measurement, the calibration reminder in CalibrationMonitor, and the IntelliTrax
 * connection dialog driven through its controller. The nested classes supply the interfaces these
 * objects need: a scripted view, a shower that runs tasks on the calling thread and records
 * prompts and messages, and fixed answers for measurement mode, density status and paper info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ATSIICore.Calibration;
using ATSIICore.CalibrationCheck;
using ATSIICore.CapricornPaperInfo;
using ATSIICore.Connection.Instrument;
using ATSIICore.Driver.Commands;
using ATSIICore.Errors;
using ATSIICore.Measurement;
using ATSIICore.Measurement.Capricorn;
using ATSIICore.SpotMeasurement;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;
using AlraLio.Help.UI;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.Utility.IniFile;
using AlraLio.Utility.Timers;
using Devices;
using GenericGUI;
using Handheld;
using NUnit.Framework;

namespace ATSIICore.Tests.Instruments
{
    [TestFixture]
    public class CapricornTests
    {
        /// <summary>
        /// 2 &lt;&lt; 3 is 16. It is passed to ConfigurationSettings.Configure for every connection
        /// this file builds.
        /// </summary>
        private const int SPECTRAL_LEVEL = 2 << 3;

        [SetUp]
        public void SetReadings()
        {
            // This runs before each test and ahead of any new CapricornStation.
            // CapricornStationButtonTests sets the same variable to a different file.
            Environment.SetEnvironmentVariable(CapricornStation.READINGS_SETTING, HandheldTests.DataPath("capricorn.txt"));
        }

        // Connect to the station named in ATSIIInst.ini, measure the paper, then spot-measure paper and solid.
        [Test]
        public void SpotMeasurement_OnConnectedStation_GivesTheSampleReflectancesAndDensities()
        {
            using (var station = new CapricornStation())
            {
                CapricornInstrumentConnectionWrapper connection;
                // Connect starts the station and returns the creator with its connection already
                // established; the connection comes back through the out parameter.
                CapricornConnectionCreator creator = Connect(station, out connection);
                var commands = new CapricornCommandFactory();
                try
                {
                    // The paper measurement comes first, and its PaperInfo is handed to the spot
                    // task.
                    TCapricornPaperInfo paperInfo = new CapricornPaperMeasurer(connection).MeasurePaper().MeasurementData.PaperInfo;
                    var task = new CapricornSpotMeasurementLongTask(connection, commands, new SimpleResultErrorChecker(),
                        new StatusT(), new PaperInfo(paperInfo), creator);
                    // WaitShower runs any task given to ShowWaitDialog on the calling thread
                    // instead of showing a dialog.
                    var runner = new CapricornSpotMeasurementRunner(task, new WaitShower());

                    // The first Run is asserted as paper and the second as the solid.
                    HandheldData paper = runner.Run().Data[0];
                    // GetMeasuredDensity is read after each Run, and the two values differ (about
                    // 0.05 and 1.56 cyan), so the task reports the density of its latest
                    // measurement.
                    double dPaperCyan = task.GetMeasuredDensity().c;
                    HandheldData solid = runner.Run().Data[0];
                    AlraLio.ColorEnumerations.ColorStructs.DENSITYSTRUCT solidDensity = task.GetMeasuredDensity();

                    // Reflectances are checked to 1e-9, but densities only to 0.02.
                    Assert.AreEqual(88.99, paperInfo.PaperUVExcludedData[30], 1e-9);
                    Assert.AreEqual(78.00, paper.GetReflectanceArray()[0], 1e-9);
                    Assert.AreEqual(55.00, solid.GetReflectanceArray()[8], 1e-9);
                    Assert.AreEqual(ECalSpaceType.XRGA, solid.CalSpaceType);
                    Assert.AreEqual(DeviceMeasurementCondition.M0, solid.DensitometricMeasurementCondition);
                    Assert.AreEqual(0.05, dPaperCyan, 0.02);
                    Assert.AreEqual(1.56, solidDensity.c, 0.02);
                    Assert.Less(solidDensity.y, 0.4);
                }
                finally
                {
                    // This runs even when an assertion fails, so the connection is closed before
                    // using disposes the station.
                    creator.Disconnect();
                    creator.Dispose();
                }
            }
        }

        // The reminder prompts once the interval since the station's last calibration is over; "no" snoozes it,
        // a new job prompts again and "yes" calibrates the station, after which measuring goes on without a prompt.
        [Test]
        public void CalibrationReminder_PromptsSnoozesAndCalibratesTheStation()
        {
            using (var station = new CapricornStation())
            {
                CapricornInstrumentConnectionWrapper connection;
                CapricornConnectionCreator creator = Connect(station, out connection);
                try
                {
                    var iniFactory = new TestingINIFileFactory();
                    // The PressTool.ini in this factory gets a 60-minute calibration interval,
                    // which PressToolOptionsFromIniFile below reads.
                    iniFactory.CreateINIFile("PressTool.ini").SetValue("calibration", "cal_interval_minutes", "60");
                    var shower = new WaitShower();
                    var commands = new CapricornCommandFactory();
                    // connection fills two of CapricornCalibrate's parameters, and ShowerHolder
                    // hands it the same shower the monitor uses.
                    var calibrate = new CapricornCalibrate(connection, connection, new ReceiverUserError(), new SimpleResultErrorChecker(),
                        new ReceiverUserError(), new CommandEncoderFactory(), new TestableDateTime(), new ShowerHolder(shower));
                    // The monitor prompts through the same shower, both directly and through
                    // NeedToCalibrateDialogShower.
                    var monitor = new CalibrationMonitor(calibrate, creator, shower, true, new CapricornLEDController(connection, commands, new SimpleResultErrorChecker()),
                        new MeasurementMode(), new PressToolOptionsFromIniFile(iniFactory), new NeedToCalibrateDialogShower(shower, false));

                    // One "no" answer is queued for the first prompt. Each prompt dequeues an
                    // answer, so a prompt with an empty queue throws InvalidOperationException and
                    // fails the test.
                    shower.Answers.Enqueue(false);
                    // On the first check the prompt is answered "no", and the call still returns
                    // true.
                    Assert.IsTrue(monitor.CheckForCalibration());
                    // The second check returns true with nothing queued, so it must not have
                    // prompted; the snooze holds.
                    Assert.IsTrue(monitor.CheckForCalibration());
                    // A new job ends the snooze.
                    monitor.OnNewJob();
                    shower.Answers.Enqueue(true);
                    // The "yes" answer calibrates the station, and this check returns false.
                    Assert.IsFalse(monitor.CheckForCalibration());
                    // Right after calibration the check returns true without a prompt.
                    Assert.IsTrue(monitor.CheckForCalibration());

                    // Prompts counts one for the first check and one for the third, giving 2.
                    Assert.AreEqual(2, shower.Prompts);
                    // StartCal reached the station only once, for the "yes" answer.
                    Assert.AreEqual(1, station.Commands.Count(c => c == "StartCal"));
                    // The last calibration time lies within a minute of the clock, so it was set
                    // by the calibration just run.
                    Assert.That(calibrate.GetLastCalibratedTime(), Is.EqualTo(DateTime.Now).Within(TimeSpan.FromMinutes(1)));
                }
                finally
                {
                    creator.Disconnect();
                    creator.Dispose();
                }
            }
        }

        // The IntelliTrax connection dialog connects the station named in it, calibrates it and disconnects it.
        [Test]
        public void IntelliTraxConnectionDialog_ConnectCalibrateDisconnect()
        {
            using (var station = new CapricornStation())
            {
                var options = new InstrumentOptions(new TestingINIFileFactory());
                options.SetCapricornInstrumentName("127.0.0.1");
                options.SetCapricornPort(station.Start());
                CapricornInstrumentConnectionWrapper connection;
                // Unlike Connect, this only builds the objects and leaves connecting to the
                // dialog.
                CapricornConnectionCreator creator = CreateConnection(options, out connection);
                var commands = new CapricornCommandFactory();
                // creator fills three of the model's parameters, and white calibration and paper
                // measurement use the same connection.
                var model = new IntelliTraxConnectionModel(creator, creator, creator,
                    new SimpleCapricornWhiteCalibration(new CommandEncoderFactory(), commands, connection, new TestableDateTime(), new SimpleResultErrorChecker()),
                    new MeasureCapricornPaperInfoModel(new PaperInfo(new TCapricornPaperInfo()), new CapricornPaperMeasurer(connection), null, null, null, null));
                var view = new ConnectionView();
                var shower = new WaitShower();
                var iniFactory = new TestingINIFileFactory();
                // The controller is not kept. Building it hooks it to the view's events and fills
                // in the view, which the asserts below rely on.
                new IntelliTraxConnectionController(model, view, shower,
                    new CalibrationCheckReportGenerator(new CalibrationCheckFileNamer(iniFactory.GetDefaultFileWriterDirectory(), iniFactory.GetDefaultFileWriterDirectory()), new CalibrationCheckXMLConverter()),
                    new HelpShower(), new TestableApplicationOptions(), new CapricornLEDController(connection, commands, new SimpleResultErrorChecker()),
                    new MeasurementMode(), new PressToolOptionsFromIniFile(iniFactory));
                try
                {
                    // Before any click the view already shows the instrument name from the
                    // options.
                    Assert.AreEqual("127.0.0.1", view.InstrumentName);
                    // Clicking raises the view's Connect event; afterwards the dialog has been
                    // closed and calibration is enabled.
                    view.ClickConnect();
                    Assert.IsTrue(view.Closed);
                    Assert.IsTrue(view.bCalibrateEnabled);

                    // A "yes" answer is queued for the calibration prompt.
                    shower.Answers.Enqueue(true);
                    view.ClickCalibrate();
                    Assert.AreEqual(1, station.Commands.Count(c => c == "StartCal"));
                    // The success text arrives through PopupMessageBox or
                    // PopupMessageBoxWithTitle, and both add to Messages.
                    Assert.That(shower.Messages, Has.Member("Calibration was successfully completed."));

                    // Disconnecting re-enables Connect and leaves the creator disconnected; the
                    // finally block disconnects again regardless.
                    view.ClickDisconnect();
                    Assert.IsTrue(view.bConnectEnabled);
                    Assert.IsFalse(creator.IsConnected());
                }
                finally
                {
                    creator.Disconnect();
                    creator.Dispose();
                }
            }
        }

        // Connects to the station named in ATSIIInst.ini as the IntelliTrax connection does.
        private static CapricornConnectionCreator Connect(CapricornStation station, out CapricornInstrumentConnectionWrapper connection)
        {
            var options = new InstrumentOptions(new TestingINIFileFactory());
            options.SetCapricornInstrumentName("127.0.0.1");
            // The station's port and the loopback name are set before CreateConnection builds
            // objects from the options.
            options.SetCapricornPort(station.Start());
            CapricornConnectionCreator creator = CreateConnection(options, out connection);
            int iStatus = 0;
            // CreateConnection must succeed before EstablishConnection is called; iStatus is
            // passed by ref and not checked.
            Assert.IsTrue(creator.CreateConnection(creator.GetConnectionName(), creator.GetEthernetPort(), ref iStatus));
            creator.EstablishConnection(creator.GetConnectionName());
            return creator;
        }

        /// <summary>
        /// Builds the connection wrapper and the creator without connecting, and both Connect and
        /// the dialog test use it.
        /// </summary>
        private static CapricornConnectionCreator CreateConnection(InstrumentOptions options, out CapricornInstrumentConnectionWrapper connection)
        {
            var settings = new ConfigurationSettings();
            settings.Configure(SPECTRAL_LEVEL, EApplicationType.None);
            // ThreadSafeInstrument and the wrapper both get the options, and the keep-alive timer
            // uses KeepAliveTimer.DEFAULT_PING_TIME.
            connection = new CapricornInstrumentConnectionWrapper(new ThreadSafeInstrument(options), options,
                new KeepAliveTimer(new SynchronizedTimer(KeepAliveTimer.DEFAULT_PING_TIME)));
            // The creator gets the same options, together with settings configured with
            // SPECTRAL_LEVEL.
            return new CapricornConnectionCreator(connection, new ReceiverUserError(), new CapricornCommandFactory(), new SimpleResultErrorChecker(), options, settings);
        }

        // The dialog as the user works it.
        private sealed class ConnectionView : IIntelliTraxConnectionView
        {
            /// <summary>
            /// These three fields record what the controller set, so the test can assert on it.
            /// </summary>
            public bool bConnectEnabled;
            public bool bCalibrateEnabled;
            public bool Closed;

            /// <summary>
            /// The controller fills in the name and port; the test reads InstrumentName to check
            /// what was filled in.
            /// </summary>
            public string InstrumentName { get; set; }
            public int ConnectionPort { get; set; }
            public bool ConnectEnabled { set { bConnectEnabled = value; } }
            /// <summary>
            /// Setters the test never checks discard their value.
            /// </summary>
            public bool DisconnectEnabled { set { } }
            public bool VacuumOffEnabled { set { } }
            public bool CalibrateEnabled { set { bCalibrateEnabled = value; } }
            public bool CalibrationCheckEnabled { set { } }
            public bool MeasurePaperEnabled { set { } }
            /// <summary>
            /// A zero handle, since no window stands behind this view.
            /// </summary>
            public IntPtr Handle { get { return IntPtr.Zero; } }

            /// <summary>
            /// The controller subscribes to these events. The Click methods raise them with no null
            /// check, so a click before any subscriber exists throws NullReferenceException.
            /// </summary>
            public event Action CloseView;
            public event Action Connect;
            public event Action Disconnect;
            public event Action Calibrate;
            public event Action CalibrationCheck;
            public event Action VacuumOff;
            public event Action InstrumentNameChanged;
            public event Action MeasurePaperEvent;

            public void ClickConnect()
            {
                Connect();
            }

            public void ClickCalibrate()
            {
                Calibrate();
            }

            public void ClickDisconnect()
            {
                Disconnect();
            }

            /// <summary>
            /// This only records that the dialog was closed, which the connect step is expected to
            /// do.
            /// </summary>
            public void Close()
            {
                Closed = true;
            }

            /// <summary>
            /// Returns OK at once without showing anything.
            /// </summary>
            public DialogResult ShowDialog(IWin32Window parent)
            {
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// Holds whatever station button mode is set on it, starting at the enum's default.
        /// </summary>
        private sealed class MeasurementMode : ICapricornMeasurementMode
        {
            public EStationButtonMode StationButtonMode { get; set; }
        }

        /// <summary>
        /// Exposes the shower passed in, so CapricornCalibrate shows its dialogs through the same
        /// WaitShower as the monitor.
        /// </summary>
        private sealed class ShowerHolder : IShowerHolder
        {
            public ShowerHolder(ShowerWaitDialog shower)
            {
                Shower = shower;
            }

            public ShowerWaitDialog Shower { get; private set; }
        }

        /// <summary>
        /// Always reports status T as the current density status.
        /// </summary>
        private sealed class StatusT : IDensityStatusContainer
        {
            public EDensityStatus GetCurrentDensityStatus()
            {
                return EDensityStatus.StatusT;
            }
        }

        /// <summary>
        /// Internal so that CapricornStationButtonTests can use it too; it keeps whatever paper
        /// info was set last.
        /// </summary>
        internal sealed class PaperInfo : ICapricornPaperInfoContainer
        {
            private TCapricornPaperInfo _paperInfo;

            public PaperInfo(TCapricornPaperInfo paperInfo)
            {
                _paperInfo = paperInfo;
            }

            public TCapricornPaperInfo GetCapricornPaperInfo()
            {
                return _paperInfo;
            }

            public void SetCapricornPaperInfo(TCapricornPaperInfo paperInfo)
            {
                _paperInfo = paperInfo;
            }

            /// <summary>
            /// The colour data is ignored.
            /// </summary>
            public void SetPaperReflsFromPaperMeasurement(ColorData colorData)
            {
            }

            /// <summary>
            /// Paper info is reported as available for either side, and a paper measurement is
            /// never required.
            /// </summary>
            public bool IsCapricornPaperInfoAvailable()
            {
                return true;
            }

            public bool IsCapricornPaperInfoAvailable(bool frontSide)
            {
                return true;
            }

            public bool IsPaperMeasurementRequired()
            {
                return false;
            }
        }

        // The wait dialog runs the task in place; an error it would show fails the test.
        internal sealed class WaitShower : ShowerWaitDialog
        {
            /// <summary>
            /// The base class is built with null.
            /// </summary>
            public WaitShower()
                : base(null)
            {
            }

            /// <summary>
            /// Runs the task on the calling thread and returns when it ends, so its results are
            /// ready as soon as the caller goes on.
            /// </summary>
            public override void ShowWaitDialog(ILongTask task, object obj, string strText)
            {
                task.DoTask(obj);
            }

            /// <summary>
            /// Any error the code would show fails the test with the exception text.
            /// </summary>
            public override void PopupErrorMessageBox(Exception ex)
            {
                Assert.Fail(ex.ToString());
            }

            // The user's answers to the calibration prompts, in order.
            public readonly Queue<bool> Answers = new Queue<bool>();
            /// <summary>
            /// Counts yes/no prompts; the count goes up before the answer is dequeued.
            /// </summary>
            public int Prompts;

            /// <summary>
            /// Each prompt takes the next queued answer, and with none queued Dequeue throws
            /// InvalidOperationException.
            /// </summary>
            public override bool PopupYesNoMessageBox(string strMessage, string strTitle)
            {
                Prompts++;
                return Answers.Dequeue();
            }

            /// <summary>
            /// Confirms every cancel prompt that has an image by returning true.
            /// </summary>
            public override bool PopupCancelMessageBoxWithImage(string strMessage, string strTitle, System.Drawing.Image image)
            {
                return true;
            }

            /// <summary>
            /// Plain and titled messages are collected in order, and the titles are dropped.
            /// </summary>
            public readonly List<string> Messages = new List<string>();

            public override void PopupMessageBox(string strMessage)
            {
                Messages.Add(strMessage);
            }

            public override void PopupMessageBoxWithTitle(string strMessage, string strTitle)
            {
                Messages.Add(strMessage);
            }

            /// <summary>
            /// Fails the test with the description and the detail.
            /// </summary>
            public override void PopupErrorMessageBox(string strDescription, string strDetail)
            {
                Assert.Fail(strDescription + " " + strDetail);
            }

            /// <summary>
            /// Messages with an image are dropped without being recorded.
            /// </summary>
            public override void PopupMessageBoxWithImage(string strMessage, string strTitle, System.Drawing.Image image)
            {
            }
        }
    }
}
