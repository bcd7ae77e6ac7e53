/*
 * Runs two tests against a CapricornStation on loopback, with a new connection for each test.
 * SetUp points the readings setting at capricorn_spots.txt, starts the station and names it in
 * InstrumentOptions. It then creates and establishes the connection through
 * CapricornConnectionCreator. TearDown clears the Capricorn device held by HandheldDeviceFactory
 * and disconnects before disposing the station. One test turns a paper measurement and two
 * averaged raw spot replies into ColorData. The other drives the station-button user event through
 * ReceiverSpotMeasurementStationButtonPushed and checks what reaches the handheld listener and
 * which commands the station received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using ATSIICore.CapricornPaperInfo;
using ATSIICore.Measurement;
using ATSIICore.Measurement.Capricorn;
using ATSIICore.SpotMeasurement;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Application;
using AlraLio.Utility.IniFile;
using AlraLio.Utility.Timers;
using AlraLio.XdsIII;
using Devices;
using Handheld;
using NUnit.Framework;

namespace ATSIICore.Tests.Instruments
{
    [TestFixture]
    public class CapricornStationButtonTests
    {
        /// <summary>
        /// These fields are shared by SetUp, the tests and TearDown, and SetUp replaces all four
        /// before each test.
        /// </summary>
        private CapricornStation _station;
        private CapricornConnectionCreator _creator;
        private CapricornInstrumentConnectionWrapper _connection;
        private ConfigurationSettings _settings;

        // The station stand-in on loopback, named in the instrument options before the connection is built.
        [SetUp]
        public void ConnectStation()
        {
            // This is set before new CapricornStation(). CapricornTests points the same setting at
            // a different file in its own SetUp.
            Environment.SetEnvironmentVariable(CapricornStation.READINGS_SETTING, HandheldTests.DataPath("capricorn_spots.txt"));
            _station = new CapricornStation();
            var options = new InstrumentOptions(new TestingINIFileFactory());
            options.SetCapricornInstrumentName("127.0.0.1");
            // Start gives the port, which is stored in the options before they are handed to the
            // connection objects below.
            options.SetCapricornPort(_station.Start());
            _settings = new ConfigurationSettings();
            // 2 << 3 is 16, the same value CapricornTests keeps as SPECTRAL_LEVEL.
            _settings.Configure(2 << 3, EApplicationType.None);
            _connection = new CapricornInstrumentConnectionWrapper(new ThreadSafeInstrument(options), options,
                new KeepAliveTimer(new SynchronizedTimer(KeepAliveTimer.DEFAULT_PING_TIME)));
            _creator = new CapricornConnectionCreator(_connection, new Errors.ReceiverUserError(), new CapricornCommandFactory(),
                new SimpleResultErrorChecker(), options, _settings);
            int iStatus = 0;
            // CreateConnection takes iStatus by ref and must return true before
            // EstablishConnection is called.
            Assert.IsTrue(_creator.CreateConnection(_creator.GetConnectionName(), _creator.GetEthernetPort(), ref iStatus));
            _creator.EstablishConnection(_creator.GetConnectionName());
        }

        [TearDown]
        public void DisconnectStation()
        {
            // HandheldCapricornConfigurer leaves a Capricorn device in the static
            // HandheldDeviceFactory, so it is cleared first to keep it from reaching the next
            // test.
            HandheldDeviceFactory.SetHandheldDeviceCapricorn(null);
            _creator.Disconnect();
            _creator.Dispose();
            _station.Dispose();
        }

        // The paper measurement and the average of two spot measurements of a solid become colour data.
        [Test]
        public void ColorData_FromPaperMeasurementAndAveragedSpotMeasurements()
        {
            var helper = new CapricornColorDataHelper();
            CapricornPaperMeasurement paper = new CapricornPaperMeasurer(_connection).MeasurePaper();
            ColorData paperColor = helper.CreateColorDataFromPaperMeasurement(paper, EIllumObs.D50_2, EDensityStatus.StatusT, _creator.InstrumentOpticsType);
            var commands = new CapricornCommandFactory();
            // Marshal.SizeOf gives the byte size of one TCapricornSpotMeasurement, and each reply
            // is cut to that many bytes before RawDeserializeEx turns it into the struct.
            int iSize = Marshal.SizeOf(typeof(TCapricornSpotMeasurement));
            // Two spot measurements are sent with the paper info from the paper measurement and
            // read in order into spots[0] and spots[1].
            List<TCapricornSpotMeasurement> spots = Enumerable.Range(0, 2).Select(i => (TCapricornSpotMeasurement)AlraLio.Utility.Marshal.RawDeserializeEx(
                _connection.SendAndReceive(commands.SpotMeasurement(EDensityStatus.StatusT, paper.MeasurementData.PaperInfo), iSize, 20000).Response.Take(iSize).ToArray(),
                typeof(TCapricornSpotMeasurement))).ToList();

            TCapricornSpotMeasurement average = new AveragerTCapricornSpotMeasurement().AverageSpotMeasurements(spots);
            ColorData solid = helper.CreateColorDataFromSpotMeasurement(average, false, _creator.InstrumentOpticsType, EDensityStatus.StatusT, EIllumObs.D50_2);

            Assert.AreEqual(88.99, paperColor.GetRefls(30), 1e-9);
            Assert.AreEqual(95.0, paperColor.GetLab().L, 1.5);
            Assert.AreEqual(54.5, solid.GetRefls(8), 1e-9);
            // The solid's cyan density must be the mean of the two raw cyan densities, and the
            // next line requires those two to differ, so a plain copy of one reading would not
            // pass.
            Assert.AreEqual((spots[0].MeasuredDensity.c + spots[1].MeasuredDensity.c) / 2, solid.GetDensity().c, 1e-9);
            Assert.Greater(spots[1].MeasuredDensity.c, spots[0].MeasuredDensity.c);
            Assert.AreEqual(ECalSpaceType.XRGA, solid.GetCalibrationSpaceType());
            Assert.AreEqual(DeviceMeasurementCondition.M0, solid.ColorimetricMeasurementCondition);
            Assert.Less(solid.GetLab().a, -20.0);
        }

        // The user event the connection layer hands over when the station button is pushed makes a
        // spot measurement on the station that reaches the listener of the Capricorn handheld device.
        [Test]
        public void StationButtonPushed_MeasuresOnTheStationAndBroadcastsTheMeasurement()
        {
            // The receiver is configured into the handheld device before its spot-measurement mode
            // is switched on.
            var receiver = new ReceiverSpotMeasurementStationButtonPushed(_settings);
            HandheldCapricornConfigurer.Configure(_connection, new CapricornCommandFactory(), null, receiver, new CapricornTests.WaitShower(),
                false, null, new DefaultDensityStatusContainer(), new CapricornTests.PaperInfo(new TCapricornPaperInfo()), null, _creator);
            receiver.SpotMeasurementModeEnabled = true;
            EventHandheld measured = null;
            var received = new ManualResetEvent(false);
            // The device is fetched from the factory after Configure; it is the same one TearDown
            // clears.
            IHandheldDevice device = HandheldDeviceFactory.GetHandheldDeviceCapricorn();

            // This is sent before any listener is added, so the 300 ms wait below must time out.
            receiver.UserListener(new UserEvent(ReceiverSpotMeasurementStationButtonPushed.USER_CBR_STATION_BUTTON_PRESSED));
            Assert.IsFalse(received.WaitOne(300), "nobody listens: the button measures nothing");
            // The listener stores the event before it sets the signal, so once WaitOne returns
            // true the test thread sees measured filled in.
            device.AddHandheldListener(e =>
            {
                measured = e;
                received.Set();
                return true;
            });
            // An id one above the station-button id must not start a measurement either.
            receiver.UserListener(new UserEvent(ReceiverSpotMeasurementStationButtonPushed.USER_CBR_STATION_BUTTON_PRESSED + 1));
            Assert.IsFalse(received.WaitOne(300), "another user event measures nothing");
            receiver.UserListener(new UserEvent(ReceiverSpotMeasurementStationButtonPushed.USER_CBR_STATION_BUTTON_PRESSED));

            // Only this push, made with a listener in place, may set the signal, and it gets up to
            // ten seconds.
            Assert.IsTrue(received.WaitOne(10000));
            Assert.AreEqual(55.00, measured.Data[0].GetReflectanceArray()[8], 1e-9);
            Assert.AreEqual(ECalSpaceType.XRGA, measured.Data[0].CalSpaceType);
            // The filtered list holds each of these two commands exactly once, in this order,
            // across the three user events sent.
            Assert.AreEqual(new[] { "0301LE", "SpotMeasurement" }, _station.Commands.Where(c => c == "0301LE" || c == "SpotMeasurement").ToArray());
        }
    }
}
