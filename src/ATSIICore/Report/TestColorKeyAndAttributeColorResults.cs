/*
 * Tests ColorKeyAndAttributeColorResults, which groups readings by color key and then by attribute
 * type. Each AddJobAttributeResult call takes a key, an attribute type, a value and an out flag. A
 * key's JobAttributeColorResults is created the first time that key is used and extended on later
 * calls. The test takes a fresh ColorKeys enumerator after every add and expects keys in the order
 * they were first added. KeysOut counts only calls whose flag was true, and each key keeps its own
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;

namespace ATSIICore.Report
{
    [TestFixture]
    public class TestColorKeyAndAttributeColorResults
    {
        private ColorKeyAndAttributeColorResults instance;

        [SetUp]
        public void SetUp()
        {
            instance = new ColorKeyAndAttributeColorResults();
        }

        [Test]
        public void test_constructor()
        {
            // An empty instance must enumerate no keys, so the first MoveNext returns false.
            Assert.IsFalse(instance.ColorKeys.GetEnumerator().MoveNext());
        }

        [Test]
        public void test_AddJobAttributeResult_GetColorResultFor()
        {
            ColorKey colorKey1 = new ColorKey("Blue", "The Blues");
            // The flag is false, so this key's brightness KeysOut is expected to stay 0 below.
            instance.AddJobAttributeResult(colorKey1, EAttributeType.ATTRIBUTE_BRIGHTNESS, 44.44, false);

            IEnumerator<ColorKey> enumer = instance.ColorKeys.GetEnumerator();
            Assert.IsTrue(enumer.MoveNext());

            Assert.AreEqual(colorKey1, enumer.Current);
            JobAttributeColorResults jobResults = instance.GetJobAttributeColorResultsFor(enumer.Current);
    
            Assert.AreEqual(1, jobResults.AttributeTypes.Count);
            Assert.IsTrue(jobResults.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.AreEqual(1, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Count);
            Assert.AreEqual(0, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).KeysOut);
            Assert.IsTrue(jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(44.44));

            // Only one key has been added, so enumeration ends after it.
            Assert.IsFalse(enumer.MoveNext());
            
            ColorKey colorKey2 = new ColorKey("Red", "The Reds");
            // A new key added with the flag true: colorKey2's brightness KeysOut becomes 1, while
            // colorKey1 still reads 0 below.
            instance.AddJobAttributeResult(colorKey2, EAttributeType.ATTRIBUTE_BRIGHTNESS, 55.55, true);

            // The enumerator is taken again so that it reflects the key added above.
            enumer = instance.ColorKeys.GetEnumerator();
            Assert.IsTrue(enumer.MoveNext());

            // colorKey1 is still enumerated first, and its results are unchanged by the add for
            // colorKey2.
            Assert.AreEqual(colorKey1, enumer.Current);
            jobResults = instance.GetJobAttributeColorResultsFor(enumer.Current);

            Assert.AreEqual(1, jobResults.AttributeTypes.Count);
            Assert.IsTrue(jobResults.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.AreEqual(1, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Count);
            Assert.AreEqual(0, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).KeysOut);
            Assert.IsTrue(jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(44.44));

            Assert.IsTrue(enumer.MoveNext());
            Assert.AreEqual(colorKey2, enumer.Current);
            jobResults = instance.GetJobAttributeColorResultsFor(enumer.Current);

            Assert.AreEqual(1, jobResults.AttributeTypes.Count);
            Assert.IsTrue(jobResults.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.AreEqual(1, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Count);
            Assert.AreEqual(1, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).KeysOut);
            Assert.IsTrue(jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(55.55));

            Assert.IsFalse(enumer.MoveNext());

            // Adding a second attribute to an existing key extends that key's results rather than
            // adding a key. Enumeration still yields two keys, and colorKey2 now holds two
            // attribute types.
            instance.AddJobAttributeResult(colorKey2, EAttributeType.ATTRIBUTE_DOT_GAIN, 22.22, false);

            enumer = instance.ColorKeys.GetEnumerator();
            Assert.IsTrue(enumer.MoveNext());

            Assert.AreEqual(colorKey1, enumer.Current);
            jobResults = instance.GetJobAttributeColorResultsFor(enumer.Current);

            Assert.AreEqual(1, jobResults.AttributeTypes.Count);
            Assert.IsTrue(jobResults.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.AreEqual(1, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Count);
            Assert.AreEqual(0, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).KeysOut);
            Assert.IsTrue(jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(44.44));

            Assert.IsTrue(enumer.MoveNext());
            Assert.AreEqual(colorKey2, enumer.Current);
            jobResults = instance.GetJobAttributeColorResultsFor(enumer.Current);

            Assert.AreEqual(2, jobResults.AttributeTypes.Count);
            Assert.IsTrue(jobResults.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.AreEqual(1, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Count);
            // The DOT_GAIN add leaves colorKey2's brightness entry as it was: one value, 55.55,
            // with KeysOut 1.
            Assert.AreEqual(1, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).KeysOut);
            Assert.IsTrue(jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_BRIGHTNESS).ActualValues.Contains(55.55));

            Assert.IsTrue(jobResults.AttributeTypes.Contains(EAttributeType.ATTRIBUTE_DOT_GAIN));
            Assert.AreEqual(1, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Count);
            // DOT_GAIN was added with the flag false, so its KeysOut is 0 even though the same
            // key's brightness count is 1.
            Assert.AreEqual(0, jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).KeysOut);
            Assert.IsTrue(jobResults.GetColorResultFor(EAttributeType.ATTRIBUTE_DOT_GAIN).ActualValues.Contains(22.22));

            Assert.IsFalse(enumer.MoveNext());

            // Looking up a key that was never added returns null rather than throwing.
            Assert.IsNull(instance.GetJobAttributeColorResultsFor(new ColorKey("Does Not", "Exist")));

        }
    }
}
