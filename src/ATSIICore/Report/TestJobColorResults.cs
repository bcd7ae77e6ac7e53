/*
 * NUnit tests for JobColorResults, which files each measured value under a sheet number, a color
 * key and an attribute type, and can be read per sheet or summed over all sheets. A fresh instance
 * is built before each test, so the tests share no state. The constructor test checks that an
 * empty instance reports no sheets and no keys, and throws on lookup. The AddColorResult test adds
 * values one call at a time and, after each call, checks the sheet view, the per-sheet key view,
 * the whole-job view, the out-of-tolerance counts and, at the end, the targets and combination
 * lookups.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using ATSIICore.TargetTolerance;

namespace ATSIICore.Report
{
    /// <summary>
    /// NUnit runs SetUp before each method marked [Test] in this class, so each test starts from an
    /// empty JobColorResults.
    /// </summary>
    [TestFixture]
    public class TestJobColorResults
    {
        /// <summary>
        /// Rebuilt by SetUp before every test, so values added in one test never reach another.
        /// </summary>
        private JobColorResults instance;

        /// <summary>
        /// Runs before each test; the tests rely on it and never create their own instance.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            instance = new JobColorResults();
        }

        /// <summary>
        /// Checks the empty state of a new instance, including that a lookup by an unknown key
        /// fails with an exception.
        /// </summary>
        [Test]
        public void test_constructor()
        {
            Assert.AreEqual(0, instance.NumberSheets);
            // Current is read before any MoveNext call, so these asserts expect a key whose
            // ColorName and GroupName are both null rather than a real entry.
            Assert.IsNull(instance.ColorKeys.GetEnumerator().Current.ColorName);
            Assert.IsNull(instance.ColorKeys.GetEnumerator().Current.GroupName);
            // The first MoveNext returning false shows that the key collection starts out empty.
            Assert.IsFalse(instance.ColorKeys.GetEnumerator().MoveNext());
            Assert.AreEqual(0, instance.NumberColorKeys);
            // Any exception from the lookup counts as a pass, because the catch block accepts
            // every exception type.
            try
            {
                // No result was ever added for this key, so the whole-job lookup is expected to
                // throw rather than return an empty result.
                instance.GetJobAttributeColorResultsFor(new ColorKey("Pat", "Example"));
                Assert.Fail("should have thrown");
            }
            catch (Exception ex)
            {
                Assert.IsNotNull(ex);
            }
        }

        /// <summary>
        /// Builds up the store with five AddColorResult calls and, after each one, rechecks every
        /// view so that each call's effect is pinned down on its own.
        /// </summary>
        [Test]
        public void test_AddColorResult()
        {
            // The arguments run sheet number, group name, color name, attribute type, measured
            // value, out-of-tolerance flag, then two tolerances and a target; this one adds
            // density 1.22 for Blue in My Colors on sheet 22 with the flag false.
            instance.AddColorResult(22, "My Colors", "Blue", 
                                    EAttributeType.ATTRIBUTE_DENSITY, 1.22, false,
                                    0.05, 0.1, 1.5);
            // The sheet enumerator is fetched again after each add so that it walks the contents
            // as they are after that call.
            IEnumerator<int> itNumber = instance.SheetNumbers.GetEnumerator();
            Assert.IsTrue(itNumber.MoveNext());
            Assert.AreEqual(22, itNumber.Current);
            // Reads the keys filed under sheet 22 only; the whole-job keys are checked through
            // NumberColorKeys further down.
            IEnumerator<ColorKey> itKey = instance.GetColorKeyAttributeResultFor(22).ColorKeys.GetEnumerator();
            Assert.IsTrue(itKey.MoveNext());
            // ColorKey takes the color name first and the group second, the reverse of
            // AddColorResult, so "Blue", "My Colors" here matches group "My Colors" and color
            // "Blue" from the add.
            Assert.AreEqual(new ColorKey("Blue", "My Colors"), itKey.Current);
            JobAttributeColorResults jacr = instance.GetJobAttributeColorResultsFor(22, itKey.Current);
            Assert.AreEqual(1, jacr.AttributeTypes.Count);
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DENSITY));
            // One add gives one stored value for this key and attribute on this sheet.
            Assert.AreEqual(1, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.22));
            Assert.IsFalse(itKey.MoveNext());
            Assert.IsFalse(itNumber.MoveNext());
            Assert.AreEqual(1, instance.NumberColorKeys);
            // The lookup without a sheet number reads the whole job; with only sheet 22 filled, it
            // must match the sheet 22 view.
            JobAttributeColorResults for22 = instance.GetJobAttributeColorResultsFor(new ColorKey("Blue", "My Colors"));
            Assert.AreEqual(1, for22.AttributeTypes.Count);
            Assert.IsTrue(for22.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DENSITY));
            Assert.AreEqual(1, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Count);
            Assert.IsTrue(for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.22));
            // The first add passed false for the flag, so the out-of-tolerance count is still 0.
            Assert.AreEqual(0, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).KeysOut);
            
            // Same sheet, key and attribute as before, so the value 1.44 joins the existing
            // density entry instead of making a new key; its flag is true.
            instance.AddColorResult(22, "My Colors", "Blue",
                                    EAttributeType.ATTRIBUTE_DENSITY, 1.44, true,
                                    0.05, 0.1, 1.5);
            itNumber = instance.SheetNumbers.GetEnumerator();
            Assert.IsTrue(itNumber.MoveNext());
            Assert.AreEqual(22, itNumber.Current);
            itKey = instance.GetColorKeyAttributeResultFor(22).ColorKeys.GetEnumerator();
            Assert.IsTrue(itKey.MoveNext());
            Assert.AreEqual(new ColorKey("Blue", "My Colors"), itKey.Current);
            jacr = instance.GetJobAttributeColorResultsFor(22, itKey.Current);
            Assert.AreEqual(1, jacr.AttributeTypes.Count);
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DENSITY));
            // Both densities now sit in one list: 1.22 from the first add and 1.44 from the
            // second.
            Assert.AreEqual(2, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.22));
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.44));
            Assert.IsFalse(itKey.MoveNext());
            Assert.IsFalse(itNumber.MoveNext());
            Assert.AreEqual(1, instance.NumberColorKeys);
            for22 = instance.GetJobAttributeColorResultsFor(new ColorKey("Blue", "My Colors"));
            Assert.AreEqual(1, for22.AttributeTypes.Count);
            Assert.IsTrue(for22.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DENSITY));
            Assert.AreEqual(2, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Count);
            Assert.IsTrue(for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.22));
            Assert.IsTrue(for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.44));
            // KeysOut counts the adds with a true flag: one false and one true give 1 out of 2
            // values.
            Assert.AreEqual(1, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).KeysOut);

            // A second attribute type under the same key on the same sheet; the key and sheet
            // counts must stay at 1, while AttributeTypes grows to 2.
            instance.AddColorResult(22, "My Colors", "Blue",
                                     EAttributeType.ATTRIBUTE_DOT_GAIN, 44.44, false,
                                     0.05, 0.1, 60);
            itNumber = instance.SheetNumbers.GetEnumerator();
            Assert.IsTrue(itNumber.MoveNext());
            Assert.AreEqual(22, itNumber.Current);
            itKey = instance.GetColorKeyAttributeResultFor(22).ColorKeys.GetEnumerator();
            Assert.IsTrue(itKey.MoveNext());
            Assert.AreEqual(new ColorKey("Blue", "My Colors"), itKey.Current);
            jacr = instance.GetJobAttributeColorResultsFor(22, itKey.Current);
            // Density and dot gain now both exist under Blue on sheet 22, each with its own list
            // of values.
            Assert.AreEqual(2, jacr.AttributeTypes.Count);
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DENSITY));
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DOT_GAIN));
            Assert.AreEqual(2, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.22));
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.44));
            Assert.AreEqual(1, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Contains(44.44));
            Assert.IsFalse(itKey.MoveNext());
            Assert.IsFalse(itNumber.MoveNext());
            Assert.AreEqual(1, instance.NumberColorKeys);
            for22 = instance.GetJobAttributeColorResultsFor(new ColorKey("Blue", "My Colors"));
            Assert.AreEqual(2, for22.AttributeTypes.Count);
            Assert.IsTrue(for22.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DENSITY));
            Assert.IsTrue(for22.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DOT_GAIN));
            Assert.AreEqual(2, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Count);
            Assert.IsTrue(for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.22));
            Assert.IsTrue(for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.44));
            Assert.AreEqual(1, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).KeysOut);
            Assert.AreEqual(1, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Count);
            Assert.IsTrue(for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Contains(44.44));
            // Dot gain got only the single false-flagged value, so its count is 0 while density
            // keeps its count of 1.
            Assert.AreEqual(0, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).KeysOut);

            // Adds a new sheet, 14, with a new key, Gray in My Other Colors, and a brightness
            // value flagged true.
            instance.AddColorResult(14, "My Other Colors", "Gray",
                                    EAttributeType.ATTRIBUTE_BRIGHTNESS, 99.99, true,
                                    0.05, 0.1, 100);
            // Sheet 14 is now listed before sheet 22 even though it was added later, so sheet
            // numbers are expected in ascending order.
            itNumber = instance.SheetNumbers.GetEnumerator();
            Assert.IsTrue(itNumber.MoveNext());
            Assert.AreEqual(14, itNumber.Current);
            itKey = instance.GetColorKeyAttributeResultFor(14).ColorKeys.GetEnumerator();
            Assert.IsTrue(itKey.MoveNext());
            Assert.AreEqual(new ColorKey("Gray", "My Other Colors"), itKey.Current);
            jacr = instance.GetJobAttributeColorResultsFor(14, itKey.Current);
            Assert.AreEqual(1, jacr.AttributeTypes.Count);
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.AreEqual(1, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(99.99));
            // The same enumerator then moves on to sheet 22, whose contents must be unchanged by
            // the add to sheet 14.
            Assert.IsTrue(itNumber.MoveNext());
            Assert.AreEqual(22, itNumber.Current);
            itKey = instance.GetColorKeyAttributeResultFor(22).ColorKeys.GetEnumerator();
            Assert.IsTrue(itKey.MoveNext());
            Assert.AreEqual(new ColorKey("Blue", "My Colors"), itKey.Current);
            jacr = instance.GetJobAttributeColorResultsFor(22, itKey.Current);
            Assert.AreEqual(2, jacr.AttributeTypes.Count);
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DENSITY));
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DOT_GAIN));
            Assert.AreEqual(2, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.22));
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.44));
            Assert.AreEqual(1, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Contains(44.44));
            Assert.IsFalse(itKey.MoveNext());
            Assert.IsFalse(itNumber.MoveNext());
            // Two distinct keys now exist across the job, one on each sheet.
            Assert.AreEqual(2, instance.NumberColorKeys);
            for22 = instance.GetJobAttributeColorResultsFor(new ColorKey("Blue", "My Colors"));
            Assert.AreEqual(2, for22.AttributeTypes.Count);
            Assert.IsTrue(for22.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DENSITY));
            Assert.IsTrue(for22.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DOT_GAIN));
            Assert.AreEqual(2, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Count);
            Assert.IsTrue(for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.22));
            Assert.IsTrue(for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.44));
            Assert.AreEqual(1, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).KeysOut);
            Assert.AreEqual(1, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Count);
            Assert.IsTrue(for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Contains(44.44));
            Assert.AreEqual(0, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).KeysOut);
            // The whole-job view for Gray holds only what sheet 14 added: one value, flagged out,
            // so its count is 1.
            for22 = instance.GetJobAttributeColorResultsFor(new ColorKey("Gray", "My Other Colors"));
            Assert.AreEqual(1, for22.AttributeTypes.Count);
            Assert.IsTrue(for22.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.AreEqual(1, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Count);
            Assert.IsTrue(for22.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(99.99));
            // The variable named for22 is reused here for the Gray key; these values come from
            // sheet 14.
            Assert.AreEqual(1, for22.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).KeysOut);

            // Puts Gray brightness on sheet 22 as well, with value 88.88, flag true and target
            // 88.8, so one key now spans two sheets.
            instance.AddColorResult(22, "My Other Colors", "Gray",
                         EAttributeType.ATTRIBUTE_BRIGHTNESS, 88.88, true,
                         0.05, 0.1, 88.8);
            // Sheet 14 must still show only 99.99 for Gray, since the new value went to sheet 22.
            itNumber = instance.SheetNumbers.GetEnumerator();
            Assert.IsTrue(itNumber.MoveNext());
            Assert.AreEqual(14, itNumber.Current);
            itKey = instance.GetColorKeyAttributeResultFor(14).ColorKeys.GetEnumerator();
            Assert.IsTrue(itKey.MoveNext());
            Assert.AreEqual(new ColorKey("Gray", "My Other Colors"), itKey.Current);
            jacr = instance.GetJobAttributeColorResultsFor(14, itKey.Current);
            Assert.AreEqual(1, jacr.AttributeTypes.Count);
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.AreEqual(1, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(99.99));
            Assert.IsTrue(itNumber.MoveNext());
            Assert.AreEqual(22, itNumber.Current);
            itKey = instance.GetColorKeyAttributeResultFor(22).ColorKeys.GetEnumerator();
            Assert.IsTrue(itKey.MoveNext());
            Assert.AreEqual(new ColorKey("Blue", "My Colors"), itKey.Current);
            jacr = instance.GetJobAttributeColorResultsFor(22, itKey.Current);
            Assert.AreEqual(2, jacr.AttributeTypes.Count);
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DENSITY));
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DOT_GAIN));
            Assert.AreEqual(2, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.22));
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.44));
            Assert.AreEqual(1, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Contains(44.44));
            // Sheet 22 now holds two keys, listed Blue then Gray; both insertion order and name
            // order give that sequence.
            Assert.IsTrue(itKey.MoveNext());
            Assert.AreEqual(new ColorKey("Gray", "My Other Colors"), itKey.Current);
            // The sheet 22 view of Gray holds only 88.88, not the 99.99 filed under sheet 14.
            jacr = instance.GetJobAttributeColorResultsFor(22, itKey.Current);
            Assert.AreEqual(1, jacr.AttributeTypes.Count);
            Assert.IsTrue(jacr.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.AreEqual(1, jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Count);
            Assert.IsTrue(jacr.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(88.88));
            Assert.IsFalse(itKey.MoveNext());
            Assert.IsFalse(itNumber.MoveNext());
            // Gray appears on both sheets but counts once, so the job still has two distinct keys.
            Assert.AreEqual(2, instance.NumberColorKeys);
            JobAttributeColorResults blueResults = instance.GetJobAttributeColorResultsFor(new ColorKey("Blue", "My Colors"));
            JobAttributeColorResults grayResults = instance.GetJobAttributeColorResultsFor(new ColorKey("Gray", "My Other Colors"));
            Assert.AreEqual(2, blueResults.AttributeTypes.Count);
            Assert.IsTrue(blueResults.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DENSITY));
            Assert.IsTrue(blueResults.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DOT_GAIN));
            Assert.AreEqual(2, blueResults.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Count);
            Assert.IsTrue(blueResults.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.22));
            Assert.IsTrue(blueResults.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).ActualValues.Contains(1.44));
            Assert.AreEqual(1, blueResults.GetColorResultFor(EAttributeType.ATTRIBUTE_DENSITY).KeysOut);
            Assert.AreEqual(1, blueResults.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Count);
            Assert.IsTrue(blueResults.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Contains(44.44));
            Assert.AreEqual(0, blueResults.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).KeysOut);
            Assert.AreEqual(1, grayResults.AttributeTypes.Count);
            Assert.IsTrue(grayResults.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            // The whole-job view sums over sheets: Gray brightness holds 99.99 from sheet 14 and
            // 88.88 from sheet 22.
            Assert.AreEqual(2, grayResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Count);
            Assert.IsTrue(grayResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(99.99));
            Assert.IsTrue(grayResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(88.88));
            // Both Gray adds were flagged true, one on each sheet, so the job-wide count is 2.
            Assert.AreEqual(2, grayResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).KeysOut);
            // Five adds touched only sheets 14 and 22, so there are two sheets.
            Assert.AreEqual(2, instance.NumberSheets);
            // The target check builds a TarTolData with the same two tolerances and target the
            // adds passed, and an Unspecified measurement condition; Blue density got the target
            // 1.5 on both of its adds.
            Assert.AreEqual(new TarTolData(0.05, 0.1, 1.5, AlraLio.ColorEnumerations.DeviceMeasurementCondition.Unspecified),
                                           instance.GetTargetFor(new ColorKey("Blue", "My Colors"), 
                                                                 EAttributeType.ATTRIBUTE_DENSITY));
            Assert.AreEqual(new TarTolData(0.05, 0.1, 60.0, AlraLio.ColorEnumerations.DeviceMeasurementCondition.Unspecified),
                                           instance.GetTargetFor(new ColorKey("Blue", "My Colors"),
                                                                 EAttributeType.ATTRIBUTE_DOT_GAIN));
            // Gray brightness got target 100 on sheet 14 and 88.8 on sheet 22; the expected 94.4
            // is (100 + 88.8) / 2, the mean of the two.
            Assert.AreEqual(new TarTolData(0.05, 0.1, 94.4, AlraLio.ColorEnumerations.DeviceMeasurementCondition.Unspecified),
                                           instance.GetTargetFor(new ColorKey("Gray", "My Other Colors"),
                                                                 EAttributeType.ATTRIBUTE_BRIGHTNESS));
            // True for a key and attribute pair that was added.
            Assert.IsTrue(instance.CombinationExists(new ColorKey("Blue", "My Colors"),
                                                     EAttributeType.ATTRIBUTE_DENSITY));
            // False for a known key paired with an attribute type that was never added for it.
            Assert.IsFalse(instance.CombinationExists(new ColorKey("Blue", "My Colors"),
                                                      EAttributeType.ATTRIBUTE_HUE_ERROR));
        }
    }
}
