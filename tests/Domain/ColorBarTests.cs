/*
 * Builds colour bar definitions in memory and checks that AddPatch validates the patches it is
 * given, that ColorBarModifier replaces inkwells inside overprint patches, and that Equals and
 * GetHashCode ignore comments and handle null.
 */
using System;
using ColorBar;
using NUnit.Framework;

namespace ATSIICore.Tests.Domain
{
    /// <summary>A colour bar for six inks, its patches validated as they are added.</summary>
    [TestFixture]
    public class ColorBarTests
    {
        [Test]
        public void AddPatch_SixSolidsAndPaper_KeepsThemAndRefusesTooNarrowOrTooLowPatches()
        {
            // Patches 5 wide and 3 high fit this bar. The loop adds one solid for each of the
            // inkwells 1 to 6.
            ColorBarDefinition colorBar = new ColorBarDefinition("Six inks", EColorbarType.NormalBar, "", 3, 5, new ColorBarSegment(), new ApplicationOptionsMock());
            for (int iInkWell = 1; iInkWell <= 6; iInkWell++)
            {
                colorBar.AddPatch(Patch.CreateSolid(iInkWell, 5, 3, true, iInkWell));
            }
            colorBar.AddPatch(Patch.CreatePaper(5, 3, true, 7));

            // A patch only 1 wide is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => colorBar.AddPatch(Patch.CreateSolid(1, 1, 3, true, 8)));
            // A patch only 1 high is refused as well.
            Assert.Throws<ArgumentException>(() => colorBar.AddPatch(Patch.CreateSolid(1, 5, 1, true, 8)));
            // Six solids plus the paper patch; the two refused patches were not added.
            Assert.AreEqual(7, colorBar.PatchCount);
            Assert.IsTrue(colorBar.IsPaperPatchPresent());
            Assert.IsTrue(colorBar.IsSolidPatchPresent());
            Assert.AreEqual(5, colorBar.ColorBarSegment.GetWidthOfWidestPatch());
            // A segment that holds only a break patch, here 8 wide, reports 0, so breaks do not
            // count toward the widest patch.
            Assert.AreEqual(0, new ColorBarSegment(Patch.CreateBreak(8, 3, true, 1)).GetWidthOfWidestPatch());
        }

        [Test]
        public void ReplaceInkwell_OverprintInkRaisedThenSingleBarUpdated_ChangesTheInkThatWasReplaced()
        {
            // An overprint of inkwells 1 and 2, which the modifier edits in place.
            Patch overprint = Patch.CreateOverPrint(1, 2, 5, 3, true, 1);
            ColorBarDefinition colorBar = new ColorBarDefinition("Overprint", EColorbarType.NormalBar, "", 3, 5, new ColorBarSegment(overprint), new ApplicationOptionsMock());
            ColorBarModifier modifier = new ColorBarModifier(new[] { colorBar });

            // Inkwell 1 becomes 10 in every bar, then bar 0 has its inkwell 2 changed to 5, which
            // gives the expected 5 and 10.
            modifier.ReplaceInkwellInColorBarsWithNewInkwell(1, 10);
            modifier.UpdateSingleColorBarWithNewInkwell(0, 2, 5);

            Assert.AreEqual(new[] { 5, 10 }, overprint.GetInkwellsForPatch());
        }

        [Test]
        public void Equals_CloneWithOtherCommentsAndNull_HashesAlikeAndAnswersFalseForNull()
        {
            ColorBarDefinition colorBar = new ColorBarDefinition("Solid", EColorbarType.NormalBar, null, 3, 5, new ColorBarSegment(Patch.CreateSolid(1, 5, 3, true, 1)), new ApplicationOptionsMock());
            ColorBarDefinition clone = (ColorBarDefinition)colorBar.Clone();
            // Comments are changed on the clone only, yet equality and the hash code still match.
            clone.Comments = "Standard";

            Assert.IsTrue(clone.Equals(colorBar));
            Assert.AreEqual(colorBar.GetHashCode(), clone.GetHashCode());
            Assert.IsFalse(colorBar.Equals(null));
            Assert.IsFalse(colorBar.ColorBarSegment.Equals(null));
        }
    }
}
