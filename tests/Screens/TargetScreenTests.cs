/*
 * Drives several target editors through ScreenUser: the single-condition target and tolerance
 * editor, the gray-balance, paper and overprint editors, the wide-tolerance panel and the details
 * controller. Most tests build a target from JobMock inks or a default paper colour and show an
 * editor for it. They type into the text boxes of a named TarTolWidget, then check the matching
 * TarTolData on the target. One test changes the global application mode and restores density mode
 * in a finally block. The gray-balance test answers a dialog through a handler registered before
 * the dialog opens.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.Utility.Application;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.UI.Targets;
using ATSIICore.WideTolerance;
using ATSIICore.WideTolerance.UI;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ATSIICore.UI;
using ATSIICore.UI.TargetDetailPanels;
using NUnit.Framework;

namespace ATSIICore.Tests.Screens
{
    /// <summary>The target and tolerance editors and detail panels.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class TargetScreenTests
    {
        [Test]
        public void TarTolEditor_UserTypesTheSolidDensityTargetAndTolerance_TheInkTargetTakesThem()
        {
            Job job = new JobMock();
            Ink cyan = job.GetInkWellsInterface().GetInk(2);
            TargetColor tcCyan = TargetColor.CreateSolid(cyan.GetColorName(), new TemplateColorGroup { Name = cyan.GetColorGroupName() },
                0, null, cyan.GetInkColorList().ToList(), cyan.DensityResponse);
            // Tints 40 and 80 are given, but only the solid density under M0 is edited.
            TargetInk target = Target.CreateTargetInk(tcCyan, new[] { 40, 80 }, EDeltaECalculation.CIE_2000, job.GetValidPrintContrast());
            List<EAttributeType> editable = new List<EAttributeType> { EAttributeType.ATTRIBUTE_DENSITY };
            PnlTarTolEditor pnl = new PnlTarTolEditor();
            Form frm = ScreenUser.Show(pnl);
            // This editor takes a single measurement condition, M0, unlike the panel editors
            // further down, which take an array.
            pnl.SetTargetInk(target, DeviceMeasurementCondition.M0);
            pnl.SetEditableTarTols(editable, editable, editable);
            ScreenUser.Show(frm);

            TarTolWidget tartolDensity = ScreenUser.Find<TarTolWidget>(pnl, "_tartolDensity");
            // Child 0 of the widget takes the target and child 2 the control tolerance, as the two
            // assertions below show; child 1 is left untouched.
            ScreenUser.Type((TextBox)tartolDensity.Controls[0], "1.45");
            ScreenUser.Type((TextBox)tartolDensity.Controls[2], "0.12");
            // The target object outlives the form, so its values are read after Close.
            frm.Close();

            TarTolData density = target.GetSolidTarTol(EAttributeType.ATTRIBUTE_DENSITY, DeviceMeasurementCondition.M0);
            Assert.AreEqual(1.45, density.Target, 1e-9);
            Assert.AreEqual(0.12, density.ControlTolerance, 1e-9);
        }

        [Test]
        public void TarTolEditor_InkWithOneTintThenInkWithoutTints_ShowsTheTintThenHidesItsLabFields()
        {
            Job job = new JobMock();
            Ink cyan = job.GetInkWellsInterface().GetInk(2);
            TargetColor tcCyan = TargetColor.CreateSolid(cyan.GetColorName(), new TemplateColorGroup { Name = cyan.GetColorGroupName() },
                0, null, cyan.GetInkColorList().ToList(), cyan.DensityResponse);
            PnlTarTolEditor pnl = new PnlTarTolEditor();
            Form frm = ScreenUser.Show(pnl);

            // The same panel is loaded twice. The first load has a single tint, 40, and its button
            // text is captured at once because the second load replaces the target.
            pnl.SetTargetInk(Target.CreateTargetInk(tcCyan, new[] { 40 }, EDeltaECalculation.CIE_2000, job.GetValidPrintContrast()), DeviceMeasurementCondition.M0);
            string strTintShown = ScreenUser.Find<Control>(pnl, "_btnTint").Text;
            // An empty tint array leaves no tint, and the tint's L widget is then expected to be
            // hidden.
            pnl.SetTargetInk(Target.CreateTargetInk(tcCyan, new int[0], EDeltaECalculation.CIE_2000, job.GetValidPrintContrast()), DeviceMeasurementCondition.M0);
            bool bTintLShown = ScreenUser.Find<TarTolWidget>(pnl, "_tarTolTintL").Visible;
            frm.Close();

            Assert.AreEqual("40%", strTintShown);
            Assert.IsFalse(bTintLShown);
        }

        [Test]
        public void TarTolEditor_InkWithoutReflectances_DoesNotOfferTheSpotFilter()
        {
            // The application mode is global. The finally block puts back density mode with
            // ColorBar, so later tests do not start in spectral mode.
            ApplicationOptions.SetApplicationMode(EApplicationMode.SPECTRAL_MODE, false, EApplicationType.Cap, false, false);
            try
            {
                // The colour is given only by CIELAB coordinates under M0, with no reflectance
                // data.
                ColorData labOnly = new ColorData(new CIELABCOORD(20, 30, -70), EIllumObs.D50_2, EDensityStatus.eStatusT, ECalSpaceType.XRGA, DeviceMeasurementCondition.M0);
                // This CreateSolid overload takes the colour list directly rather than ink data.
                TargetColor tcBlue = TargetColor.CreateSolid("Blue", new TemplateColorGroup { Name = "Spots" }, new List<ColorData> { labOnly });
                TargetInk target = Target.CreateTargetInk(tcBlue, new int[0], EDeltaECalculation.CIE_2000, new JobMock().GetValidPrintContrast());
                PnlTarTolEditor pnl = new PnlTarTolEditor();
                Form frm = ScreenUser.Show(pnl);

                pnl.SetTargetInk(target, DeviceMeasurementCondition.M0);
                ScalableListControl lstFilters = ScreenUser.Find<ScalableListControl>(pnl, "_lstFilterTypes");
                // The items come from the ListBox that is child 0 of the ScalableListControl,
                // turned into strings before the form closes.
                string[] arrShown = ((ListBox)lstFilters.Controls[0]).Items.Cast<object>().Select(o => o.ToString()).ToArray();
                frm.Close();

                // Exactly these four filters are expected, in this order, with no spot filter for
                // a colour that has no reflectances.
                Assert.AreEqual(new[] { "Visual", "Cyan", "Magenta", "Yellow" }, arrShown);
            }
            finally
            {
                ApplicationOptions.SetApplicationMode(EApplicationMode.DENSITY_MODE, false, EApplicationType.ColorBar, false, false);
            }
        }

        [Test]
        public void GrayBalanceEditor_UserTypesTheCyanDensityTargetAndClicksOK_TheGrayBalanceTargetTakesIt()
        {
            Job job = new JobMock();
            Ink[] cmy = { job.GetInkWellsInterface().GetInk(2), job.GetInkWellsInterface().GetInk(3), job.GetInkWellsInterface().GetInk(4) };
            TargetColor tcGray = TargetColor.CreateGrayBalance(new TemplateColorGroup { Name = "Gray" },
                cmy[0].GetColorName(), new TemplateColorGroup { Name = cmy[0].GetColorGroupName() }, cmy[0].GetInkColorList().ToList(), 50,
                cmy[1].GetColorName(), new TemplateColorGroup { Name = cmy[1].GetColorGroupName() }, cmy[1].GetInkColorList().ToList(), 40,
                cmy[2].GetColorName(), new TemplateColorGroup { Name = cmy[2].GetColorGroupName() }, cmy[2].GetInkColorList().ToList(), 40);
            TargetGrayBalance target = Target.CreateTargetGrayBalance(tcGray, EDeltaECalculation.CIE_2000);
            List<EAttributeType> editable = new List<EAttributeType> { EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1 };
            // The gray-balance dialog factory is the only factory given to TargetShower; every
            // other factory argument is null.
            TargetShower shower = new TargetShower(new Form(), true, null, null, null, new DlgTargetGrayBalanceFactory(), null, null, null, null, null);
            // The handler is registered before the popup call, which returns only once the editor
            // has closed. It types 0.75 into the M0 density target and clicks OK, which is what
            // yields the OK result asserted below.
            ScreenUser.WhenOpen<DlgTargetGrayBalanceEditor>(frm => true, frm =>
            {
                TarTolWidget tartolDensity = ScreenUser.Find<TarTolWidget>(ScreenUser.Find<Control>(frm, "_pnlTarTolEditorM0"), "_tartolDensity");
                ScreenUser.Type((TextBox)tartolDensity.Controls[0], "0.75");
                ScreenUser.Click(ScreenUser.Find<Control>(frm, "_btnOK"));
            });

            DialogResult result = shower.PopupTargetGrayBalanceEditor(target, editable, editable, editable, new[] { DeviceMeasurementCondition.M0 });

            Assert.AreEqual(DialogResult.OK, result);
            Assert.AreEqual(0.75, target.GetGrayBalanceDensity1TarTol(DeviceMeasurementCondition.M0).Target, 1e-9);
        }

        [Test]
        public void PaperEditor_UserTypesTheBrightnessTargetUnderM0_ThePaperTargetTakesIt()
        {
            TargetPaper target = Target.CreateTargetPaper(TargetColor.CreateDefaultPaper(EIllumObs.D50_2, EDensityStatus.eStatusT), EDeltaECalculation.CIE_2000);
            List<EAttributeType> editable = new List<EAttributeType> { EAttributeType.ATTRIBUTE_BRIGHTNESS };
            PnlPaperEditor pnl = new PnlPaperEditor();
            Form frm = ScreenUser.Show(pnl);
            // Two conditions, M0 and M1, are loaded. Brightness is typed only in the M0 panel, and
            // only the M0 target is checked.
            pnl.SetTargetInk(target, new[] { DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M1 });
            pnl.SetEditableTarTols(editable, editable, editable);
            ScreenUser.Show(frm);

            TarTolWidget tartolBrightness = ScreenUser.Find<TarTolWidget>(ScreenUser.Find<Control>(pnl, "_pnlTarTolEditorM0"), "_tarTolBrightness");
            ScreenUser.Type((TextBox)tartolBrightness.Controls[0], "88.5");
            frm.Close();

            Assert.AreEqual(88.5, target.GetPaperBrightnessTarTol(DeviceMeasurementCondition.M0).Target, 1e-9);
        }

        [Test]
        public void OverprintEditor_UserTypesTheDensityTargetOfCyanOverMagenta_TheOverprintTargetTakesIt()
        {
            Job job = new JobMock();
            Ink cyan = job.GetInkWellsInterface().GetInk(2);
            Ink magenta = job.GetInkWellsInterface().GetInk(3);
            TargetColor tcBlue = TargetColor.CreateOverprint(new TemplateColorGroup { Name = "Overprints" },
                cyan.GetColorName(), new TemplateColorGroup { Name = cyan.GetColorGroupName() }, 0, null, cyan.GetInkColorList().ToList(),
                magenta.GetColorName(), new TemplateColorGroup { Name = magenta.GetColorGroupName() }, 0, null, magenta.GetInkColorList().ToList());
            TargetOverprint target = Target.CreateTargetOverprint(tcBlue, EDeltaECalculation.CIE_2000);
            List<EAttributeType> editable = new List<EAttributeType> { EAttributeType.ATTRIBUTE_DENSITY };
            PnlOverprintEditor pnl = new PnlOverprintEditor();
            Form frm = ScreenUser.Show(pnl);
            pnl.SetTargetInk(target, new[] { DeviceMeasurementCondition.M0 });
            pnl.SetEditableTarTols(editable, editable, editable);
            ScreenUser.Show(frm);

            TarTolWidget tartolDensity = ScreenUser.Find<TarTolWidget>(ScreenUser.Find<Control>(pnl, "_pnlTarTolEditorM0"), "_tartolDensity");
            ScreenUser.Type((TextBox)tartolDensity.Controls[0], "1.62");
            frm.Close();

            Assert.AreEqual(1.62, target.GetOverprintDensityTarTol(DeviceMeasurementCondition.M0).Target, 1e-9);
        }

        [Test]
        public void WideTolerance_UserEntersAFactorOnTheKeyboard_TheToleranceFactorTakesIt()
        {
            ToleranceFactor factor = new ToleranceFactor(1.5);
            PnlWideTolerance pnl = new PnlWideTolerance();
            // The builder joins the panel to the factor, so the value button shows the factor's
            // value and an entered value is written back to it.
            new WideToleranceMVPBuilder().BuildWideToleranceMVP(pnl, factor);
            Form frm = ScreenUser.Show(pnl);
            Control btnValue = ScreenUser.Find<Control>(pnl, "m_btnValue");
            string strShown = btnValue.Text;

            // The answer is queued before the click on m_btnValue, which asks the keyboard for the
            // new factor.
            ScreenUser.AnswerKeyboard("2.5");
            ScreenUser.Click(btnValue);
            frm.Close();

            // The expected text is 1.5 in "0.00" format under the current culture, for example
            // 1.50 where the decimal separator is a point.
            Assert.AreEqual(1.5.ToString("0.00"), strShown);
            Assert.AreEqual(2.5, factor.GetWideTolerance(), 1e-6);
        }

        [Test]
        public void TarTolDetails_PaperTargetLoadedThenModifyClicked_ShowsThePaperPanelAndAsksToModify()
        {
            TargetPaper target = Target.CreateTargetPaper(TargetColor.CreateDefaultPaper(EIllumObs.D50_2, EDensityStatus.eStatusT), EDeltaECalculation.CIE_2000);
            PnlTarTolData pnlData = new PnlTarTolData();
            // The detail panels are built before the controller is created over pnlData.
            TarTolDetailsController.BuildDetailPanels(new EditableTargetDeterminer(true));
            TarTolDetailsController controller = TarTolDetailsController.CreateTarTolDetailsController(pnlData);
            int iModifyAsked = 0;
            // Counts eModifyTarget events; the single click on _btnModify should raise exactly
            // one.
            controller.eModifyTarget += () => iModifyAsked++;
            Form frm = ScreenUser.Show(pnlData);

            // A null print contrast is passed, and M0 is used for both measurement conditions.
            controller.LoadTarTolDetails(target, null, DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M0);
            ScreenUser.Show(frm);
            ScreenUser.Click(ScreenUser.Find<Control>(pnlData, "_btnModify"));
            // Child 0 of _pnlTarTolData is the detail panel the controller picked, which for a
            // paper target should be the paper panel.
            Control pnlShown = ScreenUser.Find<Control>(pnlData, "_pnlTarTolData").Controls[0];
            frm.Close();

            Assert.IsInstanceOf<PnlTarTolDetailsPaper>(pnlShown);
            Assert.AreEqual(1, iModifyAsked);
        }
    }
}
