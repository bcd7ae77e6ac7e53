/*
 * Runs measurements through a JobMock's SheetsModel. The first test turns three patch centres into
 * zones with ZoneLocator, feeds each zone a cyan density and closes the measurement. It then
 * averages the new sheet with SheetAverages. The other two tests add sheets through
 * SheetStateController in make-ready mode, mark one as the OK sheet and check the state of every
 * sheet and the current mode.
 */
using System.Collections;
using System.Linq;
using AlraLio.ColorEnumerations;
using ATSIICore.Jobs;
using ATSIICore.Sheets;
using ColorBar;
using NUnit.Framework;
using PressInterface;

namespace ATSIICore.Tests.Domain
{
    /// <summary>Patches located in the press's zones, a sheet measured and averaged.</summary>
    [TestFixture]
    public class SheetTests
    {
        [Test]
        public void MeasuredSheet_CyanInThreeLocatedZones_AveragesToTheirMean()
        {
            Job job = new JobMock();
            Press press = job.Press;
            SheetsModel sheets = job.GetSheetsModelVisitor();
            AveragedCalculationItem cyanDensity = new AveragedCalculationItem(EAttributeType.ATTRIBUTE_DENSITY, new ColorKey("Cyan", "Mock Color Library"));
            // The averaging item is reset before the first zone event reaches it.
            cyanDensity.Reset();
            // The expected mean is (1.40 + 1.50 + 1.75) / 3 = 4.65 / 3 = 1.55.
            double[] arrCentreMM = { 30, 100, 200 };
            double[] arrDensity = { 1.40, 1.50, 1.75 };

            // The order matters: OnNewMeasurement opens a sheet, each zone is reported, the
            // averaged items are handed over, and OnMeasurementDoneEvent closes the sheet, which
            // is then the last element.
            sheets.OnNewMeasurement();
            for (int i = 0; i < 3; i++)
            {
                // The zone is found from the centre in millimetres and the mock press's zone
                // width, alley width, zone count, size and zone direction.
                int iZone = new ZoneLocator().FindZone(arrCentreMM[i], press.ZoneWidth, press.AlleyZoneWidth, press.ZoneCount, press.PressSize, press.UseTopZoneAscending());
                // The zones carry no measured segments; only the zone numbers and the densities
                // fed below matter here.
                sheets.OnNewZoneEvent(iZone, new MeasuredColorBarSegment[0]);
                cyanDensity.NewCalculatedZoneEvent(iZone, new AverageCalculatedValue(arrDensity[i]));
            }
            sheets.SetAveragedCalculationItems(new[] { cyanDensity });
            sheets.OnMeasurementDoneEvent();
            Sheet sheet = sheets.GetSheet(sheets.GetNumOfElement() - 1);
            Hashtable averages = new SheetAverages().GetSheetAverages(job.GetTarTolsWrapper(), DeviceMeasurementCondition.M0,
                sheet.ZoneAverages, sheet.GetMinPrintedZone(), sheet.GetMaxPrintedZone(), job);

            // With the mock press, the centres at 30 and 200 mm give the lowest and highest
            // printed zones, 1 and 4.
            Assert.AreEqual(new[] { 1, 4 }, new[] { sheet.GetMinPrintedZone(), sheet.GetMaxPrintedZone() });
            Assert.AreEqual(1, averages.Count);
            foreach (AverageCalculatedValue average in averages.Values)
            {
                // The tolerance of 1e-9 absorbs rounding in the floating-point sum of the three
                // densities.
                Assert.AreEqual(1.55, average.ActualValue.DValue1, 1e-9);
            }
        }

        [Test]
        public void SetSheetAsOKSheet_RetargetingAllSheets_MakesEarlierSheetsMakeReadyAndLaterOnesProduction()
        {
            Job job = new JobMock();
            SheetsModel sheets = job.GetSheetsModelVisitor();
            // This test passes true as the second argument and the next test passes false; the two
            // tests differ only in that flag and in their sheet count.
            SheetStateController controller = new SheetStateController(sheets, true, job.GetSheetStateMode());
            // The mode is set before the sheets arrive, so each sheet added below starts in
            // make-ready.
            job.SetCurrentMode(ESheetState.EMakeReady);
            for (int i = 0; i < 4; i++)
            {
                sheets.OnNewMeasurement();
                controller.OnNewSheetEvent();
            }

            // Index 1 is the second of four sheets: the sheet before it stays make-ready, the two
            // after it become production, and the current mode switches to production.
            Assert.IsTrue(controller.SetSheetAsOKSheet(1, false));

            Assert.AreEqual(new[] { ESheetState.EMakeReady, ESheetState.EOKSheet, ESheetState.EProduction, ESheetState.EProduction },
                Enumerable.Range(0, 4).Select(controller.GetSheetState).ToArray());
            Assert.AreEqual(ESheetState.EProduction, controller.GetCurrentMode());
            // Index 9 lies past the four sheets, and the call returns false.
            Assert.IsFalse(controller.SetSheetAsOKSheet(9, false));
        }

        [Test]
        public void SetSheetAsOKSheet_TheOKSheetAgainWithoutRetargeting_KeepsItTheOKSheet()
        {
            Job job = new JobMock();
            SheetsModel sheets = job.GetSheetsModelVisitor();
            SheetStateController controller = new SheetStateController(sheets, false, job.GetSheetStateMode());
            job.SetCurrentMode(ESheetState.EMakeReady);
            for (int i = 0; i < 3; i++)
            {
                sheets.OnNewMeasurement();
                controller.OnNewSheetEvent();
            }

            Assert.IsTrue(controller.SetSheetAsOKSheet(1, false));
            // Marking the same sheet a second time still returns true and changes neither the OK
            // index nor that sheet's state.
            Assert.IsTrue(controller.SetSheetAsOKSheet(1, false));

            Assert.AreEqual(1, controller.GetOKSheetIndex());
            Assert.AreEqual(ESheetState.EOKSheet, controller.GetSheetState(1));
        }
    }
}
