/*
 * Tests that the sheet summary data source turns the rows of a sheet's zones into report XML, and
 * tests the report's four buttons. SheetRows takes the place of the source's reads. It returns
 * DataTable readers for the zone rows and the printed zone range, and answers that there are no
 * Pantone Live colors. JobInformation supplies the project, job and press names. ZoneRows builds
 * the column layout, AddZone appends one solid zone in that layout, and Text and Summary read
 * values back out of the XML. Generate is called with job 84, front side and sheet 2, and the
 * tests compare the resulting nodes as joined strings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Collections;
using ATSIICore.Jobs;
using ATSIICore.Report;
using ATSIICore.Reporting.UI;
using ATSIICore.Sheets;
using ATSIICore.TargetTolerance;
using ColorBar;
using NUnit.Framework;

namespace ATSIICore.Tests.Data
{
    /// <summary>
    /// The sheet summary report XML built from the rows sp_SheetReport returns (a DataTable's reader in their place),
    /// and the report's actual/difference/perfecting buttons.
    /// </summary>
    [TestFixture]
    public class SheetSummaryReportTests
    {
        [Test]
        public void SheetSummary_AveragesEachInksZonesAndFlagsTheSheetWhenAZoneIsOut()
        {
            // Cyan zones 1 to 3 read 1.40, 1.45 and 1.52 against target 1.45. Magenta zones 4 and
            // 5 read 1.40 and 1.42 against 1.40.
            DataTable rows = ZoneRows();
            AddZone(rows, "Cyan_(1.1)(1)", 1, 1.40, 1.45, 55, -37, -50);
            AddZone(rows, "Cyan_(1.1)(1)", 2, 1.45, 1.45, 55, -37, -50);
            AddZone(rows, "Cyan_(1.1)(1)", 3, 1.52, 1.45, 55, -37, -50);
            AddZone(rows, "Magenta_(1.1)(1)", 4, 1.40, 1.40, 48, 74, -3);
            AddZone(rows, "Magenta_(1.1)(1)", 5, 1.42, 1.40, 48, 74, -3);
            var attributes = new Set(new[] { EAttributeType.ATTRIBUTE_DENSITY, EAttributeType.ATTRIBUTE_L, EAttributeType.ATTRIBUTE_A, EAttributeType.ATTRIBUTE_B });

            // Sheet 2 is expected back in SheetNumber, and zones 1 to 5 come from
            // GetMinMaxPrintedZonesReader.
            XmlDocument report = new SheetRows(rows).Generate(84, true, 2, attributes, true);

            XmlNode sheet = report.SelectSingleNode("/Report/Sheet");
            Assert.AreEqual("Brochures|Spring|Press 2|2|1|5|True", string.Join("|", Text(sheet, "Project"), Text(sheet, "JobName"),
                Text(sheet, "PressName"), Text(sheet, "SheetNumber"), Text(sheet, "MinPrintedZone"), Text(sheet, "MaxPrintedZone"), Text(sheet, "SolidInkDensityFailure")));
            // The report is expected to name the inks Cyan_(1) and Magenta_(1), not the rows'
            // coName values.
            Assert.AreEqual("Cyan_(1),Magenta_(1)", string.Join(",", Array.ConvertAll(new[] { 0, 1 }, i => Text(report.SelectNodes("/Report/Ink")[i], "Name"))));
            XmlNodeList densities = report.SelectNodes("/Report/DENSITY");
            Assert.AreEqual(2, densities.Count);
            // Cyan mean (1.40+1.45+1.52)/3 = 1.4567, shown as 1.46. Only zone 3, 0.07 off target,
            // counts as a failure. Zone 1, 0.05 off, lies inside the 0.06 control tolerance. That
            // leaves 2 of 3 zones in tolerance, about 67 percent.
            Assert.AreEqual("Cyan_(1) 1.45 1.46 1.40 1.52 1 67", Summary(densities[0]));
            // Magenta mean (1.40+1.42)/2 = 1.41, both within 0.06 of 1.40, so 0 failures and 100
            // percent.
            Assert.AreEqual("Magenta_(1) 1.40 1.41 1.40 1.42 0 100", Summary(densities[1]));
        }

        [Test]
        public void SheetSummary_EachReportFlagsOnlyItsOwnFailures()
        {
            var source = new SheetRows(ZoneRows());
            // 1.60 is 0.15 off target 1.45, outside both tolerances.
            AddZone(source.Rows, "Cyan_(1.1)(1)", 1, 1.60, 1.45, 55, -37, -50);
            var attributes = new Set(new[] { EAttributeType.ATTRIBUTE_DENSITY, EAttributeType.ATTRIBUTE_L, EAttributeType.ATTRIBUTE_A, EAttributeType.ATTRIBUTE_B });
            XmlDocument failing = source.Generate(84, true, 2, attributes, true);
            // The same source is reused with new rows, so the second report shows whether a
            // failure found earlier carries over into a later Generate call.
            source.Rows = ZoneRows();
            AddZone(source.Rows, "Cyan_(1.1)(1)", 1, 1.45, 1.45, 55, -37, -50);

            XmlDocument passing = source.Generate(84, true, 2, attributes, true);

            Assert.AreEqual("True", Text(failing.SelectSingleNode("/Report/Sheet"), "SolidInkDensityFailure"));
            Assert.AreEqual("False", Text(passing.SelectSingleNode("/Report/Sheet"), "SolidInkDensityFailure"));
        }

        [Test]
        public void SheetSummary_DeltaEOnlyForZonesWithLab_NoAttributesWhenOnlyLabIsChosen()
        {
            DataTable rows = ZoneRows();
            AddZone(rows, "Cyan_(1.1)(1)", 1, 1.45, 1.45, 55, -37, -50);
            AddZone(rows, "Magenta_(1.1)(1)", 2, 1.40, 1.40, 48, 74, -3);
            // The chained assignment clears the Magenta row's measured L, a and b, leaving only
            // Cyan with Lab values.
            rows.Rows[1]["zaL"] = rows.Rows[1]["zaA"] = rows.Rows[1]["zaB"] = DBNull.Value;
            var source = new SheetRows(rows);

            XmlDocument report = source.Generate(84, true, 2, new Set(new[] { EAttributeType.ATTRIBUTE_DENSITY, EAttributeType.ATTRIBUTE_L,
                EAttributeType.ATTRIBUTE_A, EAttributeType.ATTRIBUTE_B, EAttributeType.ATTRIBUTE_DELTAE_CIE2000 }), true);
            // Lab attributes alone: the test expects the sheet header but no DENSITY or LAB nodes.
            XmlDocument labOnly = source.Generate(84, true, 2, new Set(new[] { EAttributeType.ATTRIBUTE_L, EAttributeType.ATTRIBUTE_A, EAttributeType.ATTRIBUTE_B }), true);

            XmlNodeList deltaEs = report.SelectNodes("/Report/LAB");
            Assert.AreEqual(1, deltaEs.Count);
            Assert.AreEqual("Cyan_(1)", Text(deltaEs[0], "ColorName"));
            Assert.AreEqual(2, report.SelectNodes("/Report/DENSITY").Count);
            Assert.AreEqual("Brochures", Text(labOnly.SelectSingleNode("/Report/Sheet"), "Project"));
            Assert.AreEqual(0, labOnly.SelectNodes("/Report/DENSITY|/Report/LAB").Count);
        }

        [Test]
        public void ReportButtons_ClickWhileActiveAndIgnoreClicksWhileInactive()
        {
            // Each button is clicked once while active and once after InActive is set, and only
            // the first click should reach Click handlers.
            foreach (Type type in new[] { typeof(BtnActual), typeof(BtnDifference), typeof(BtnPerfectingTop), typeof(BtnPerfectingBottom) })
            {
                using (var button = (Control)Activator.CreateInstance(type))
                {
                    int iClicks = 0;
                    button.Click += (sender, e) => iClicks++;
                    Click(button);
                    ((AlraLio.UI.Scalable.Control.ScalableButton)button).InActive = true;
                    Click(button);

                    Assert.AreEqual(1, iClicks, type.Name);
                    Assert.AreEqual(new System.Drawing.Size(60, 44), button.Size, type.Name);
                }
            }
        }

        private static void Click(Control button)
        {
            // OnClick is protected on Control, so reflection raises Click without showing the
            // button on a form.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        private static DataTable ZoneRows()
        {
            // DataRowCollection.Add fills columns by position, so this column order must match the
            // order of the values in AddZone.
            var rows = new DataTable();
            foreach (string strColumn in new[] { "coName", "cogrName", "shMemo", "shBarcode" })
            {
                rows.Columns.Add(strColumn, typeof(string));
            }
            foreach (string strColumn in new[] { "zoNumber", "cotType", "shState" })
            {
                rows.Columns.Add(strColumn, typeof(int));
            }
            rows.Columns.Add("iwIsSelectedForMakeOK", typeof(bool));
            rows.Columns.Add("shScanningDateTime", typeof(DateTime));
            rows.Columns.Add("pjCalSpaceType", typeof(byte));
            foreach (string strAttribute in new[] { "Density", "L", "A", "B" })
            {
                foreach (string strField in new[] { "za", "okTarget", "ttTarget", "ttActionTolerance", "ttControlTolerance" })
                {
                    // Per attribute: measured (za), OK target, tar/tol target, action tolerance
                    // and control tolerance.
                    rows.Columns.Add(strField + strAttribute, typeof(double));
                }
            }
            foreach (string strField in new[] { "ttTarget", "ttActionTolerance", "ttControlTolerance" })
            {
                rows.Columns.Add(strField + "DeltaECIE2000", typeof(double));
            }
            return rows;
        }

        private static void AddZone(DataTable rows, string strColor, int iZone, double dDensity, double dTarget, double dL, double dA, double dB)
        {
            // These 30 values fill the columns up to the B attribute; the three DeltaE columns get
            // no value and stay DBNull. Density gets action tolerance 0.04 and control tolerance
            // 0.06. L is measured 0.5 above its target, while a and b equal their targets with
            // zero tolerances.
            rows.Rows.Add(strColor, "Process", DBNull.Value, DBNull.Value, iZone, (int)EPatchType.SOLID, (int)ESheetState.EMakeReady, false,
                new DateTime(2026, 12, 10, 9, 30, 0), (byte)0,
                dDensity, DBNull.Value, dTarget, 0.04, 0.06,
                dL + 0.5, DBNull.Value, dL, 0, 0, dA, DBNull.Value, dA, 0, 0, dB, DBNull.Value, dB, 0, 0);
        }

        private static string Text(XmlNode node, string strName)
        {
            // A missing element throws here and fails the test.
            return node.SelectSingleNode(strName).InnerText;
        }

        private static string Summary(XmlNode density)
        {
            // The fixed field order is the order the expected summary strings follow.
            return string.Join(" ", Array.ConvertAll(new[] { "ColorName", "Target", "Measured", "Min", "Max", "Failures", "PercentInTol" },
                strName => Text(density, strName)));
        }

        // The summary data source with the server's answers in place of its four reads: the job row, the Pantone Live
        // check, the printed zone range and the sheet's zone rows.
        private class SheetRows : DBSheetSummaryReportDataSource
        {
            /// <summary>
            /// A public field so a test can swap the rows between Generate calls.
            /// </summary>
            public DataTable Rows;

            public SheetRows(DataTable rows)
                : base(new JobInformation(), new RetargetContext(), ResourceBundleReport.GetResourceBundle())
            {
                Rows = rows;
            }

            public override bool HasPantoneLiveColors(int jobID, bool isFront)
            {
                return false;
            }

            protected override IDataReader GetMinMaxPrintedZonesReader(int iJobId, bool bIsFront, int iSheetNumber)
            {
                var zones = new DataTable();
                zones.Columns.Add("MinZoneNumber", typeof(int));
                zones.Columns.Add("MaxZoneNumber", typeof(int));
                zones.Rows.Add(1, 5);
                return zones.CreateDataReader();
            }

            protected override IDataReader GetDataFromDatabase(int ijbID, bool bIsFront, int iSheetNumber, Set setAttTypes, AttributeToFieldMapper attributeToFieldMapper)
            {
                // A new reader over whatever Rows holds at the time of each call.
                return Rows.CreateDataReader();
            }
        }

        private class JobInformation : DBJobInformationDataSource
        {
            public override IJobInformationRow ReadJobInformationRow(int iJobID, bool bIsFront)
            {
                // Project, job name and press name here are the values the tests expect in the
                // Sheet node.
                return new JobInformationRow("Spring", false, "Brochures", new DateTime(2026, 12, 10, 9, 0, 0), false, false, EJobOriginType.StandardJob,
                    DeviceMeasurementCondition.M1, DeviceMeasurementCondition.M1, "Press 2", EDensityStatus.StatusT, "CB Top", "CB Bottom",
                    "Papers", "Neutral White(1)(1)", bIsFront, new DeltaEParameters(EDeltaECalculation.CIE_2000, 2, 1, 1, 1, 1, 1, 1),
                    ECalSpaceType.UNKNOWN);
            }
        }
    }
}
