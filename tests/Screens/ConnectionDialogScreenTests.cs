/*
 * Checks that the connection dialogs turn user clicks into view events. The handheld form is
 * clicked straight through its connect and disconnect buttons. The two instrument dialogs are
 * built by reflection from test cases and driven only through IIntelliTraxConnectionView. A hook
 * registered beforehand answers the modal name-entry dialog that the name button opens.
 */
using System.Linq;
using System.Windows.Forms;
using ATSIICore.Connection.Handheld;
using ATSIICore.Connection.Instrument;
using ATSIICore.Connection.UI;
using NUnit.Framework;

namespace ATSIICore.Tests.Screens
{
    /// <summary>The handheld, IntelliTrax and Capricorn connection dialogs open; with no presenter nothing is dialled.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class ConnectionDialogScreenTests
    {
        [Test]
        public void HandheldConnection_UserClicksConnectThenDisconnect_AsksForEach()
        {
            FrmHandheldConnection frm = new FrmHandheldConnection();
            string strAsked = "";
            frm.Connect += () => strAsked += "connect ";
            frm.Disconnect += () => strAsked += "disconnect";
            ScreenUser.Show(frm);

            ScreenUser.Click(ScreenUser.Find<Control>(frm, "_btnConnect"));
            ScreenUser.Click(ScreenUser.Find<Control>(frm, "_btnDisconnect"));
            frm.Close();

            Assert.AreEqual("connect disconnect", strAsked);
        }

        /// <summary>
        /// Each case gives the form type, the control that opens the name entry and the connect
        /// button; the form must implement IIntelliTraxConnectionView or the cast below throws.
        /// </summary>
        [TestCase(typeof(FrmIntelliTraxConnection), "_edtbxInstrumentConnection", "_btnConnect")]
        [TestCase(typeof(DlgCapricornConnection), "btnInstrumentName", "m_btnConnect")]
        public void InstrumentConnection_UserTypesTheInstrumentNameThenClicksConnect_TheViewGivesTheNameAndAsksToConnect(System.Type typeView, string strNameBox, string strConnect)
        {
            Form frm = (Form)System.Activator.CreateInstance(typeView);
            IIntelliTraxConnectionView view = (IIntelliTraxConnectionView)frm;
            string strAsked = "";
            view.InstrumentNameChanged += () => strAsked += "name ";
            view.Connect += () => strAsked += "connect";
            ScreenUser.Show(frm);
            // The hook is registered before the click because the name entry blocks modally; it
            // polls for a modal form whose title equals the name-box control's name, fills that
            // form's first top-level TextBox and returns OK.
            ScreenUser.WhenOpen<Form>(dlg => dlg.Text == strNameBox, dlg =>
            {
                dlg.Controls.OfType<TextBox>().First().Text = "127.0.0.1";
                dlg.DialogResult = DialogResult.OK;
            });

            ScreenUser.Click(ScreenUser.Find<Control>(frm, strNameBox));
            ScreenUser.Click(ScreenUser.Find<Control>(frm, strConnect));
            string strName = view.InstrumentName;
            frm.Close();

            Assert.AreEqual("name connect", strAsked);
            // The address typed into the dialog is expected to come back through the view's
            // InstrumentName.
            Assert.AreEqual("127.0.0.1", strName);
        }
    }
}
