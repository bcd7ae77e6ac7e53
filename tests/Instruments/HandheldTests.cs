/*
 * Exercises the shared HandheldDeviceManager with handheld devices whose readings come from data
 * files. The devices are a 530 over Ethernet, a SpectroEye on a serial line chosen either by model
 * or by the older SpectroEye flag, and a 530 whose reported model the InstrumentHandheld5XX driver
 * refuses. Each manager test points a readings variable at a file, builds InstrumentOptions on an
 * in-memory ini factory and initializes the manager. It then presses the device button and takes
 * the broadcast from a BlockingQueue. The manager is a singleton, so every test removes its
 * listeners, disconnects and resets the options to null in a finally block.
 */
using System;
using System.IO;
using System.Threading;
using ATSIICore;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.IniFile;
using Devices;
using Handheld;
using NUnit.Framework;

namespace ATSIICore.Tests.Instruments
{
    [TestFixture]
    public class HandheldTests
    {
        /// <summary>
        /// Resolves under Instruments/Data beside the test assembly; for example, "handheld530.txt"
        /// gives TestDirectory/Instruments/Data/handheld530.txt.
        /// </summary>
        internal static string DataPath(string strName)
        {
            return Path.Combine(TestContext.CurrentContext.TestDirectory, "Instruments", "Data", strName);
        }

        // The 530 on Ethernet, reached through the handheld manager from the port in ATSIIInst.ini.
        [Test]
        public void Handheld530OverEthernet_ButtonPress_BroadcastsTheSampleOnTheHead()
        {
            Environment.SetEnvironmentVariable(Handheld530.READINGS_SETTING, DataPath("handheld530.txt"));
            var iniFactory = new TestingINIFileFactory();
            iniFactory.CreateINIFile("ATSIIInst.ini").SetValue("capricorninstrument", "CapricornMeasurementStandard", ((int)ECalSpaceType.XRGA).ToString());
            var options = new InstrumentOptions(iniFactory);
            options.SetHandheldModel(EHandheldType.Handheld530);
            // False selects Ethernet; the port set below is the address that StartEthernet
            // returns.
            options.SetIsHandheldThroughPCSerial(false);

            HandheldDeviceManager manager = HandheldDeviceManager.GetInstance();
            var received = new BlockingQueue();
            HandheldDelegate listener = received.Add;
            using (var device = new Handheld530())
            {
                options.SetHandheldPort(EHandheldType.Handheld530, device.StartEthernet());
                manager.SetInstrumentOptions(options);
                manager.SetCurrentSystemHolders(null);
                try
                {
                    // Initialize connects with the options set above; the assertion confirms it
                    // did before any listener is added.
                    manager.Initialize();
                    Assert.IsTrue(manager.IsDeviceConnected);
                    manager.AddHandheldListener(listener);

                    // Each Take waits for the broadcast of the press before it, so paper and solid
                    // are the first and second readings in arrival order.
                    device.PressButton();
                    HandheldData paper = received.Take().Data[0];
                    device.PressButton();
                    HandheldData solid = received.Take().Data[0];

                    // 31 reflectance values, so index 30 is the last.
                    Assert.AreEqual(31, paper.GetReflectanceArray().Length);
                    Assert.AreEqual(78.00, paper.GetReflectanceArray()[0], 1e-9);
                    Assert.AreEqual(88.99, paper.GetReflectanceArray()[30], 1e-9);
                    Assert.AreEqual(55.00, solid.GetReflectanceArray()[8], 1e-9);
                    // The cal space reflects the XRGA standard written to the ini above.
                    Assert.AreEqual(ECalSpaceType.XRGA, solid.CalSpaceType);
                }
                finally
                {
                    manager.RemoveHandheldListener(listener);
                    manager.Disconnect();
                    manager.SetInstrumentOptions(null);
                }
            }
        }

        // The SpectroEye on its serial line (a pseudo-terminal), found through the handheld manager.
        [Test]
        public void SpectroEyeOnSerialPort_Measurement_BroadcastsNoFilterAndPolarizedReflectances()
        {
            int iStarts;
            EventHandheld paper = MeasureOnSpectroEye(options => options.SetHandheldModel(EHandheldType.SpectroEye), out iStarts);

            // One button press should broadcast exactly one measurement start.
            Assert.AreEqual(1, iStarts);
            // One press gives two data entries: index 0 without filter and index 1 polarized.
            Assert.AreEqual(2, paper.Data.Count);
            Assert.AreEqual(78.00, paper.Data[0].GetReflectanceArray()[0], 1e-6);
            Assert.AreEqual(88.99, paper.Data[1].GetReflectanceArray()[30], 1e-6);
            Assert.AreEqual(DeviceMeasurementCondition.Polarized, paper.Data[1].DensitometricMeasurementCondition);
            Assert.AreEqual(ECalSpaceType.XRGA, paper.Data[0].CalSpaceType);
        }

