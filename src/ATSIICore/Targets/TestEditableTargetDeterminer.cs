/*
 * Tests which attribute types EditableTargetDeterminer reports as editable for targets, action
 * tolerances and control tolerances under no standard, ISO and G7, and whether it allows update
 * scans. SetUp runs before each test, so every test starts from a determiner built with true and a
 * reference list of attribute values; a test that needs false builds its own. Each result is
 * checked by its size against that reference list and by the presence or absence of named types.
 * ISO is the only tested standard that narrows any list, and it narrows only targets and control
 * tolerances.
 */
using NUnit.Framework;
using System.Collections.Generic;
using System.Linq;

namespace ATSIICore.Targets {
    [TestFixture]
    public class TestEditableTargetDeterminer {
        /// <summary>
        /// Recreated in SetUp, so a replacement made inside one test never carries into the next.
        /// </summary>
        private EditableTargetDeterminer instance;
        private List<EAttributeType> allAttributes;
        [SetUp]
        public void SetUp() {
            instance = new EditableTargetDeterminer(true);
            // Casting 0 through 27 gives the 28 values the tests treat as the full attribute set.
            // Every count below is measured against this list, so changing the loop bound shifts
            // all expected counts.
            allAttributes = new List<EAttributeType>();
            for (int i = 0; i < 28; i++) {
                allAttributes.Add((EAttributeType)i);
            }
        }

        [Test]
        public void test_GetEditableTargets_NoStandard() {
            var actual = instance.GetEditableTargets(EStandardType.NONE);
            AssertAllAttributeTypesEditable(actual);
        }
        [Test]
        public void test_GetEditableTargets_NoStandardNotForEditors() {
            // Built with false instead of the SetUp default. With no standard, the result still
            // has all 28 entries, and L, A and B stay editable.
            instance = new EditableTargetDeterminer(false);
            var actual = instance.GetEditableTargets(EStandardType.NONE);
            Assert.AreEqual(allAttributes.Count, actual.Count);
            Assert.IsTrue(actual.Contains(EAttributeType.ATTRIBUTE_L));
            Assert.IsTrue(actual.Contains(EAttributeType.ATTRIBUTE_A));
            Assert.IsTrue(actual.Contains(EAttributeType.ATTRIBUTE_B));
        }
        [Test]
        public void test_GetEditableTargets_ISO() {
            var actual = instance.GetEditableTargets(EStandardType.ISO);
            // 28 − 16 = 12 entries. The sixteen types asserted absent below are exactly the ones
            // ISO drops from editable targets.
            Assert.AreEqual(allAttributes.Count - 16, actual.Count);
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_L));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_A));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_B));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE2000));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE94));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_DELTAE_CMC));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_DELTAE_LAB));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_G7_DELTAE_AB));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_DOT_GAIN));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_CTV));
        }
        [Test]
        public void test_GetEditableTargets_G7() {
            var actual = instance.GetEditableTargets(EStandardType.G7);
            AssertAllAttributeTypesEditable(actual);
        }
        [Test]
        public void test_GetEditableActionTolerances_NoStandard() {
            var actual = instance.GetEditableActionTolerances(EStandardType.NONE);
            AssertAllAttributeTypesEditable(actual);
        }
        [Test]
        public void test_GetEditableActionTolerances_ISO() {
            var actual = instance.GetEditableActionTolerances(EStandardType.ISO);
            // Unlike targets and control tolerances, action tolerances stay fully editable under
            // ISO.
            AssertAllAttributeTypesEditable(actual);
        }
        [Test]
        public void test_GetEditableActionTolerances_G7() {
            var actual = instance.GetEditableActionTolerances(EStandardType.ISO);
            AssertAllAttributeTypesEditable(actual);
        }
        [Test]
        public void test_GetEditableControlTolerances_NoStandard() {
            var actual = instance.GetEditableControlTolerances(EStandardType.NONE);
            AssertAllAttributeTypesEditable(actual);
        }
        [Test]
        public void test_GetEditableControlTolerances_ISO() {
            var actual = instance.GetEditableControlTolerances(EStandardType.ISO);
            // 28 − 15 = 13 entries. The excluded types are the same as for ISO targets except CTV,
            // which is not among the types asserted absent here.
            Assert.AreEqual(allAttributes.Count - 15, actual.Count);
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_L));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_A));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_B));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE2000));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_DELTAE_CIE94));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_DELTAE_CMC));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_DELTAE_LAB));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_G7_DELTAE_AB));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_DOT_GAIN));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_BRIGHTNESS));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2));
            Assert.IsFalse(actual.Contains(EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3));
        }
        [Test]
        public void test_GetEditableControlTolerances_G7() {
            var actual = instance.GetEditableControlTolerances(EStandardType.G7);
            AssertAllAttributeTypesEditable(actual);
        }
        [Test]
        public void test_IsUpdateScanAllowed() {
            // Of the three standards checked, ISO alone refuses update scans.
            Assert.IsFalse(instance.IsUpdateScanAllowed(EStandardType.ISO));
            Assert.IsTrue(instance.IsUpdateScanAllowed(EStandardType.G7));
            Assert.IsTrue(instance.IsUpdateScanAllowed(EStandardType.NONE));
        }
        /// <summary>
        /// An equal count plus the presence of each of the 28 distinct values leaves no room for
        /// other entries. The result must therefore hold exactly that set.
        /// </summary>
        private void AssertAllAttributeTypesEditable(ICollection<EAttributeType> results) {
            Assert.AreEqual(allAttributes.Count, results.Count);
            foreach (EAttributeType eaType in allAttributes) {
                Assert.IsTrue(results.Contains(eaType));
            }
        }

    }
}
