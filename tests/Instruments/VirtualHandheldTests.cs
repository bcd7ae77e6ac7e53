/*
 * Checks the virtual handheld, which is selected by giving the 530 the virtual device name as its
 * port. Ctrl+F5 sent to a VirtualHandheldHelper asks a shower for a file and broadcasts that
 * file's reflectances through the HandheldDeviceManager. FileChoosingHelper and FileShower supply
 * the file without a dialog and turn any error message into a test failure. XrgaSystem fixes the
 * current cal space to XRGA. The second test runs an IntelliTrax paper measurement on a worker
 * task and feeds it readings until it is cancelled.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ATSIICore.CapricornPaperInfo;
using ATSIICore.UI;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.IniFile;
using GenericGUI;
using Handheld;
using NUnit.Framework;

namespace ATSIICore.Tests.Instruments
{
    [TestFixture]
    public class VirtualHandheldTests
    {
        // Ctrl+F5 with the virtual handheld connected broadcasts the reflectance line of the chosen file.
        [Test]
        public void CtrlF5_OnVirtualHandheld_BroadcastsTheFileReflectances()
        {
            var options = new InstrumentOptions(new TestingINIFileFactory());
            options.SetHandheldModel(EHandheldType.Handheld530);
            // With the virtual device name as the port, Initialize connects the virtual handheld;
            // no device object is started in this fixture.
            options.SetHandheldPort(EHandheldType.Handheld530, HandheldDeviceVirtualBase.VIRTUAL_DEVICE_NAME);
            options.SetIsHandheldThroughPCSerial(false);
            HandheldDeviceManager manager = HandheldDeviceManager.GetInstance();
            var received = new HandheldTests.BlockingQueue();
            HandheldDelegate listener = received.Add;
            manager.SetInstrumentOptions(options);
            try
            {
                manager.Initialize();
                manager.AddHandheldListener(listener);
                var helper = new FileChoosingHelper(manager, HandheldTests.DataPath("virtual_handheld_solid.txt"));

                // The sender is null; only the Ctrl+F5 key data is passed to the helper, which
                // gets the file from FileShower.
                helper.HandleKeyDown(null, new KeyEventArgs(Keys.Control | Keys.F5));

                HandheldData data = received.Take().Data[0];
                Assert.AreEqual(9.30, data.GetReflectanceArray()[0], 1e-9);
                Assert.AreEqual(55.00, data.GetReflectanceArray()[8], 1e-9);
                // The ini here sets no measurement standard, so XRGA matches the cal space that
                // XrgaSystem reports.
                Assert.AreEqual(ECalSpaceType.XRGA, data.CalSpaceType);
            }
            finally
            {
                manager.RemoveHandheldListener(listener);
                manager.Disconnect();
                manager.SetInstrumentOptions(null);
            }
        }

        // The IntelliTrax paper measurement passes over a reading without M0 and ends when the user cancels it.
        [Test]
        public void IntellitraxPaperMeasurement_ReadingWithoutM0ThenCancel_EndsCancelled()
        {
            var options = new InstrumentOptions(new TestingINIFileFactory());
            options.SetHandheldModel(EHandheldType.Handheld530);
            options.SetHandheldPort(EHandheldType.Handheld530, HandheldDeviceVirtualBase.VIRTUAL_DEVICE_NAME);
            options.SetIsHandheldThroughPCSerial(false);
            HandheldDeviceManager manager = HandheldDeviceManager.GetInstance();
            manager.SetInstrumentOptions(options);
            try
            {
                manager.Initialize();
                var helper = new FileChoosingHelper(manager, HandheldTests.DataPath("virtual_handheld_solid.txt"));
                var measurer = new IntellitraxPaperMeasurer();
                // MeasurePaper waits for a usable paper reading or a cancel, so it runs on a task
                // while this thread drives it.
                Task<CapricornPaperMeasurement> measuring = Task.Run(() => measurer.MeasurePaper());

                // Sends up to five Ctrl+F5 presses, 50 ms apart; each reading lacks M0, so the
                // measurement should keep waiting.
                for (int i = 0; i < 5 && !measuring.Wait(50); i++)
                {
                    helper.HandleKeyDown(null, new KeyEventArgs(Keys.Control | Keys.F5));
                }
                Assert.IsFalse(measuring.IsCompleted, "a reading without M0 ended the paper measurement");
                // Repeats the cancel up to 100 times, 50 ms apart (about 5 s), until the task
                // completes.
                for (int i = 0; i < 100 && !measuring.Wait(50); i++)
                {
                    measurer.CancelMeasurePaper();
                }

                Assert.IsTrue(measuring.IsCompleted, "the cancelled paper measurement still waits");
                // Result is read only after completion has been asserted, so it does not block.
                Assert.IsTrue(measuring.Result.IsCancelled);
            }
            finally
            {
                manager.Disconnect();
                manager.SetInstrumentOptions(null);
            }
        }

        /// <summary>
        /// Reports XRGA as the current system's cal space to the helper.
        /// </summary>
        private sealed class XrgaSystem : ICurrentSystemCalSpaceType
        {
            public ECalSpaceType CurrentCalSpace
            {
                get { return ECalSpaceType.XRGA; }
            }
        }

        // The user picks the file in the open-file dialog.
        private sealed class FileChoosingHelper : VirtualHandheldHelper
        {
            private readonly string _strFile;

            public FileChoosingHelper(IHandheldDeviceManager manager, string strFile)
                : base(manager, new XrgaSystem())
            {
                _strFile = strFile;
            }

            /// <summary>
            /// Every shower the helper creates is a FileShower for the given file, whatever parent
            /// object is passed.
            /// </summary>
            protected override Shower CreateShowerWithParentObj(object obj)
            {
                return new FileShower(_strFile);
            }
        }

        private sealed class FileShower : Shower
        {
            private readonly string _strFile;

            public FileShower(string strFile)
            {
                _strFile = strFile;
            }

            /// <summary>
            /// Returns the given file for any title and filter, so no dialog opens.
            /// </summary>
            public override string PopupOpenFileDialog(string strTitle, string strFilter)
            {
                return _strFile;
            }

            public override void PopupErrorMessageBox(Exception ex)
            {
                // Fails the test with the exception instead of showing a box that would wait for a
                // user.
                Assert.Fail(ex.ToString());
            }
        }
    }
}
