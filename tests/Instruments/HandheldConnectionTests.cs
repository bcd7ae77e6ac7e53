/*
 * Runs the handheld connection dialog against a 530 on a serial port. The
 * HandheldConnectionConstructor builds the dialog and its presenter, and the test clicks the
 * Connect button. The shared HandheldDeviceManager should then be connected over serial and pass a
 * button-press reading to a listener. The manager is a singleton, so the finally block removes the
 * listener, disconnects and clears its options for later tests. Ports answers the serial and
 * Bluetooth lookups with fixed names.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ATSIICore.Connection.Handheld;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.Utility.IniFile;
using Devices;
using Handheld;
using NUnit.Framework;

namespace ATSIICore.Tests.Instruments
{
    [TestFixture]
    public class HandheldConnectionTests
    {
        // The handheld connection dialog offers the COM port connected last; Connect starts the 530 on it
        // through the handheld manager, which then hands the handheld's measurements to its listeners.
        [Test, Apartment(ApartmentState.STA)]
        public void ConnectionDialog_ConnectOnTheLastComPort_HandheldMeasuresThroughTheManager()
        {
            // Set before the device is created, so the device picks up this readings file.
            Environment.SetEnvironmentVariable(Handheld530.READINGS_SETTING, HandheldTests.DataPath("handheld530.txt"));
            using (var device = new Handheld530())
            {
                string strPort = device.StartSerial();
                var iniFactory = new TestingINIFileFactory();
                // Writes XRGA as the measurement standard into the in-memory ATSIIInst.ini before
                // InstrumentOptions reads it.
                iniFactory.CreateINIFile("ATSIIInst.ini").SetValue("capricorninstrument", "CapricornMeasurementStandard", ((int)ECalSpaceType.XRGA).ToString());
                var options = new InstrumentOptions(iniFactory);
                options.SetHandheldModel(EHandheldType.Handheld530);
                options.SetHandheldPort(EHandheldType.Handheld530, strPort);
                options.SetIsHandheldThroughPCSerial(true);
                HandheldDeviceManager manager = HandheldDeviceManager.GetInstance();
                manager.SetInstrumentOptions(options);
                manager.SetCurrentSystemHolders(null);
                var received = new HandheldTests.BlockingQueue();
                HandheldDelegate listener = received.Add;
                var shower = new CapricornTests.WaitShower();
                // The first Ports lists the port StartSerial returned, so the dialog has it to
                // offer.
                var model = new HandheldConnectionModel(new Ports("/dev/ttyS0", strPort), manager, "127.0.0.1", manager,
                    new SerialPortCommunicationHandler(), options, new Ports(), EApplicationType.None);
                try
                {
                    using (var constructor = new HandheldConnectionConstructor(model, manager, shower, null))
                    {
                        // Windows Forms controls are created and shown here, which is why the test
                        // runs in a single-threaded apartment.
                        var view = (Form)constructor.CreateIHandheldConnectionView();
                        constructor.CreateHandheldConnectionPresenter((IHandheldConnectionView)view);
                        view.Show();
                        Click(view.Controls.Find("_btnConnect", true).Single());
                        // Disposing the constructor afterwards does not disconnect the manager, as
                        // the assertions below the using block check.
                        Assert.IsFalse(view.Visible, "the dialog closes once connected");
                    }
                    Assert.IsTrue(manager.IsDeviceConnected);
                    Assert.AreEqual(EConnectionType.Serial, manager.GetConnectionType());
                    // The listener is added only after connecting, so it receives only the reading
                    // from the button press below.
                    manager.AddHandheldListener(listener);

                    device.PressButton();
                    HandheldData paper = received.Take().Data[0];

                    Assert.AreEqual(78.00, paper.GetReflectanceArray()[0], 1e-9);
                }
                finally
                {
                    manager.RemoveHandheldListener(listener);
                    manager.Disconnect();
                    manager.SetInstrumentOptions(null);
                }
            }
        }

        // The user clicks the control.
        private static void Click(Control control)
        {
            // OnClick is protected on Control, so reflection raises Click directly, without a
            // message loop or mouse input.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Answers serial and Bluetooth lookups with the same names; built with no arguments, it
        /// reports an empty list.
        /// </summary>
        private sealed class Ports : ISerialPortSystemInfo, IBluetoothSystemInfo
        {
            private readonly string[] _strPorts;

            public Ports(params string[] strPorts)
            {
                _strPorts = strPorts;
            }

            public string[] GetAvailableSerialPorts()
            {
                return _strPorts;
            }

            public string[] GetAvailableBluetoothDevices()
            {
                return _strPorts;
            }
        }
    }
}
