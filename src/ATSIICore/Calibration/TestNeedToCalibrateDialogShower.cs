/*
 * Checks how NeedToCalibrateDialogShower turns a last-calibration time and a snooze count into a
 * calibration action, using a strict mock of ShowerWaitDialog in place of real message boxes.
 * While snoozing is still allowed, the user gets a yes/no box, where yes gives CALIBRATE and no
 * gives SCAN. Once the snooze count is too high, or the shower is built with forcing turned on, an
 * OK/close box appears instead, where OK gives CALIBRATE and closing gives CANCEL. Each test
 * records one expected call before ReplayAndVerify runs the code under test.
 */
using System;
using GenericGUI;
using NUnit.Framework;
using Rhino.Mocks;
using AlraLio.Utility.Rhino;

namespace ATSIICore.Calibration
{
    [TestFixture]
    public class TestNeedToCalibrateDialogShower : MockTestClass
    {
        /// <summary>
        /// Both templates must match the text the shower builds character for character, because
        /// the mock compares the message argument exactly; the time fills {0} using the current
        /// culture's date format.
        /// </summary>
        private const string SNOOZABLE_MESSAGE = "You need to calibrate your instrument to ensure accurate results. The last calibration was done at: {0}. Do you want to calibrate your instrument now?";
        private const string NO_SNOOZE_MESSAGE = "You need to calibrate your instrument to ensure accurate results. The last calibration was done at: {0}. You must calibrate in order to take the next measurement.";
        private const string TITLE = "Calibrate Instrument";
        /// <summary>
        /// A count of 1 still offers the choice while 3 forces calibration; these tests do not pin
        /// down the exact limit between them.
        /// </summary>
        private const int SNOOZE_COUNT_TOO_HIGH = 3;

        private NeedToCalibrateDialogShower m_target;
        private ShowerWaitDialog m_shower;

        /// <summary>
        /// Each test gets a fresh mock and target, and the false argument leaves forced calibration
        /// off.
        /// </summary>
        protected override void SetupImpl()
        {
            m_shower = Mocks.CreateMock<ShowerWaitDialog>();
            m_target = new NeedToCalibrateDialogShower(m_shower, false);
        }

        [Test]
        public void givesTheUserAChoiceOfCalibratingAndTheUserDeniesIt()
        {
            DateTime time = new DateTime(2010, 6, 1, 8, 30, 22);
            // CreateMock builds a strict mock, so this expectation also fails the test if the
            // OK/close box is shown instead.
            Expect.Call(m_shower.PopupYesNoMessageBox(string.Format(SNOOZABLE_MESSAGE, time), TITLE)).Return(false);

            ReplayAndVerify(delegate()
            {
                ECalibrationAction action = m_target.PopUpCalibrationDialog(time, 0);
                Assert.AreEqual(ECalibrationAction.SCAN, action);
            });
        }

        [Test]
        public void givesTheUserAChoiceOfCalibratingAndTheUserChoosesToCalibrate()
        {
            DateTime time = new DateTime(2010, 6, 1, 8, 30, 22);
            Expect.Call(m_shower.PopupYesNoMessageBox(string.Format(SNOOZABLE_MESSAGE, time), TITLE)).Return(true);

            ReplayAndVerify(delegate()
            {
                ECalibrationAction action = m_target.PopUpCalibrationDialog(time, 1);
                Assert.AreEqual(ECalibrationAction.CALIBRATE, action);
            });
        }

        [Test]
        public void noChoiceWhenSnoozeCountGetsTooHigh()
        {
            DateTime time = new DateTime(2010, 6, 1, 8, 30, 22);
            Expect.Call(m_shower.PopupOkCloseMessageBoxWithTitle(string.Format(NO_SNOOZE_MESSAGE, time), TITLE)).Return(true);

            ReplayAndVerify(delegate()
            {
                ECalibrationAction action = m_target.PopUpCalibrationDialog(time, SNOOZE_COUNT_TOO_HIGH);
                Assert.AreEqual(ECalibrationAction.CALIBRATE, action);
            });
        }

        [Test]
        public void noChoiceWhenSnoozeCountGetsTooHighAndTheUserClosesTheDialogNotClickingOK()
        {
            DateTime time = new DateTime(2010, 6, 1, 8, 30, 22);
            Expect.Call(m_shower.PopupOkCloseMessageBoxWithTitle(string.Format(NO_SNOOZE_MESSAGE, time), TITLE)).Return(false);

            ReplayAndVerify(delegate()
            {
                ECalibrationAction action = m_target.PopUpCalibrationDialog(time, SNOOZE_COUNT_TOO_HIGH);
                // Closing the forcing dialog without clicking OK yields CANCEL rather than SCAN.
                Assert.AreEqual(ECalibrationAction.CANCEL, action);
            });
        }

        [Test]
        public void noChoiceWhenConfiguredToAlwaysForceCalibration()
        {
            // The target is rebuilt with forcing on, so even a snooze count of 0 gets the OK/close
            // box.
            m_target = new NeedToCalibrateDialogShower(m_shower, true);

            DateTime time = new DateTime(2010, 6, 1, 8, 30, 22);
            Expect.Call(m_shower.PopupOkCloseMessageBoxWithTitle(string.Format(NO_SNOOZE_MESSAGE, time), TITLE)).Return(true);

            ReplayAndVerify(delegate()
            {
                ECalibrationAction action = m_target.PopUpCalibrationDialog(time, 0);
                Assert.AreEqual(ECalibrationAction.CALIBRATE, action);
            });
        }
    }
}
