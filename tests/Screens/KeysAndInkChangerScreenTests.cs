/*
 * Drives the key-selection panel, the ink colour changer and the two gripper/tail panels through
 * simulated clicks. The keys test wires PnlKeysView to a OneStepSelectorBusinessLogic by hand and
 * feeds each SelectionChanged back into the panel. The colour changer is assembled by its
 * constructor class over a mock job's ink wells, with test factories for colour data and the ini
 * file. The gripper/tail tests count the edge events and read the key-range labels.
 */
using System.Windows.Forms;
using AlraLio.ColorEnumerations;
using AlraLio.UI.SeriesHolder;
using AlraLio.UI.TigerStudio;
using AlraLio.Utility.IniFile;
using AlraLio.Utility.Application;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.UI.ColorBars;
using ATSIICore.UI.ColorChooser;
using ATSIICore.UI.Keys;
using ColorLibrary.UI;
using NUnit.Framework;

namespace ATSIICore.Tests.Screens
{
    /// <summary>The keys view, the ink colour changer and the gripper/tail colour-bar panels.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class KeysAndInkChangerScreenTests
    {
        [Test]
        public void KeysView_UserScrollsRightThenClicksAKey_MovesTheSelectionOneKeyAndReportsEach()
        {
            // The test expects the selection to start where scroll-left is disabled and to reach
            // SelectionStart 1 after one step right.
            OneStepSelectorBusinessLogic logic = new OneStepSelectorBusinessLogic(32, 8);
            PnlKeysView pnl = new PnlKeysView();
            string strReported = "";
            pnl.KeysScrollRightClicked += () => strReported += "right ";
            pnl.KeySelected += () => strReported += "key";
            pnl.Plug(logic);
            // Each selection change moves the panel's selection and refreshes its status, which is
            // what lets the scroll-left button turn enabled after scrolling.
            logic.SelectionChanged += (sender, e) =>
            {
                pnl.MoveKeysSelection(logic.SelectionStart, logic.SelectionEnd);
                pnl.UpdateStatus();
            };
            // Sets the first selection before showing, since no SelectionChanged has fired yet.
            pnl.MoveKeysSelection(logic.SelectionStart, logic.SelectionEnd);
            Form frm = ScreenUser.Show(pnl);
            bool bLeftBefore = ScreenUser.Find<Control>(pnl, "m_btnScrollLeft").Enabled;

            ScreenUser.Click(ScreenUser.Find<Control>(pnl, "m_btnScrollRight"));
            ScreenUser.Show(frm);
            bool bLeftAfter = ScreenUser.Find<Control>(pnl, "m_btnScrollLeft").Enabled;
            Control keys = ScreenUser.Find<Control>(pnl, "m_KeysSelector");
            // A left click at x = 2, half the height down the key strip, is expected to raise
            // KeySelected while SelectionStart stays at 1.
            typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(keys, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, keys.Height / 2, 0) });
            frm.Close();

            Assert.AreEqual("right key", strReported);
            // One scroll right moves SelectionStart from its start to 1; the key click leaves it
            // there.
            Assert.AreEqual(1, logic.SelectionStart);
            Assert.IsFalse(bLeftBefore);
            Assert.IsTrue(bLeftAfter);
        }

        [Test]
        public void InkColorChanger_UserClicksAProcessColourForTheFirstWell_TheWellTakesItAndTheNextWellIsShown()
        {
            InkWellsInterface inkWells = new JobMock().GetInkWellsInterface();
            string strFirstInk = inkWells.GetInk(1).GetColorName();
            string strSecondInk = inkWells.GetInk(2).GetColorName();
            InkColorChangerModel model = new InkColorChangerModel(inkWells, EIllumObs.D50_2, EDensityStatus.eStatusT, EApplicationType.ColorBar);
            FrmInkChooser frm = new FrmInkChooser();
            // The presenter is built and wired here; the returned object is not kept.
            new InkColorChangerConstructor().GetInkColorChangerPresenter(frm, model, new ColorLibraryModel.ColorLibraryModelTest.ColorDataSourceFactoryMock(),
                new ATS2IniFile(new TestingINIFileFactory()));
            ScreenUser.Show(frm);
            string strFirstShown = ScreenUser.Find<Control>(frm, "_lblColorName").Text;

            // Clicking a process swatch gives that colour to the well being edited (well 1), after
            // which the changer moves on to well 2.
            ScreenUser.Click(ScreenUser.Find<Control>(frm, "_processColor2"));
            ScreenUser.Show(frm);
            string strNextShown = ScreenUser.Find<Control>(frm, "_lblColorName").Text;
            bool bFirstWellFilled = !ScreenUser.Find<SelectableColorSwatch>(frm, "_colorSwatch1").IsColorSwatchEmpty;
            frm.Close();

            Assert.AreEqual(strFirstInk, strFirstShown);
            // The change is written into the shared ink wells, so the job's first ink now reads
            // Cyan.
            Assert.AreEqual("Cyan", inkWells.GetInk(1).GetColorName());
            Assert.AreEqual(2, model.SelectedInkWell);
            Assert.AreEqual(strSecondInk, strNextShown);
            Assert.IsTrue(bFirstWellFilled);
        }

        [Test]
        public void GripperTail_UserClicksTailTwiceThenGripper_ReportsEachChangeOnce()
        {
            PnlGripperTail pnl = new PnlGripperTail();
            string strClicked = "";
            pnl.GripperButtonClicked += () => strClicked += "gripper ";
            pnl.TailButtonClicked += () => strClicked += "tail ";
            Form frm = ScreenUser.Show(pnl);

            // The second tail click is expected to raise nothing because the tail is already
            // chosen, so each change is reported once.
            ScreenUser.Click(ScreenUser.Find<Control>(pnl, "_btnTailEdge"));
            ScreenUser.Click(ScreenUser.Find<Control>(pnl, "_btnTailEdge"));
            ScreenUser.Show(frm);
            ScreenUser.Click(ScreenUser.Find<Control>(pnl, "_btnGripper"));
            frm.Close();

            Assert.AreEqual("tail gripper ", strClicked);
        }

        [Test]
        public void GripperTailZoneControl_ColourBarAtTheGripperThenUserRotatesTheSheet_ReportsTheTailAndSwapsTheKeyNumbers()
        {
            // The constructor's "24" shows up as the top key number: with the bar at the gripper
            // the labels read 1-24, and rotating swaps them to 24-1.
            PnlGripperTailZoneControl pnl = new PnlGripperTailZoneControl("24");
            string strClicked = "";
            pnl.GripperButtonClicked += () => strClicked += "gripper ";
            pnl.TailButtonClicked += () => strClicked += "tail ";
            Form frm = ScreenUser.Show(pnl);
            pnl.SetColorbarLocation(EColorbarLocation.COLORBAR_GRIPPER);
            string strKeysBefore = ScreenUser.Find<Control>(pnl, "_lblKeyStart").Text + "-" + ScreenUser.Find<Control>(pnl, "_lblKeyEnd").Text;

            ScreenUser.Click(ScreenUser.Find<Control>(pnl, "_cbxRotateSheet"));
            ScreenUser.Show(frm);
            string strKeysAfter = ScreenUser.Find<Control>(pnl, "_lblKeyStart").Text + "-" + ScreenUser.Find<Control>(pnl, "_lblKeyEnd").Text;
            frm.Close();

            Assert.AreEqual("tail ", strClicked);
            Assert.AreEqual("1-24", strKeysBefore);
            Assert.AreEqual("24-1", strKeysAfter);
        }
    }
}
