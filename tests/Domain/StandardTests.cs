/*
 * Builds a sheet-side standard determiner from settings configured for ITX. It fills wells 1 to 4
 * with copies of the mock's inks, each marked as ISO and put in an ISO colour group, and makes the
 * paper ISO as well. With these four inks and the paper the side comes out as ISO. After one ink
 * is removed it comes out as NONE.
 */
using AlraLio.ColorEnumerations;
using AlraLio.Utility.Application;
using ATSIICore.Inks;
using ATSIICore.Standards;
using ATSIICore.Targets;
using ColorBar;
using NUnit.Framework;

namespace ATSIICore.Tests.Domain
{
    /// <summary>The standard a sheet side follows, from its inks and paper.</summary>
    [TestFixture]
    public class StandardTests
    {
        [Test]
        public void SheetSideStandard_IsoPaperAndFourIsoInks_IsIsoAndNoneWithThree()
        {
            ConfigurationSettings settings = new ConfigurationSettings();
            settings.Configure(1, EApplicationType.ITX);
            SheetSideStandardTypeDeterminer determiner = new SheetSideStandardTypeDeterminerFactory().CreateSheetSideStandardTypeDeterminer(settings);
            InkWellsMock mock = new InkWellsMock();
            // The inks are refilled into a separate InkWellsInterface rather than used in the
            // mock, so each can carry the ISO group and ISO standard type.
            InkWellsInterface inkWells = new InkWellsInterface(1, 6);
            for (int iWell = 1; iWell <= 4; iWell++)
            {
                Ink ink = mock.GetInk(iWell);
                // Only the name, density response and colour list are taken from the mock ink; the
                // group and standard type are replaced.
                inkWells.FillInk(new Ink(ink.GetColorName(), new TemplateColorGroup { Name = "ISO 12647-2" }, 0, null,
                    ink.DensityResponse, ink.GetInkColorList(), EStandardType.ISO), iWell);
            }
            // The default paper is created for D50/2° and Status T, and its standard type is then
            // set to ISO, because the first assert expects an ISO result with this paper.
            TargetColor paper = TargetColor.CreateDefaultPaper(EIllumObs.D50_2, EDensityStatus.StatusT);
            paper.StandardType = EStandardType.ISO;

            Assert.AreEqual(EStandardType.ISO, determiner.GetSheetSideStandardType(inkWells, new ColorBarDefinitionMock(), paper));
            // Removing well 4 leaves three ISO inks, and the result drops to NONE.
            inkWells.RemoveInk(4);
            Assert.AreEqual(EStandardType.NONE, determiner.GetSheetSideStandardType(inkWells, new ColorBarDefinitionMock(), paper));
        }
    }
}
