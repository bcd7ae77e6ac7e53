/*
 * Drives the target detail panels that TarTolDetailsController places in a PnlTarTolData. Each
 * test loads a target through the controller, finds the first panel of the expected type and
 * clicks a value label after answering the key pad. It then checks both the target's stored value
 * and the text the panel shows. Shared helpers build solid colours from inks of one JobMock job.
 * ClickTargetAndType counts the controller's modified events, so each test can require exactly one
 * event for its own target. The last test drives the tint attribute collection panel directly,
 * without the controller.
 */
using System.Linq;
using System.Windows.Forms;
using AlraLio.ColorEnumerations;
using AlraLio.UI;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ATSIICore.UI;
using ATSIICore.UI.TargetDetailPanels;
using NUnit.Framework;

namespace ATSIICore.Tests.Screens
{
    /// <summary>The target detail panels the details controller picks by the kind of target: the user clicks a target value and types a new one.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class TargetPanelScreenTests
    {
        /// <summary>
        /// One job is shared by every helper and test in the fixture; it supplies the inks and the
        /// print contrast.
        /// </summary>
        private static readonly Job s_job = new JobMock();

        private static Ink Ink(int iInk)
        {
            return s_job.GetInkWellsInterface().GetInk(iInk);
        }

        private static TemplateColorGroup Group(Ink ink)
        {
            return new TemplateColorGroup { Name = ink.GetColorGroupName() };
        }

        /// <summary>
        /// Each part of the solid colour (name, group, colour list and density response) comes from
        /// a separate Ink(iInk) lookup on s_job, with 0 and null in between as in the other solid
        /// colours here.
        /// </summary>
        private static TargetColor Color(int iInk)
        {
            return TargetColor.CreateSolid(Ink(iInk).GetColorName(), Group(Ink(iInk)), 0, null, Ink(iInk).GetInkColorList().ToList(), Ink(iInk).DensityResponse);
        }

        // Loads target into the details screen through its controller, clicks label strLabel of row strRow of the
        // first panel T (after clicking strButton, if any), types strValue on the key pad; gives the text of label strLabel in row strHeader.
        private static string ClickTargetAndType<T>(Target target, string strButton, string strHeader, string strRow, string strLabel, string strValue, out int iModified) where T : Control
        {
            string strPanel = typeof(T).Name;
            PnlTarTolData pnlData = new PnlTarTolData();
            // The detail panels are built before the controller is created over pnlData, and the
            // controller then loads and shows the target.
            TarTolDetailsController.BuildDetailPanels(new EditableTargetDeterminer(true));
            TarTolDetailsController controller = TarTolDetailsController.CreateTarTolDetailsController(pnlData);
            int iFired = 0;
            // Adds 1 for an event about the loaded target and 100 for any other. One correct event
            // gives 1, two give 2, and a single event for another target gives 100, so the tests'
            // check for 1 catches both extra and foreign events.
            controller.eModifiedSelectedTarget += modified => iFired += modified == target ? 1 : 100;
            Form frm = ScreenUser.Show(pnlData);
            // M0 is passed for both measurement conditions, so the typed values are read back
            // under M0.
            controller.LoadTarTolDetails(target, s_job.GetValidPrintContrast(), DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M0);
            ScreenUser.Show(frm);

            // FirstOf searches depth-first, so with several panels of type T the first one reached
            // is used.
            Control pnl = FirstOf<T>(pnlData);
            // strButton is null except in the expanded panel test, which clicks _btnMore before
            // the value label.
            if (strButton != null)
            {
                ScreenUser.Click(ScreenUser.Find<Control>(pnl, strButton));
            }
            // The key pad answer is set before the click on the label, which is what asks for it.
            ScreenUser.AnswerKeyPad(strValue);
            ScreenUser.Click(ScreenUser.Find<Control>(ScreenUser.Find<Control>(pnl, strRow), strLabel));
            ScreenUser.Show(frm);
            // The label with the same name is read from the header panel, which shows what the
            // clicked column stands for. Where header and row are the same panel, this returns the
            // clicked label's own new text.
            string strHeading = ScreenUser.Find<Control>(ScreenUser.Find<Control>(pnl, strHeader), strLabel).Text;
            // The text is read before Close, which disposes the form and its controls.
            frm.Close();
            iModified = iFired;
            return strHeading;
        }

        private static T FirstOf<T>(Control root) where T : Control
        {
            foreach (Control control in root.Controls)
            {
                // A control that is a T is returned without searching its children. Otherwise its
                // subtree is searched, and a null from both moves on to the next sibling.
                T found = control as T ?? FirstOf<T>(control);
                if (found != null)
                {
                    return found;
                }
            }
            // Returns null when no control of type T lies anywhere below root.
            return null;
        }

        [Test]
        public void InkDetails_UserClicksTheFirstTintDensityAndTypesIt_TheHighestTintTargetTakesIt()
        {
            TargetInk target = Target.CreateTargetInk(Color(2), new[] { 40, 80 }, EDeltaECalculation.CIE_2000, s_job.GetValidPrintContrast());

            // With tints { 40, 80 }, label m_lblTarget2 of row m_pnlTarget1 is the second column
            // and the header's m_lblTarget2 reads 80%. So 0.42 becomes the M0 density target of
            // tint 80.
            string strHeading = ClickTargetAndType<PnlTarTolDetailsInk>(target, null, "m_pnlTargetHeader", "m_pnlTarget1", "m_lblTarget2", "0.42", out int iModified);

            Assert.AreEqual("80%", strHeading);
            Assert.AreEqual(0.42, target.GetTintTarTol(80, EAttributeType.ATTRIBUTE_DENSITY, DeviceMeasurementCondition.M0).Target, 1e-6);
            Assert.AreEqual(1, iModified);
        }

        [Test]
        public void ExpandedInkDetails_UserShowsTheMoreTintsAndTypesTheFirstDensity_TheSeventhTintTargetTakesIt()
        {
            TargetInk target = Target.CreateTargetInk(Color(3), new[] { 10, 20, 30, 40, 50, 60, 70 }, EDeltaECalculation.CIE_2000, s_job.GetValidPrintContrast());

            // With tints 10 to 70 and _btnMore clicked, the header's m_lblTolerance1 reads 10%,
            // and the typed 0.11 is read back as the first density TarTol of tint 10.
            string strHeading = ClickTargetAndType<PnlTarTolDetailsExpanded>(target, "_btnMore", "m_pnlTarTolHeader", "m_pnlTarTol1", "m_lblTolerance1", "0.11", out int iModified);

            Assert.AreEqual("10%", strHeading);
            Assert.AreEqual(0.11, target.GetTintDensityTarTol(10)[0].Target, 1e-6);
            Assert.AreEqual(1, iModified);
        }

        [Test]
        public void OverprintDetails_UserClicksTheDensityTargetAndTypesIt_TheOverprintTargetTakesIt()
        {
            Ink c = Ink(2), m = Ink(3);
            TargetOverprint target = Target.CreateTargetOverprint(TargetColor.CreateOverprint(new TemplateColorGroup { Name = "Overprints" },
                c.GetColorName(), Group(c), 0, null, c.GetInkColorList().ToList(), m.GetColorName(), Group(m), 0, null, m.GetInkColorList().ToList()), EDeltaECalculation.CIE_2000);

            // Header and row are both m_pnlTarget1, so the returned text is the clicked label
            // itself. It is compared with 1.51 in the current culture's "N" format, so the check
            // holds whatever the decimal separator.
            string strShown = ClickTargetAndType<PnlTarTolDetailsOverprint>(target, null, "m_pnlTarget1", "m_pnlTarget1", "m_lblTarget1", "1.51", out int iModified);

            Assert.AreEqual(1.51.ToString("N"), strShown);
            Assert.AreEqual(1.51, target.GetOverprintDensityTarTol(DeviceMeasurementCondition.M0).Target, 1e-6);
            Assert.AreEqual(1, iModified);
        }

        [Test]
        public void ThreeColorOverprintDetails_UserClicksTheGraynessNameAndTypesATarget_TheOverprintTargetTakesIt()
        {
            Ink c = Ink(2), m = Ink(3), y = Ink(4);
            Target3ColorOverprint target = Target.CreateTarget3ColorOverprint(TargetColor.Create3ColorOverprint(new TemplateColorGroup { Name = "Overprints" },
                c.GetColorName(), Group(c), 0, null, c.GetInkColorList().ToList(), m.GetColorName(), Group(m), 0, null, m.GetInkColorList().ToList(),
                y.GetColorName(), Group(y), 0, null, y.GetInkColorList().ToList()), EDeltaECalculation.CIE_2000);

            // m_lblAttribute of m_pnlTarget4 names the grayness row, and the typed 6 is read back
            // as the M0 grayness target 6.0.
            string strShown = ClickTargetAndType<PnlTarTolDetails3ColorOverprint>(target, null, "m_pnlTarget4", "m_pnlTarget4", "m_lblAttribute", "6", out int iModified);

            Assert.AreEqual("Grayness", strShown);
            Assert.AreEqual(6.0, target.GetThreeColorOverprintGraynessTarTol(DeviceMeasurementCondition.M0).Target, 1e-6);
            Assert.AreEqual(1, iModified);
        }

        [Test]
        public void GrayBalanceDetails_UserClicksTheSecondDensityTargetAndTypesIt_TheGrayBalanceTargetTakesIt()
        {
            Ink c = Ink(2), m = Ink(3), y = Ink(4);
            TargetGrayBalance target = Target.CreateTargetGrayBalance(TargetColor.CreateGrayBalance(new TemplateColorGroup { Name = "Gray" },
                c.GetColorName(), Group(c), c.GetInkColorList().ToList(), 50, m.GetColorName(), Group(m), m.GetInkColorList().ToList(), 40,
                y.GetColorName(), Group(y), y.GetInkColorList().ToList(), 40), EDeltaECalculation.CIE_2000);

            // Row m_pnlTarget2 holds the second gray-balance density, so 0.62 is checked both as
            // its label's "N" text and as GetGrayBalanceDensity2TarTol under M0.
            string strShown = ClickTargetAndType<PnlTarTolDetailsGrayBalance>(target, null, "m_pnlTarget2", "m_pnlTarget2", "m_lblTarget1", "0.62", out int iModified);

            Assert.AreEqual(0.62.ToString("N"), strShown);
            Assert.AreEqual(0.62, target.GetGrayBalanceDensity2TarTol(DeviceMeasurementCondition.M0).Target, 1e-6);
            Assert.AreEqual(1, iModified);
        }

        [Test]
        public void TintAttributes_UserScrollsToTheNextTintAndEntersItsDensityTarget_ThatTintTakesIt()
        {
            TargetInk target = Target.CreateTargetInk(Color(2), new[] { 40, 80 }, EDeltaECalculation.CIE_2000, s_job.GetValidPrintContrast());
            PnlTarTolTintAttributesCollection pnl = new PnlTarTolTintAttributesCollection();
            Form frm = ScreenUser.Show(pnl);
            pnl.SetTargetInk(target);
            pnl.SetTargetEditableForAttributeType(EAttributeType.ATTRIBUTE_DENSITY, true);
            ScreenUser.Show(frm);

            // One scroll right moves from tint 40 to tint 80, so m_btnKeyGray then reads 80%. The
            // 0.55 entered through the keyboard, not the key pad, goes to tint 80.
            ScreenUser.Click(ScreenUser.Find<Control>(pnl, "m_btnScrollRight"));
            ScreenUser.AnswerKeyboard("0.55");
            ScreenUser.Click(ScreenUser.Find<Control>(ScreenUser.Find<Control>(pnl, "m_pnlTarTolDensity"), "m_btnTarget"));
            ScreenUser.Show(frm);
            string strTint = ScreenUser.Find<Control>(pnl, "m_btnKeyGray").Text;
            frm.Close();

            Assert.AreEqual("80%", strTint);
            Assert.AreEqual(0.55, target.GetTintDensityTarTol(80)[0].Target, 1e-6);
        }
    }
}