        // An ATSIIInst.ini from before the handheld model was stored names the SpectroEye by its old setting only.
        [Test]
        public void SpectroEyeInIniFileWithoutModel_Measurement_BroadcastsTheSpectroEyeReadings()
        {
            int iStarts;
            EventHandheld paper = MeasureOnSpectroEye(options => options.SetIsHandheldSpectroEye(true), out iStarts);

            Assert.AreEqual(2, paper.Data.Count);
        }

        // Connects the SpectroEye stand-in through the handheld manager, the SpectroEye chosen in ATSIIInst.ini as given,
        // and returns the reading of one button press and the number of measurement starts the manager broadcast.
        private static EventHandheld MeasureOnSpectroEye(Action<InstrumentOptions> chooseSpectroEye, out int iStarts)
        {
            Environment.SetEnvironmentVariable(SpectroEye.READINGS_SETTING, DataPath("handheld530.txt"));
            using (var device = new SpectroEye())
            {
                var iniFactory = new TestingINIFileFactory();
                iniFactory.CreateINIFile("ATSIIInst.ini").SetValue("capricorninstrument", "CapricornMeasurementStandard", ((int)ECalSpaceType.XRGA).ToString());
                var options = new InstrumentOptions(iniFactory);
                // The caller selects the SpectroEye here, so both SpectroEye tests share the rest
                // of this setup.
                chooseSpectroEye(options);
                options.SetHandheldPort(EHandheldType.SpectroEye, device.Start());
                options.SetIsHandheldThroughPCSerial(true);
                HandheldDeviceManager manager = HandheldDeviceManager.GetInstance();
                var received = new BlockingQueue();
                HandheldDelegate listener = received.Add;
                // Counted by the start listener and copied to iStarts only after Take has returned
                // the reading.
                int iCount = 0;
                GenericEventHandler startListener = () => iCount++;
                manager.SetInstrumentOptions(options);
                manager.SetCurrentSystemHolders(null);
                try
                {
                    manager.Initialize();
                    manager.AddHandheldListener(listener);
                    manager.AddHandheldMeasurementStartListener(startListener);

                    device.PressButton();
                    // If no reading arrives, Take fails its assertion, and the exception leaves
                    // the method through the finally block before iStarts is assigned.
                    EventHandheld reading = received.Take();

                    iStarts = iCount;
                    return reading;
                }
                finally
                {
                    manager.RemoveHandheldListener(listener);
                    manager.RemoveHandheldMeasurementStartListener(startListener);
                    manager.Disconnect();
                    manager.SetInstrumentOptions(null);
                }
            }
        }

        // A 530 that answers with a model the driver does not know is refused on every try.
        [Test]
        public void Handheld5XX_UnknownModel_ConnectAndInitFailsEachTime()
        {
            Environment.SetEnvironmentVariable(Handheld530.READINGS_SETTING, DataPath("handheld530.txt"));
            // The device reports this model string; it is cleared in the finally block so later
            // 530 tests get the default model.
            Environment.SetEnvironmentVariable(Handheld530.MODEL_SETTING, "XRGA 528 V1.00");
            try
            {
                using (var device = new Handheld530())
                {
                    string strAddress = device.StartEthernet();
                    // The same driver instance is used for both calls, so the second call checks
                    // that a refused first attempt does not let a retry through.
                    var instrument = new InstrumentHandheld5XX(false);

                    Assert.Throws<InstrumentConnectionException>(() => instrument.ConnectAndInit(strAddress));
                    Assert.Throws<InstrumentConnectionException>(() => instrument.ConnectAndInit(strAddress));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable(Handheld530.MODEL_SETTING, null);
            }
        }

        internal sealed class BlockingQueue
        {
            /// <summary>
            /// A BlockingCollection lets the listener add events from the device side while the
            /// test thread waits in Take.
            /// </summary>
            private readonly System.Collections.Concurrent.BlockingCollection<EventHandheld> _events = new System.Collections.Concurrent.BlockingCollection<EventHandheld>();

            public bool Add(EventHandheld e)
            {
                _events.Add(e);
                return true;
            }

            public EventHandheld Take()
            {
                EventHandheld e;
                // Waits up to 10000 ms; on timeout the assertion fails the test instead of
                // blocking forever.
                Assert.IsTrue(_events.TryTake(out e, 10000), "no measurement arrived");
                return e;
            }
        }
    }
}
