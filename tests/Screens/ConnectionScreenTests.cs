/*
 * Checks the connection status panels: which picture box is visible in each state and which click
 * event fires. The handheld panel is clicked while disconnected and again after Connected is set.
 * The instrument test switches the application-wide mode to Capricorn before building its panel.
 * Because that mode is global, a finally block sets density mode with the colour-bar type again
 * even when an assertion fails.
 */
using System;
using System.Windows.Forms;
using AlraLio.Utility.Application;
using NUnit.Framework;

namespace ATSIICore.Tests.Screens
{
    /// <summary>The instrument connection status panels.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class ConnectionScreenTests
    {
        [Test]
        public void ConnectionHandheld_UserClicksWhileDisconnectedThenConnected_ShowsTheStateAndReportsEachClick()
        {
            PnlConnectionHandheld pnl = new PnlConnectionHandheld();
            string strClicks = "";
            pnl.DisconnectedClicked += (sender, e) => strClicks += "D";
            pnl.ConnectedClicked += (sender, e) => strClicks += "C";
            Form frm = ScreenUser.Show(pnl);

            // The first click goes to the panel itself while it is disconnected and must raise
            // DisconnectedClicked. The second goes to the connected picture box and must raise
            // ConnectedClicked, giving "DC".
            ScreenUser.Click(pnl);
            pnl.Connected = true;
            ScreenUser.Click(ScreenUser.Find<Control>(pnl, "m_pctrbxConnected"));
            // Visibility is read before the form closes, while the controls still exist.
            bool bConnectedShown = ScreenUser.Find<Control>(pnl, "m_pctrbxConnected").Visible;
            bool bDisconnectedShown = ScreenUser.Find<Control>(pnl, "m_pctrbxDisconnected").Visible;
            frm.Close();

            Assert.AreEqual("DC", strClicks);
            Assert.IsTrue(bConnectedShown);
            Assert.IsFalse(bDisconnectedShown);
        }

        [Test]
        public void ConnectionInstrument_CapricornConnectedThenDisabled_ShowsItsPictureAndReportsAClick()
        {
            // The panel is read through its Cap picture boxes, so the Capricorn application type
            // is set first; the later reset is in finally because this state outlives the test.
            ApplicationOptions.SetApplicationMode(EApplicationMode.SPECTRAL_MODE, false, EApplicationType.Cap, false, false);
            try
            {
                PnlConnectionInstrument pnl = new PnlConnectionInstrument();
                int iClicks = 0;
                pnl.ePanelClicked += (sender, e) => iClicks++;
                Form frm = ScreenUser.Show(pnl);

                pnl.Connected = true;
                bool bConnectedShown = ScreenUser.Find<Control>(pnl, "m_pctrbxCapConnected").Visible;
                // Disabling the connected panel is expected to show the disabled picture, which is
                // then clicked to count exactly one ePanelClicked.
                pnl.Enabled = false;
                bool bDisabledShown = ScreenUser.Find<Control>(pnl, "m_pctrbxCapConnectedDisabled").Visible;
                ScreenUser.Click(ScreenUser.Find<Control>(pnl, "m_pctrbxCapConnectedDisabled"));
                frm.Close();

                Assert.IsTrue(bConnectedShown);
                Assert.IsTrue(bDisabledShown);
                Assert.AreEqual(1, iClicks);
            }
            finally
            {
                ApplicationOptions.SetApplicationMode(EApplicationMode.DENSITY_MODE, false, EApplicationType.ColorBar, false, false);
            }
        }
    }
}
