/*
 * Drives the eXact instruments against readings taken from a data file. The Aries connection is
 * calibrated and then measured through the ZoneControl paper measurer, and the AutoScan connection
 * is configured and scanned. An ExactScanConnectionCreator is checked to leave the device
 * disconnected after Dispose. Each connection is disconnected in a finally block, so a failed
 * assertion does not leave the USB device connected for the next test.
 */
using System;
using ATSIICore.CapricornPaperInfo;
using ATSIICore.Connection.Exact;
using ATSIICore.Measurement;
using ATSIICore.Measurement.ZoneControl;
using ATSIICore.Util;
using AlraLio.Utility.IniFile;
using AlraLio.Utility.Timers;
using NUnit.Framework;

namespace ATSIICore.Tests.Instruments
{
    [TestFixture]
    public class ExactTests
    {
        // The eXact on USB is calibrated and reads the paper (ZoneControl); on its AutoScan guide it scans
        // a strip of patches and hands each patch's reflectances back.
        [Test]
        public void Exact_CalibratesReadsPaperAndScans()
        {
            // The readings file is chosen through this variable, so it is set before the
            // connection is created and connected.
            Environment.SetEnvironmentVariable("ATSII_EXACT_READINGS", HandheldTests.DataPath("capricorn.txt"));
            var aries = new InstrumentConnectionAries();
            aries.ConnectUsb();
            try
            {
                // Checking the uncalibrated state first shows that CalibrateDevice, not
                // ConnectUsb, sets it.
                Assert.IsFalse(aries.IsCalibrated());
                aries.CalibrateDevice();
                Assert.IsTrue(aries.IsCalibrated());
                CapricornPaperMeasurement paper = new ZoneControlPaperMeasurer(aries).MeasurePaper();
                Assert.AreEqual(78.00, paper.MeasurementData.PaperReflsM0[0], 1e-4);
                Assert.AreEqual(88.99, paper.MeasurementData.PaperReflsM3[30], 1e-4);
            }
            finally
            {
                aries.DisconnectDevice();
            }

            var autoScan = new InstrumentConnectionAutoScan();
            autoScan.ConnectUsb();
            try
            {
                // Configures two patches; the status, the count of 2 and the patch data are read
                // only after StartScan has returned.
                Assert.IsTrue(autoScan.ConfigureScan(2, 6.0f));
                Assert.IsTrue(autoScan.StartScan(1));
                Assert.AreEqual(EScanStatus.ScanComplete, autoScan.GetScanStatus());
                Assert.AreEqual(2, autoScan.GetNumberScannedPatches());
                Assert.AreEqual(55.00, autoScan.GetScanData(1, 0)[8], 1e-4);
            }
            finally
            {
                autoScan.DisconnectDevice();
            }
        }

        // The eXact Scan reconnected while connected is disconnected again when its connection is let go.
        [Test]
        public void ExactScan_ReconnectWhileConnected_DisposeDisconnectsTheDevice()
        {
            Environment.SetEnvironmentVariable("ATSII_EXACT_READINGS", HandheldTests.DataPath("capricorn.txt"));
            var aries = new InstrumentConnectionAries();
            var creator = new ExactScanConnectionCreator(aries, new InstrumentOptions(new TestingINIFileFactory()),
                new KeepAliveTimer(new SynchronizedTimer(KeepAliveTimer.DEFAULT_PING_TIME)));
            creator.EstablishConnection(creator.GetConnectionName());

            // Reconnect runs while the connection from EstablishConnection is still open; the
            // assertion below checks that Dispose still reaches the device.
            Assert.IsTrue(creator.Reconnect(creator.GetConnectionName(), creator.GetEthernetPort()));
            creator.Dispose();

            Assert.IsFalse(aries.IsDeviceConnected());
        }
    }
}
