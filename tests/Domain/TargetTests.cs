/*
 * Generates default targets and tolerances for the cyan ink of a JobMock. The DefaultSettings stub
 * feeds fixed tints and tolerances into DefaultTargetFactory, and the first test follows those
 * values into the TargetInk. The second test builds a TargetInk directly for two measurement
 * conditions and overrides one tint tolerance. The last test checks the value equality of
 * TarTolData.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.ColorEnumerations;
using ATSIICore.DefaultSettings;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ColorBar;
using NUnit.Framework;

namespace ATSIICore.Tests.Domain
{
    /// <summary>Default targets and tolerances generated for a job's ink.</summary>
    [TestFixture]
    public class TargetTests
    {
        /// <summary>Default settings as the settings tables hold them: tints 40/80, tolerances 1 and 2.</summary>
        private class DefaultSettings : IDefaultSettingsDataSource
        {
            public EDeltaECalculation DefaultDeltaECalculation { get; set; }

            /// <summary>
            /// The tints 40 and 80 become the CTV targets of the two tint colours in the first
            /// test.
            /// </summary>
            public int[] LoadDefaultTintPercents()
            {
                return new[] { 40, 80 };
            }

            /// <summary>
            /// Storing is a no-op because no test here reads stored settings back.
            /// </summary>
            public void StoreDefaultTintPercents(int[] arrPercents)
            {
            }

            /// <summary>
            /// Gray balance percents are left at their default value; the tests here do not check
            /// gray balance.
            /// </summary>
            public GrayBalanceTintValues LoadDefaultGrayBalancePercents(EGrayBalanceType eGrayBalanceType)
            {
                return default(GrayBalanceTintValues);
            }

            public void StoreDefaultGrayBalancePercents(GrayBalanceTintValues tGrayBalanceTintValues, EGrayBalanceType eGrayBalanceType)
            {
            }

            /// <summary>
            /// Returns a one-element list that delegates to the overload below for M0.
            /// </summary>
            public List<TarTolData> LoadDefaultTargetTolerance(EAttributeType eAttributeType, EPatchType ePatchType)
            {
                return new List<TarTolData> { LoadDefaultTargetTolerance(eAttributeType, ePatchType, DeviceMeasurementCondition.M0) };
            }

            public TarTolData LoadDefaultTargetTolerance(EAttributeType eAttributeType, EPatchType ePatchType, DeviceMeasurementCondition mc)
            {
                // Every tolerance has 1 and 2 as its first two values; the 2 matches the density
                // ControlTolerance that the first test expects.
                return new TarTolData(1, 2, 0, mc);
            }

            public List<TarTolData> LoadDefaultTargetToleranceList(EAttributeType eAttributeType, EPatchType ePatchType, IList<DeviceMeasurementCondition> availableMeasConds)
            {
                // Returns one entry per condition given, in the order given.
                return availableMeasConds.Select(mc => new TarTolData(1, 2, 0, mc)).ToList();
            }

            public void StoreDefaultTargetTolerance(TarTolData tarTolData, EAttributeType eAttributeType, EPatchType ePatchType)
            {
            }
        }

        [Test]
        public void GenerateDefaultTargetInk_CyanOfASixInkJob_TargetsItsOwnLabAndDefaultTints()
        {
            Job job = new JobMock();
            // Well 2 of the mock holds cyan, as the cyan UPDATE from well 2 in InkWellTests also
            // shows.
            Ink cyan = job.GetInkWellsInterface().GetInk(2);
            // A solid target colour is built from the ink's name, colour group, colour list and
            // density response.
            TargetColor tcCyan = TargetColor.CreateSolid(cyan.GetColorName(), new TemplateColorGroup { Name = cyan.GetColorGroupName() },
                0, null, cyan.GetInkColorList().ToList(), cyan.DensityResponse);
            DefaultTargetGenerator generator = new DefaultTargetGenerator(
                new DefaultTargetFactory(new DefaultSettings(), job.GetValidPrintContrast()),
                new TarTolTargetCalculator(job.GetCompensationFactorForDotGain()));

            TargetInk target = generator.GenerateDefaultTargetInkForTargetColor(tcCyan);

            // The L and b targets are expected to be the Lab values of the ink's first colour,
            // within 0.001.
            var lab = cyan.GetInkColorList()[0].GetLab();
            Assert.AreEqual(lab.L, target[tcCyan, EAttributeType.ATTRIBUTE_L][0].Target, 0.001);
            Assert.AreEqual(lab.b, target[tcCyan, EAttributeType.ATTRIBUTE_B][0].Target, 0.001);
            Assert.AreEqual(2, target[tcCyan, EAttributeType.ATTRIBUTE_DENSITY][0].ControlTolerance);
            // The density target is only required to be above 1.0, not a given value.
            Assert.Greater(target[tcCyan, EAttributeType.ATTRIBUTE_DENSITY][0].Target, 1.0);
            TargetColor[] tints = target.GetTargetColors().Where(tc => tc.ColorType == EPatchType.TINT).ToArray();
            // The tints are taken in generated order, and their CTV targets equal the percents
            // from LoadDefaultTintPercents.
            Assert.AreEqual(new[] { 40.0, 80.0 }, tints.Select(tc => target[tc, EAttributeType.ATTRIBUTE_CTV][0].Target).ToArray());
            Assert.AreEqual(15.0, target[tints[0], EAttributeType.ATTRIBUTE_DOT_GAIN][0].Target);
        }

        [Test]
        public void TargetInk_ForMeasurementConditions_HasCTVTolerancesForEachTint()
        {
            Job job = new JobMock();
            Ink cyan = job.GetInkWellsInterface().GetInk(2);
            TargetColor tcCyan = TargetColor.CreateSolid(cyan.GetColorName(), new TemplateColorGroup { Name = cyan.GetColorGroupName() },
                0, null, cyan.GetInkColorList().ToList(), cyan.DensityResponse);

            // Creates targets for tints 40 and 80 under two conditions, M0 and M1, in that order.
            TargetInk target = Target.CreateTargetInk(tcCyan, new[] { 40, 80 }, EDeltaECalculation.CIE_2000, job.GetValidPrintContrast(),
                new List<DeviceMeasurementCondition> { DeviceMeasurementCondition.M0, DeviceMeasurementCondition.M1 });
            // Only the M1 CTV tolerance of the 40 % tint is replaced.
            target.SetTintTarTol(40, EAttributeType.ATTRIBUTE_CTV, DeviceMeasurementCondition.M1, new TarTolData(1, 2, 40, DeviceMeasurementCondition.M1));

            // The 80 % tint was not touched and still has one entry for each of the two
            // conditions.
            Assert.AreEqual(2, target.GetTintCTVTarTol(80).Count);
            // Entry 1 of the 40 % list has the target 40.0 that was just set for M1.
            Assert.AreEqual(40.0, target.GetTintCTVTarTol(40)[1].Target);
        }

        [Test]
        public void TarTolData_EqualValues_AreOneSetElementAndUnequalToNull()
        {
            // Two TarTolData values with equal fields collapse into one set element, so Equals and
            // GetHashCode agree on equal values.
            HashSet<TarTolData> set = new HashSet<TarTolData> { new TarTolData(1, 2, 40, DeviceMeasurementCondition.M1), new TarTolData(1, 2, 40, DeviceMeasurementCondition.M1) };

            Assert.AreEqual(1, set.Count);
            // Comparing with null gives false instead of throwing.
            Assert.IsFalse(new TarTolData().Equals(null));
        }
    }
}
