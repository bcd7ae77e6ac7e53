/*
 * Checks how G7Utility sorts gray-balance and neutral-tint targets into highlight contrast,
 * highlight range and shadow contrast patches, and what density target and patch name each class
 * gets. Cases come in two forms, TargetColor objects built with CreateSolid, CreateTint or
 * CreateGrayBalance and ColorBar.TPatchSignature values, and both are checked against the same
 * three gray-balance tint sets: 25/19/19, 50/40/40 and 75/66/66. Some checks are called on the
 * G7Utility class and others on the instance made in SetUp, which NUnit runs before every test, so
 * no state carries from one test to the next. Inputs that fit no set are expected to give false,
 * INVALID or 0 from the query methods. GetG7PatchType and the two name getters are expected to
 * throw ApplicationException for the same kind of input.
 */
using ATSIICore.Targets;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorLib;
using AlraLio.XdsIII.Partitions;
using ATSIICore;

namespace ATSIICore.Standards.G7
{
    [TestFixture]
    public class TestG7Utility
    {
        /// <summary>
        /// Instance under test for the members called through an object, such as GetG7PatchType,
        /// GetNeutralDensityCMYTarget, the TPatchSignature overload of IsGrayBalanceHighlightRange
        /// and the name getters; the TargetColor checks are called on the class itself.
        /// </summary>
        private G7Utility _g7Utility;
        /// <summary>
        /// One measurement list reused as the color data for every solid, tint and gray-balance
        /// component in this file, so the cases differ only in tint percents, density response,
        /// standard type and color kind, never in measured color.
        /// </summary>
        private List<ColorData> _colorData;

        [SetUp]
        public void SetUp()
        {            
            // Both fields are rebuilt here before each test, so a test that changes either one
            // cannot affect a later test.
            _g7Utility = new G7Utility();
            // A single Lab 50, 1.4, -2.3 reading under D50 with the 2 degree observer and status
            // T. The expected results below are stated in terms of tints and flags only, and every
            // case uses this same list.
            _colorData = new List<ColorData>()
            {
                new ColorData(new CIELABCOORD(50, 1.4, -2.3), EIllumObs.D50_2, EDensityStatus.T, ECalSpaceType.eOpticalDensity)
            };
        }

        /// <summary>
        /// IsGrayBalanceHighlightRange_NotGBTargetColor
        /// </summary>
        [Test]
        public void test_IsGrayBalanceHightlightRange_NotGBTargetColor()
        {
            // A plain solid is not a gray-balance color, so the highlight range check must reject
            // it whatever its other values are.
            var group = new TemplateColorGroup { Name = "My Colors" };
            Assert.IsFalse(G7Utility.IsGrayBalanceHighlightRange(TargetColor.CreateSolid("Solid 1", group, 0, null, _colorData)));
        }

        /// <summary>
        /// IsGrayBalanceShadowContrast_NotGBTargetColor
        /// </summary>
        [Test]
        public void test_IsGrayBalanceShadowContrast_NotGBTargetColor()
        {
            var group = new TemplateColorGroup { Name = "My Colors" };
            // The same kind of solid must also fail the shadow contrast check.
            Assert.IsFalse(G7Utility.IsGrayBalanceShadowContrast(TargetColor.CreateSolid("Solid 1", group, 0, null, _colorData)));
        }

        /// <summary>
        /// IsGrayBalanceHighlightContrast_NotGBTargetColor
        /// </summary>
        [Test]
        public void test_IsGrayBalanceHighlightContrast_NotGBTargetColor()
        {
            var group = new TemplateColorGroup { Name = "My Colors" };
            // The highlight contrast check must reject a solid in the same way.
            Assert.IsFalse(G7Utility.IsGrayBalanceHighlightContrast(TargetColor.CreateSolid("Solid 1", group, 0, null, _colorData)));
        }

