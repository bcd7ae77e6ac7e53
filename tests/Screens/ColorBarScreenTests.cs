/*
 * Drives the Capricorn gripper/tail panel the way a user would. It places the colour bar at the
 * gripper and ticks the rotate-sheet box with a simulated click. It then checks which edge event
 * fired and how the key-range labels read before and after the rotation.
 */
using System.Windows.Forms;
using ATSIICore.Jobs;
using ATSIICore.UI.ColorBars;
using NUnit.Framework;

namespace ATSIICore.Tests.Screens
{
    /// <summary>The colour-bar screens.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class ColorBarScreenTests
    {
        [Test]
        public void GripperTailCapricorn_ColourBarAtTheGripperThenUserRotatesTheSheet_ReportsTheTailAndSwapsTheKeyNumbers()
        {
            PnlGripperTailCapricorn pnl = new PnlGripperTailCapricorn("32");
            string strClicked = "";
            pnl.GripperButtonClicked += () => strClicked += "gripper ";
            pnl.TailButtonClicked += () => strClicked += "tail ";
            Form frm = ScreenUser.Show(pnl);
            pnl.SetColorbarLocation(EColorbarLocation.COLORBAR_GRIPPER);
            string strKeysBefore = ScreenUser.Find<Control>(pnl, "m_lblKeyMin").Text + "-" + ScreenUser.Find<Control>(pnl, "m_lblKeyMax").Text;

            ScreenUser.Click(ScreenUser.Find<Control>(pnl, "m_cbxRotateSheet"));
            // Pumps the message queue so any UI work queued by the click runs before the labels
            // are read again.
            Application.DoEvents();
            string strKeysAfter = ScreenUser.Find<Control>(pnl, "m_lblKeyMin").Text + "-" + ScreenUser.Find<Control>(pnl, "m_lblKeyMax").Text;
            frm.Close();

            // The exact string shows that SetColorbarLocation raised neither event and that the
            // rotation raised only the tail one.
            Assert.AreEqual("tail ", strClicked);
            Assert.AreEqual("1-32", strKeysBefore);
            // The constructor's "32" shows up as the top key number, and rotating the sheet swaps
            // the two labels.
            Assert.AreEqual("32-1", strKeysAfter);
        }
    }
}
