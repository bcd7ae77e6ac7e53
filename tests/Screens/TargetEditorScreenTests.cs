/*
 * Drives three target editor panels through ScreenUser the way a user would. Each test builds a
 * target from inks of a JobMock job and shows the panel in a form. It then loads the target and
 * the editable attribute lists, types into or clicks a child control found by its field name, and
 * checks that the value reached the target object. Renaming a control in a panel breaks these
 * lookups. On-screen text is read before the form is closed, because closing a modeless form
 * disposes its controls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.ColorEnumerations;
using AlraLio.UI.TigerStudio;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ATSIICore.UI.TargetPanels;
using ATSIICore.UI.Targets;
using NUnit.Framework;

namespace ATSIICore.Tests.Screens
{
    /// <summary>The target editors that hold one tolerance editor a measurement condition, and the gray-balance target panel.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class TargetEditorScreenTests
    {
        /// <summary>
        /// Builds a three-ink target colour from inks 2, 3 and 4 of a new JobMock, each ink in a
        /// colour group named after the ink's own group. When bGray is true it makes a gray-balance
        /// colour, passing 50, 40 and 40 with the inks; otherwise it makes a three-colour
        /// overprint, with 0 and null for each ink.
        /// </summary>
        private static TargetColor Cmy(bool bGray)
        {
            Job job = new JobMock();
            Ink[] cmy = { job.GetInkWellsInterface().GetInk(2), job.GetInkWellsInterface().GetInk(3), job.GetInkWellsInterface().GetInk(4) };
            TemplateColorGroup[] groups = cmy.Select(ink => new TemplateColorGroup { Name = ink.GetColorGroupName() }).ToArray();
            if (bGray)
            {
                return TargetColor.CreateGrayBalance(new TemplateColorGroup { Name = "Gray" },
                    cmy[0].GetColorName(), groups[0], cmy[0].GetInkColorList().ToList(), 50,
                    cmy[1].GetColorName(), groups[1], cmy[1].GetInkColorList().ToList(), 40,
                    cmy[2].GetColorName(), groups[2], cmy[2].GetInkColorList().ToList(), 40);
            }
            return TargetColor.Create3ColorOverprint(new TemplateColorGroup { Name = "Overprints" },
                cmy[0].GetColorName(), groups[0], 0, null, cmy[0].GetInkColorList().ToList(),
                cmy[1].GetColorName(), groups[1], 0, null, cmy[1].GetInkColorList().ToList(),
                cmy[2].GetColorName(), groups[2], 0, null, cmy[2].GetInkColorList().ToList());
        }

        [Test]
        public void TargetEditor_UserTypesTheSolidDensityTarget_TheInkTargetTakesItAndShowsItsName()
        {
            Ink cyan = new JobMock().GetInkWellsInterface().GetInk(2);
            TargetColor tcCyan = TargetColor.CreateSolid(cyan.GetColorName(), new TemplateColorGroup { Name = cyan.GetColorGroupName() },
                0, null, cyan.GetInkColorList().ToList(), cyan.DensityResponse);
            // The tints { 40, 80 } are given, but only the solid density under M0 is edited and
            // checked.
            TargetInk target = Target.CreateTargetInk(tcCyan, new[] { 40, 80 }, EDeltaECalculation.CIE_2000, new JobMock().GetValidPrintContrast());
            List<EAttributeType> editable = new List<EAttributeType> { EAttributeType.ATTRIBUTE_DENSITY };
            PnlTargetEditor pnl = new PnlTargetEditor();
            // The panel is placed in a form first, and ScreenUser.Show is called again once the
            // target and lists are set; only then are child controls looked up.
            Form frm = ScreenUser.Show(pnl);
            pnl.SetTargetInk(target);
            // The same one-item list is passed as all three arguments, so density is the only
            // attribute named in each.
            pnl.SetEditableTarTols(editable, editable, editable);
            ScreenUser.Show(frm);

            Control pnlM0 = ScreenUser.Find<Control>(pnl, "_pnlTarTolEditorM0");
            // Child 0 of the density widget is the box whose text becomes the target, and the
            // typed 1.38 is read back as the M0 solid density target.
            ScreenUser.Type((TextBox)ScreenUser.Find<TarTolWidget>(pnlM0, "_tartolDensity").Controls[0], "1.38");
            bool bUpdated = pnl.UpdateValues();
            string strName = ScreenUser.Find<Control>(pnl, "_lblName").Text;
            bool bM0Shown = pnlM0.Visible;
            // The update result, label text and visibility are all captured before Close, because
            // the closed form's controls are disposed.
            frm.Close();

            Assert.IsTrue(bUpdated);
            Assert.IsTrue(bM0Shown);
            Assert.AreEqual(cyan.GetColorName(), strName);
            Assert.AreEqual(1.38, target.GetSolidTarTol(EAttributeType.ATTRIBUTE_DENSITY, DeviceMeasurementCondition.M0).Target, 1e-9);
        }

        [Test]
        public void ThreeColorOverprintEditor_UserTypesTheDensityTarget_TheOverprintTargetTakesItAndShowsItsInks()
        {
            Target3ColorOverprint target = Target.CreateTarget3ColorOverprint(Cmy(false), EDeltaECalculation.CIE_2000);
            List<EAttributeType> editable = new List<EAttributeType> { EAttributeType.ATTRIBUTE_DENSITY };
            Pnl3ColorOverprintEditor pnl = new Pnl3ColorOverprintEditor();
            Form frm = ScreenUser.Show(pnl);
            // Only M0 is passed as a measurement condition, which matches the _pnlTarTolEditorM0
            // panel edited below.
            pnl.SetTargetInk(target, new[] { DeviceMeasurementCondition.M0 });
            pnl.SetEditableTarTols(editable, editable, editable);
            ScreenUser.Show(frm);

            Control pnlM0 = ScreenUser.Find<Control>(pnl, "_pnlTarTolEditorM0");
            ScreenUser.Type((TextBox)ScreenUser.Find<TarTolWidget>(pnlM0, "_tartolDensity").Controls[0], "1.30");
            // The third colour-name label should show the name of the target colour's Color3, the
            // last of the three inks Cmy supplies.
            string strInk3 = ScreenUser.Find<Control>(pnl, "_colorName3").Text;
            frm.Close();

            Assert.AreEqual(target.TargetColor.Color3.ColorName, strInk3);
            Assert.AreEqual(1.30, target.GetThreeColorOverprintDensityTarTol(DeviceMeasurementCondition.M0).Target, 1e-9);
        }

        [Test]
        public void TargetGrayBalance_UserEntersTheFirstDensityControlTolerance_AllThreeDensitiesTakeIt()
        {
            // Only the first gray-balance density is made editable, yet the assertions expect the
            // entered control tolerance on all three densities.
            TargetGrayBalance target = Target.CreateTargetGrayBalance(Cmy(true), EDeltaECalculation.CIE_2000);
            List<EAttributeType> editable = new List<EAttributeType> { EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1 };
            PnlTargetGrayBalance pnl = new PnlTargetGrayBalance();
            Form frm = ScreenUser.Show(pnl);
            pnl.SetTargetGrayBalance(target);
            pnl.SetEditableTarTols(editable, editable, editable);
            ScreenUser.Show(frm);

            // The keyboard answer is queued before the click, since the click on the
            // control-tolerance button is what asks for it.
            ScreenUser.AnswerKeyboard("0.2");
            ScreenUser.Click(ScreenUser.Find<Control>(ScreenUser.Find<Control>(pnl, "m_pnlTarTolDensity1"), "m_btnControlTolerance"));
            string strInk1 = ScreenUser.Find<Control>(pnl, "m_lblInkName1").Text;
            frm.Close();

            Assert.AreEqual(target.TargetColor.Color1.ColorName, strInk1);
            // Index 0 of each density TarTol list is checked, and 1e-6 allows for rounding of the
            // entered 0.2.
            Assert.AreEqual(0.2, target.GrayBalanceDensity1TarTol[0].ControlTolerance, 1e-6);
            Assert.AreEqual(0.2, target.GrayBalanceDensity2TarTol[0].ControlTolerance, 1e-6);
            Assert.AreEqual(0.2, target.GrayBalanceDensity3TarTol[0].ControlTolerance, 1e-6);
        }
    }
}