        /// <summary>
        /// test_IsGrayBalanceHightlightRange_NotCorrectTintPercentages
        /// </summary>
        [Test]
        public void test_IsGrayBalanceHightlightRange_NotCorrectTintPercentages()
        {
            // group holds the gray-balance target itself, and solid is the group passed for each
            // of its three components.
            var group = new TemplateColorGroup { Name = "My Group" };
            var solid = new TemplateColorGroup { Name = "The Solids" };
            // Each case moves one value of the accepted 50/40/40 set by one: here the third is 41,
            // on the next line the first is 51, and after that the second is 41. A single
            // one-point mismatch is enough to fail, so the percents must match exactly.
            Assert.IsFalse(G7Utility.IsGrayBalanceHighlightRange(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 50, "Solid 3", solid, 0, null, _colorData, 40, "Solid 4", solid, 0, null, _colorData, 41)));
            Assert.IsFalse(G7Utility.IsGrayBalanceHighlightRange(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 51, "Solid 3", solid, 0, null, _colorData, 40, "Solid 4", solid, 0, null, _colorData, 40)));
            Assert.IsFalse(G7Utility.IsGrayBalanceHighlightRange(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 50, "Solid 3", solid, 0, null, _colorData, 41, "Solid 4", solid, 0, null, _colorData, 40)));
        }

        /// <summary>
        /// test_IsGrayBalanceHighlightRange_Yes
        /// </summary>
        [Test]
        public void test_IsGrayBalanceHighlightRange_Yes()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            // 50/40/40, in the order the three components are passed, is the set the highlight
            // range check accepts.
            Assert.IsTrue(G7Utility.IsGrayBalanceHighlightRange(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 50, "Solid 3", solid, 0, null, _colorData, 40, "Solid 4", solid, 0, null, _colorData, 40)));
        }

        /// <summary>
        /// test_IsGrayBalanceShadowContrast_NotCorrectTintPercentages
        /// </summary>
        [Test]
        public void test_IsGrayBalanceShadowContrast_NotCorrectTintPercentages()
        {
            var group = new TemplateColorGroup { Name = "My Group" };
            var solid = new TemplateColorGroup { Name = "The Solids" };
            // Shadow contrast expects 75/66/66. Each line puts one value one point off: the third
            // is 67, then the first is 76, then the second is 65.
            Assert.IsFalse(G7Utility.IsGrayBalanceShadowContrast(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 75, "Solid 3", solid, 0, null, _colorData, 66, "Solid 4", solid, 0, null, _colorData, 67)));
            Assert.IsFalse(G7Utility.IsGrayBalanceShadowContrast(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 76, "Solid 3", solid, 0, null, _colorData, 66, "Solid 4", solid, 0, null, _colorData, 66)));
            Assert.IsFalse(G7Utility.IsGrayBalanceShadowContrast(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 75, "Solid 3", solid, 0, null, _colorData, 65, "Solid 4", solid, 0, null, _colorData, 66)));
        }

        /// <summary>
        /// test_IsGrayBalanceShadowContrast_Yes
        /// </summary>
        [Test]
        public void test_IsGrayBalanceShadowContrast_Yes()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            // With the exact 75/66/66 set the shadow contrast check must answer true.
            Assert.IsTrue(G7Utility.IsGrayBalanceShadowContrast(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 75, "Solid 3", solid, 0, null, _colorData, 66, "Solid 4", solid, 0, null, _colorData, 66)));
        }

        /// <summary>
        /// test_IsGrayBalanceHighlightContrast_NotCorrectTintPercents
        /// </summary>
        [Test]
        public void test_IsGrayBalanceHighlightContrast_NotCorrectTintPercents()
        {
            var group = new TemplateColorGroup { Name = "My Group" };
            var solid = new TemplateColorGroup { Name = "The Solids" };
            // Highlight contrast expects 25/19/19. The cases put 20 in the third slot, 26 in the
            // first and 18 in the second.
            Assert.IsFalse(G7Utility.IsGrayBalanceHighlightContrast(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 25, "Solid 3", solid, 0, null, _colorData, 19, "Solid 4", solid, 0, null, _colorData, 20)));
            Assert.IsFalse(G7Utility.IsGrayBalanceHighlightContrast(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 26, "Solid 3", solid, 0 , null, _colorData, 19, "Solid 4", solid, 0 , null, _colorData, 19)));
            Assert.IsFalse(G7Utility.IsGrayBalanceHighlightContrast(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0 , null, _colorData, 25, "Solid 3", solid, 0 , null, _colorData, 18, "Solid 4", solid, 0 , null, _colorData, 19)));
        }

        /// <summary>
        /// test_IsGrayBalanceHighlightContrast_Yes
        /// </summary>
        [Test]
        public void test_IsGrayBalanceHighlightContrast_Yes()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            // With the exact 25/19/19 set the highlight contrast check must answer true.
            Assert.IsTrue(G7Utility.IsGrayBalanceHighlightContrast(TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0 , null, _colorData, 25, "Solid 3", solid, 0 , null, _colorData, 19, "Solid 4", solid, 0 , null, _colorData, 19)));
        }

        /// <summary>
        /// test_GetG7PatchType_Not_GrayTint
        /// </summary>
        [Test]
        public void test_GetG7PatchType_Not_GrayTint()
        {
            // Unlike the boolean checks above, GetG7PatchType is expected to throw for a color
            // that is not gray balance instead of returning INVALID.
            var group = new TemplateColorGroup { Name = "You" };
            try
            {
                var targetColor = TargetColor.CreateSolid("Boo", group, 0, null, _colorData);
                _g7Utility.GetG7PatchType(targetColor);
                // Assert.Fail raises NUnit's own assertion exception, which the
                // ApplicationException catch below does not take, so a call that returns normally
                // fails the test.
                Assert.Fail("should have thrown");
            }
            catch (ApplicationException ex)
            {
                // Reaching this block is the pass condition; the not-null check only records it.
                Assert.IsNotNull(ex);
            }            
        }

        /// <summary>
        /// test_GetG7PatchType_TargetColor_Not_ValidTints
        /// </summary>
        [Test]
        public void test_GetG7PatchType_TargetColor_Not_ValidTints()
        {
            var group = new TemplateColorGroup { Name = "My Group" };
            var solid = new TemplateColorGroup { Name = "The Solids" };
            try
            {
                // 75/66/67 is one point off shadow contrast and matches no other set, so
                // classification must throw rather than pick the closest class.
                var targetColor = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 75, "Solid 3", solid, 0, null, _colorData, 66, "Solid 4", solid, 0, null, _colorData, 67);
                _g7Utility.GetG7PatchType(targetColor);
                Assert.Fail("should have thrown");
            }
            catch (ApplicationException ex)
            {
                Assert.IsNotNull(ex);
            }
        }
        
        /// <summary>
        /// test_GetG7PatchType_TargetColor_HighlightRange
        /// </summary>
        [Test]
        public void test_GetG7PatchType_TargetColor_HighlightRange()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            var targetColor = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 50, "Solid 3", solid, 0, null, _colorData, 40, "Solid 4", solid, 0, null, _colorData, 40);
            // These are the percents the boolean highlight range test accepts; GetG7PatchType must
            // map them to HIGHLIGHT_RANGE.
            Assert.AreEqual(EG7GrayBalancePatch.HIGHLIGHT_RANGE, _g7Utility.GetG7PatchType(targetColor));
        }

        /// <summary>
        /// test_GetG7PatchType_TargetColor_ShadowContrast
        /// </summary>
        [Test]
        public void test_GetG7PatchType_TargetColor_ShadowContrast()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            var targetColor = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 75, "Solid 3", solid, 0, null, _colorData, 66, "Solid 4", solid, 0 , null, _colorData, 66);
            // 75/66/66 maps to SHADOW_CONTRAST.
            Assert.AreEqual(EG7GrayBalancePatch.SHADOW_CONTRAST, _g7Utility.GetG7PatchType(targetColor));
        }

        /// <summary>
        /// test_GetG7PatchType_TargetColor_HighlightContrast
        /// </summary>
        [Test]
        public void test_GetG7PatchType_TargetColor_HighlightContrast()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            var targetColor = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 25, "Solid 3", solid, 0, null, _colorData, 19, "Solid 4", solid, 0, null, _colorData, 19);
            // 25/19/19 maps to HIGHLIGHT_CONTRAST.
            Assert.AreEqual(EG7GrayBalancePatch.HIGHLIGHT_CONTRAST, _g7Utility.GetG7PatchType(targetColor));
        }

        /// <summary>
        /// test_GetG7PatchType_TargetColor_Not_GrayTint
        /// </summary>
        [Test]
        public void test_GetG7PatchType_TargetColor_Not_GrayTint()
        {
            try
            {
                // In the signature overload, a SOLID patch type must throw even though the rest of
                // the arguments are left at -1.
                _g7Utility.GetG7PatchType(new ColorBar.TPatchSignature(ColorBar.EPatchType.SOLID, 1, -1, -1, -1, -1, -1));
                Assert.Fail("should have thrown");
            }
            catch (ApplicationException ex)
            {
                Assert.IsNotNull(ex);
            }
        }

        /// <summary>
        /// test_GetG7PatchType_Not_ValidTints
        /// </summary>
        [Test]
        public void test_GetG7PatchType_Not_ValidTints()
        {
            try
            {
                // GRAYTINT type, but the last three values 50/40/30 fit no set. The HighlightRange
                // test below passes with 50/40/40, which shows that these trailing three values
                // are the percents being matched.
                _g7Utility.GetG7PatchType(new ColorBar.TPatchSignature(ColorBar.EPatchType.GRAYTINT, 1, 2, 3, 50, 40, 30));
                Assert.Fail("should have thrown");
            }
            catch (ApplicationException ex)
            {
                Assert.IsNotNull(ex);
            }
        }

        /// <summary>
        /// test_GetG7PatchType_HighlightRange
        /// </summary>
        [Test]
        public void test_GetG7PatchType_HighlightRange()
        {
            // GRAYTINT with trailing 50/40/40 classifies as highlight range, the same answer as
            // the TargetColor overload.
            Assert.AreEqual(EG7GrayBalancePatch.HIGHLIGHT_RANGE,
                _g7Utility.GetG7PatchType(new ColorBar.TPatchSignature(ColorBar.EPatchType.GRAYTINT, 1, 2, 3, 50, 40, 40)));
        }

        /// <summary>
        /// test_GetG7PatchType_ShadowContrast
        /// </summary>
        [Test]
        public void test_GetG7PatchType_ShadowContrast()
        {
            // Trailing 75/66/66 classifies as shadow contrast.
            Assert.AreEqual(EG7GrayBalancePatch.SHADOW_CONTRAST,
                _g7Utility.GetG7PatchType(new ColorBar.TPatchSignature(ColorBar.EPatchType.GRAYTINT, 1, 2, 3, 75, 66, 66)));
        }

        /// <summary>
        /// test_GetG7PatchType_HighlightContrast
        /// </summary>
        [Test]
        public void test_GetG7PatchType_HighlightContrast()
        {
            // Trailing 25/19/19 classifies as highlight contrast.
            Assert.AreEqual(EG7GrayBalancePatch.HIGHLIGHT_CONTRAST,
                _g7Utility.GetG7PatchType(new ColorBar.TPatchSignature(ColorBar.EPatchType.GRAYTINT, 1, 2, 3, 25, 19, 19)));
        }

        /// <summary>
        /// test_IsG7GrayBalance_HC
        /// </summary>
        [Test]
        public void test_IsG7GrayBalance_HC()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            // This CreateGrayBalance overload also tags each component with a standard type. With
            // all three tagged G7 and the percents 25/19/19, IsG7GrayBalance must report true.
            var target = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 25, EStandardType.G7, "Solid 3", solid, 0, null, _colorData, 19, EStandardType.G7, "Solid 4", solid, 0, null, _colorData, 19, EStandardType.G7);
            Assert.IsTrue(G7Utility.IsG7GrayBalance(target));
        }

        /// <summary>
        /// test_IsG7GrayBalance_HR
        /// </summary>
        [Test]
        public void test_IsG7GrayBalance_HR()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            var target = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 50, EStandardType.G7, "Solid 3", solid, 0, null, _colorData, 40, EStandardType.G7, "Solid 4", solid, 0, null, _colorData, 40, EStandardType.G7);
            // The same test with the highlight range set 50/40/40, all components G7.
            Assert.IsTrue(G7Utility.IsG7GrayBalance(target));
        }

        /// <summary>
        /// test_IsG7GrayBalance_SC
        /// </summary>
        [Test]
        public void test_IsG7GrayBalance_SC()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            var target = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 75, EStandardType.G7, "Solid 3", solid, 0, null, _colorData, 66, EStandardType.G7, "Solid 4", solid, 0, null, _colorData, 66, EStandardType.G7);
            // The same test with the shadow contrast set 75/66/66, all components G7.
            Assert.IsTrue(G7Utility.IsG7GrayBalance(target));
        }

        /// <summary>
        /// test_IsG7GrayBalance_NotGrayTint
        /// </summary>
        [Test]
        public void test_IsG7GrayBalance_NotGrayTint()
        {
            var group = new TemplateColorGroup { Name = "Bleh" };
            // A solid is not a gray balance, so IsG7GrayBalance must be false before standard type
            // is considered.
            Assert.IsFalse(G7Utility.IsG7GrayBalance(TargetColor.CreateSolid("Blah", group, 0, null, _colorData)));
        }

        /// <summary>
        /// test_IsG7GrayBalance_NotRightPercentage
        /// </summary>
        [Test]
        public void test_IsG7GrayBalance_NotRightPercentage()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            // Every component is G7, but 50/50/50 fits none of the three sets, so the percents
            // alone make the result false.
            var target = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 50, EStandardType.G7, "Solid 3", solid, 0, null, _colorData, 50, EStandardType.G7, "Solid 4", solid, 0, null, _colorData, 50, EStandardType.G7);
            Assert.IsFalse(G7Utility.IsG7GrayBalance(target));
        }

        /// <summary>
        /// test_IsG7GrayBalance_NotG7StandardType
        /// </summary>
        [Test]
        public void test_IsG7GrayBalance_NotG7StandardType()
        {
            var group = new TemplateColorGroup { Name = "My Group" };
            var solid = new TemplateColorGroup { Name = "The Solids" };
            // Each target sets exactly one component to NONE in turn, with the valid 50/40/40
            // percents. A single non-G7 component is therefore enough to fail.
            var target1 = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 50, EStandardType.NONE, "Solid 3", solid, 0, null, _colorData, 40, EStandardType.G7, "Solid 4", solid, 0, null, _colorData, 40, EStandardType.G7);
            var target2 = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 50, EStandardType.G7, "Solid 3", solid, 0, null, _colorData, 40, EStandardType.NONE, "Solid 4", solid, 0, null, _colorData, 40, EStandardType.G7);
            var target3 = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 50, EStandardType.G7, "Solid 3", solid, 0, null, _colorData, 40, EStandardType.G7, "Solid 4", solid, 0, null, _colorData, 40, EStandardType.NONE);

            Assert.IsFalse(G7Utility.IsG7GrayBalance(target1));
            Assert.IsFalse(G7Utility.IsG7GrayBalance(target2));
            Assert.IsFalse(G7Utility.IsG7GrayBalance(target3));
        }

        [Test]
        /// <summary>
        /// Test NeutralTint Patch README_G7_SMART_COLOR : Simple Tint Evaluation
        /// </summary>
        public void Test_IsGrayBalanceHighlightRange_PatchSignature_WrongPatchType()
        {
            // Wrong Patch Type
            ColorBar.TPatchSignature patchSignature = new ColorBar.TPatchSignature(ColorBar.EPatchType.MAGIC);
            // MAGIC is not a gray-tint patch type, and the instance overload must answer false
            // rather than throw as GetG7PatchType does.
            Assert.IsFalse(_g7Utility.IsGrayBalanceHighlightRange(patchSignature));
        }

        /// <summary>
        /// Test NeutralTint Patch README_G7_SMART_COLOR : Simple Tint Evaluation
        /// </summary>
        [Test]
        public void Test_IsGrayBalanceHighlightRange_PatchSignature_WrongTintPercentages()
        {
            // Wrong TintPercentages

            ColorBar.TPatchSignature patchSignature = new ColorBar.TPatchSignature(ColorBar.EPatchType.GRAYTINT, 1, 2, 3, 51, 40, 40);
            // The first trailing value is one point too high at 51.
            Assert.IsFalse(_g7Utility.IsGrayBalanceHighlightRange(patchSignature));

            patchSignature = new ColorBar.TPatchSignature(ColorBar.EPatchType.GRAYTINT, 1, 2, 3, 50, 41, 40);
            // The second trailing value is one point too high at 41.
            Assert.IsFalse(_g7Utility.IsGrayBalanceHighlightRange(patchSignature));

            patchSignature = new ColorBar.TPatchSignature(ColorBar.EPatchType.GRAYTINT, 1, 2, 3, 50, 40, 39);
            // The third value is one point too low at 39, so a mismatch in either direction is
            // rejected.
            Assert.IsFalse(_g7Utility.IsGrayBalanceHighlightRange(patchSignature));
        }

        [Test]
        /// <summary>
        /// Test NeutralTint Patch README_G7_SMART_COLOR : Simple Tint Evaluation
        /// </summary>
        public void Test_IsGrayBalanceHighlightRange_PatchSignature()
        {
            ColorBar.TPatchSignature patchSignature = new ColorBar.TPatchSignature(ColorBar.EPatchType.GRAYTINT, 1, 2, 3, 50, 40, 40);
            // The exact 50/40/40 signature with GRAYTINT type is accepted.
            Assert.IsTrue(_g7Utility.IsGrayBalanceHighlightRange(patchSignature));
        }

        /// <summary>
        /// GetNeutralDensityCMYTarget_HighlightRange
        /// </summary>
        [Test]
        public void test_GetNeutralDensityCMYTarget_HighlightRange()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            var target = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 50, EStandardType.G7, "Solid 3", solid, 0, null, _colorData, 40, EStandardType.G7, "Solid 4", solid, 0, null, _colorData, 40, EStandardType.G7);
            // A G7 highlight range gray balance maps to a CMY neutral density target of 0.54,
            // compared here without a tolerance argument.
            Assert.AreEqual(0.54, _g7Utility.GetNeutralDensityCMYTarget(target));
        }

        /// <summary>
        /// GetNeutralDensityCMYTarget_HighlightContrast
        /// </summary>
        [Test]
        public void test_GetNeutralDensityCMYTarget_HighlightContrast()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            var target = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 25, EStandardType.G7, "Solid 3", solid, 0, null, _colorData, 19, EStandardType.G7, "Solid 4", solid, 0, null, _colorData, 19, EStandardType.G7);
            // A highlight contrast gray balance maps to 0.25.
            Assert.AreEqual(0.25, _g7Utility.GetNeutralDensityCMYTarget(target));
        }
        
        /// <summary>
        /// GetNeutralDensityCMYTarget_ShadowContrast
        /// </summary>
        [Test]
        public void test_GetNeutralDensityCMYTarget_ShadowContrast()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            var target = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 75, EStandardType.G7, "Solid 3", solid, 0, null, _colorData, 66, EStandardType.G7, "Solid 4", solid, 0, null, _colorData, 66, EStandardType.G7);
            // A shadow contrast gray balance maps to 0.9.
            Assert.AreEqual(0.9, _g7Utility.GetNeutralDensityCMYTarget(target));
        }

        /// <summary>
        /// GetNeutralDensityCMYTarget_notG7
        /// </summary>
        [Test]
        public void test_GetNeutralDensityCMYTarget_notG7()
        {
            var group = new TemplateColorGroup();
            group.Name = "My Group";
            var solid = new TemplateColorGroup { Name = "The Solids" };
            var target = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 60, EStandardType.G7, "Solid 3", solid, 0, null, _colorData, 40, EStandardType.G7, "Solid 4", solid, 0, null, _colorData, 20, EStandardType.G7);
            // 60/40/20 is a G7 gray balance that matches no set. The density lookup returns 0
            // here, where GetG7PatchType throws for the same kind of input.
            Assert.AreEqual(0, _g7Utility.GetNeutralDensityCMYTarget(target));
        }

        /// <summary>
        /// GetNeutralDensityCMYTarget_notGB
        /// </summary>
        [Test]
        public void test_GetNeutralDensityCMYTarget_notGB()
        {
            var group = new TemplateColorGroup { Name = string.Empty };
            // Even when tagged G7, a solid is not a gray balance, so its CMY target is 0. This
            // call also passes density response eStatusA and an empty name.
            var target = TargetColor.CreateSolid("", group, 0, null, _colorData, EDensityResponse.eStatusA, EStandardType.G7);
            Assert.AreEqual(0, _g7Utility.GetNeutralDensityCMYTarget(target));
        }

        /// <summary>
        /// NeutralTint Patch README_G7_SMART_COLOR : Simple Tint Evaluation
        /// </summary>
        [Test]
        public void Test_IsValidNeutralTintPatch_GetNeutralTintDensityTarget()
        {
            var group = new TemplateColorGroup { Name = "My Group" };
            var solid = new TemplateColorGroup { Name = "The Solids" };
            // Valid tint percent 1
            var target = TargetColor.CreateTint("My Color", group, 0, null, _colorData, 25, 0, EStandardType.G7);
            // A single-ink tint of 25 with density response 0 and standard G7 is a highlight
            // contrast neutral tint. Its density target of 0.22 is lower than the 0.25 a CMY gray
            // balance of the same class gets.
            Assert.AreEqual(EG7GrayBalancePatch.HIGHLIGHT_CONTRAST, G7Utility.GetNeutralTintPatchType(target));
            Assert.IsTrue(G7Utility.IsValidNeutralTintPatch(target), "Valid tint percent 1");
            Assert.AreEqual(0.22, _g7Utility.GetNeutralTintDensityTarget(target));

            // Valid tint percent 2
            target = TargetColor.CreateTint("My Color", group, 0, null, _colorData, 50, 0, EStandardType.G7);
            // A tint of 50 is highlight range, with target 0.50, compared with 0.54 for the CMY
            // gray balance.
            Assert.AreEqual(EG7GrayBalancePatch.HIGHLIGHT_RANGE, G7Utility.GetNeutralTintPatchType(target));
            Assert.IsTrue(G7Utility.IsValidNeutralTintPatch(target), "Valid tint percent 2");
            Assert.AreEqual(0.50, _g7Utility.GetNeutralTintDensityTarget(target));
            
            // Valid tint percent 3
            target = TargetColor.CreateTint("My Color", group, 0, null, _colorData, 75, 0, EStandardType.G7);
            // A tint of 75 is shadow contrast, with target 0.90, the same value the CMY gray
            // balance gets.
            Assert.AreEqual(EG7GrayBalancePatch.SHADOW_CONTRAST, G7Utility.GetNeutralTintPatchType(target));
            Assert.IsTrue(G7Utility.IsValidNeutralTintPatch(target), "Valid tint percent 3");
            Assert.AreEqual(0.90, _g7Utility.GetNeutralTintDensityTarget(target));
            
            // Wrong tint percentage
            target = TargetColor.CreateTint("My Color", group, 0, null, _colorData, 24, 0, EStandardType.G7);
            // 24 is one below the accepted 25. The type, validity and density methods all agree:
            // INVALID, false and 0.
            Assert.AreEqual(EG7GrayBalancePatch.INVALID, G7Utility.GetNeutralTintPatchType(target));
            Assert.IsFalse(G7Utility.IsValidNeutralTintPatch(target), "Wrong tint percentage");
            Assert.AreEqual(0, _g7Utility.GetNeutralTintDensityTarget(target));
            
            // Wrong response
            target = TargetColor.CreateTint("My Color", group, 0, null, _colorData, 25, EDensityResponse.eStatusA, EStandardType.G7);
            // The tint of 25 is valid, but density response eStatusA makes it invalid. The valid
            // cases above all pass 0 for that argument.
            Assert.AreEqual(EG7GrayBalancePatch.INVALID, G7Utility.GetNeutralTintPatchType(target));
            Assert.IsFalse(G7Utility.IsValidNeutralTintPatch(target), "Wrong response");
            Assert.AreEqual(0, _g7Utility.GetNeutralTintDensityTarget(target));
            
            // Wrong standard
            target = TargetColor.CreateTint("My Color", group, 0, null, _colorData, 25, 0, EStandardType.ISO);
            // The tint and response are valid, but an ISO standard type makes the patch invalid.
            Assert.AreEqual(EG7GrayBalancePatch.INVALID, G7Utility.GetNeutralTintPatchType(target));
            Assert.IsFalse(G7Utility.IsValidNeutralTintPatch(target), "Wrong standard");
            Assert.AreEqual(0, _g7Utility.GetNeutralTintDensityTarget(target));
            
            // Wrong color type
            target = TargetColor.CreateGrayBalance(group, "Solid 2", solid, 0, null, _colorData, 75, EStandardType.G7,
                "Solid 3", solid, 0, null, _colorData, 66, EStandardType.G7,
                "Solid 4", solid, 0, null, _colorData, 66, EStandardType.G7);
            // A G7 gray balance with valid shadow contrast percents is still not a neutral tint,
            // so every neutral-tint method rejects it.
            Assert.AreEqual(EG7GrayBalancePatch.INVALID, G7Utility.GetNeutralTintPatchType(target));
            Assert.IsFalse(G7Utility.IsValidNeutralTintPatch(target), "Wrong color type");
            Assert.AreEqual(0, _g7Utility.GetNeutralTintDensityTarget(target));
        }

        /// <summary>
        /// README_G7_SMART_COLOR : Simple Tint Evaluation
        /// </summary>
        [Test]
        public void Test_GetNeutralTintPatchType()
        {
            var group = new TemplateColorGroup { Name = "My Group" };
            // HC
            var target = TargetColor.CreateTint("My Color", group, 0, null, _colorData, 25, 0, EStandardType.G7);
            // The int overload classifies from a tint percent alone; here it receives the first
            // tint percent of the target, 25.
            Assert.AreEqual(EG7GrayBalancePatch.HIGHLIGHT_CONTRAST, G7Utility.GetNeutralTintPatchType(target.TintPercent1));
            // HR
            target = TargetColor.CreateTint("My Color", group, 0, null, _colorData, 50, 0, EStandardType.G7);
            // 50 maps to highlight range.
            Assert.AreEqual(EG7GrayBalancePatch.HIGHLIGHT_RANGE, G7Utility.GetNeutralTintPatchType(target.TintPercent1));
            
            // SC
            target = TargetColor.CreateTint("My Color", group, 0, null, _colorData, 75, 0, EStandardType.G7);
            // 75 maps to shadow contrast.
            Assert.AreEqual(EG7GrayBalancePatch.SHADOW_CONTRAST, G7Utility.GetNeutralTintPatchType(target.TintPercent1));

            // Zero is rejected.
            Assert.AreEqual(EG7GrayBalancePatch.INVALID, G7Utility.GetNeutralTintPatchType(0));
            // 33 lies between 25 and 50 and is rejected, so ranges are not rounded to the nearest
            // class.
            Assert.AreEqual(EG7GrayBalancePatch.INVALID, G7Utility.GetNeutralTintPatchType(33));
            // 100 is rejected as well. In this file only 25, 50 and 75 map to a class.
            Assert.AreEqual(EG7GrayBalancePatch.INVALID, G7Utility.GetNeutralTintPatchType(100));
        }

        /// <summary>
        /// Test_GetGrayTintPatchName
        /// </summary>
        [Test]
        public void Test_GetGrayTintPatchName()
        {
            // Gray-balance patch names carry the _CMY suffix: HC for highlight contrast, HR for
            // highlight range and SC for shadow contrast.
            Assert.AreEqual("HC_CMY", _g7Utility.GetGrayTintPatchName(EG7GrayBalancePatch.HIGHLIGHT_CONTRAST));
            Assert.AreEqual("HR_CMY", _g7Utility.GetGrayTintPatchName(EG7GrayBalancePatch.HIGHLIGHT_RANGE));
            Assert.AreEqual("SC_CMY", _g7Utility.GetGrayTintPatchName(EG7GrayBalancePatch.SHADOW_CONTRAST));
        }

        /// <summary>
        /// Test_GetGrayTintPatchName
        /// </summary>
        [Test]
        [ExpectedException(typeof(ApplicationException))]
        public void Test_GetGrayTintPatchName_Invalid()
        {
            // INVALID has no name. ExpectedException makes this test pass only if an
            // ApplicationException escapes the call.
            _g7Utility.GetGrayTintPatchName(EG7GrayBalancePatch.INVALID);
        }

        /// <summary>
        /// Test_GetNeutralTintPatchName
        /// </summary>
        [Test]
        public void Test_GetNeutralTintPatchName()
        {
            // Only ITintPercent1 is set on the signature. The K-suffixed name is expected to
            // follow from it in these cases.
            var patch = new ColorBar.TPatchSignature { ITintPercent1 = 25 };
            Assert.AreEqual("HC_K", _g7Utility.GetNeutralTintPatchName(patch));

            // The same signature variable is reused with its first tint changed to 50, which gives
            // the highlight range name.
            patch.ITintPercent1 = 50;
            Assert.AreEqual("HR_K", _g7Utility.GetNeutralTintPatchName(patch));
            
            // Changing the first tint to 75 gives the shadow contrast name.
            patch.ITintPercent1 = 75;
            Assert.AreEqual("SC_K", _g7Utility.GetNeutralTintPatchName(patch));
        }

        /// <summary>
        /// Test_GetNeutralTintPatchName
        /// </summary>
        [Test]
        [ExpectedException(typeof(ApplicationException))]
        public void Test_GetNeutralTintPatchName_Invalid()
        {
            // 47 matches none of the 25, 50 or 75 classes, so the name lookup must throw
            // ApplicationException.
            var patch = new ColorBar.TPatchSignature { ITintPercent1 = 47 };
            _g7Utility.GetNeutralTintPatchName(patch);
        }
    }
}
