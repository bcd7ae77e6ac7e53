/*
 * Rhino Mocks tests of SheetSideStandardTypeDeterminer with two strict mock determiners. They
 * check that the first matching determiner's type is returned and that NONE comes back when
 * neither matches. Unexpected calls on a strict mock fail, so the missing expectations show which
 * determiners are skipped.
 */
using ATSIICore.Inks;
using ATSIICore.Targets;
using ColorBar;
using NUnit.Framework;
using Rhino.Mocks;
using AlraLio.Utility.Rhino;

namespace ATSIICore.Standards
{
    [TestFixture]
    public class TestSheetSideStandardTypeDeterminer : MockTestClass
    {
        private SheetSideStandardTypeDeterminer target;
        private IJobStandardDeterminer determiner0;
        private IJobStandardDeterminer determiner1;

        private InkWellsInterface _inkWellsMock;
        private ColorBarDefinition _colorBarMock;
        private TargetColor paper;

        protected override void SetupImpl()
        {
            determiner0 = Mocks.CreateMock<IJobStandardDeterminer>();
            determiner1 = Mocks.CreateMock<IJobStandardDeterminer>();

            // Array order gives determiner0 priority over determiner1.
            target = new SheetSideStandardTypeDeterminer(new IJobStandardDeterminer[] { determiner0, determiner1 });

            _inkWellsMock = Mocks.CreateMock<InkWellsInterface>();
            // The same three mocks are passed through unchanged; the determiner only forwards them
            // to IsStandard.
            _colorBarMock = Mocks.CreateMock<ColorBarDefinition>();
            paper = Mocks.CreateMock<TargetColor>();
        }

        [Test]
        public void test_GetSheetSideStandardType()
        {
            // determiner1 has no expectations, so this test fails if the loop goes on past the
            // first match.
            Expect.Call(determiner0.IsStandard(_inkWellsMock, _colorBarMock, paper)).Return(true);
            Expect.Call(determiner0.StandardType).Return(EStandardType.ISO);

            ReplayAndVerify(delegate
            {
                EStandardType chosenStandardType = target.GetSheetSideStandardType(_inkWellsMock, _colorBarMock, paper);
                Assert.AreEqual(EStandardType.ISO, chosenStandardType);
            });
        }

        [Test]
        public void test_GetSheetSideStandardType_multipleAttempts()
        {
            // determiner0.StandardType is not expected, so its type must not be read after
            // IsStandard returns false.
            Expect.Call(determiner0.IsStandard(_inkWellsMock, _colorBarMock, paper)).Return(false);
            Expect.Call(determiner1.IsStandard(_inkWellsMock, _colorBarMock, paper)).Return(true);
            Expect.Call(determiner1.StandardType).Return(EStandardType.ISO);

            ReplayAndVerify(delegate
            {
                EStandardType chosenStandardType = target.GetSheetSideStandardType(_inkWellsMock, _colorBarMock, paper);
                Assert.AreEqual(EStandardType.ISO, chosenStandardType);
            });
        }

        [Test]
        public void test_GetSheetSideStandardType_noMatchesFound()
        {
            // With both determiners rejecting, no StandardType is read and the result is NONE.
            Expect.Call(determiner0.IsStandard(_inkWellsMock, _colorBarMock, paper)).Return(false);
            Expect.Call(determiner1.IsStandard(_inkWellsMock, _colorBarMock, paper)).Return(false);

            ReplayAndVerify(delegate
            {
                EStandardType chosenStandardType = target.GetSheetSideStandardType(_inkWellsMock, _colorBarMock, paper);
                Assert.AreEqual(EStandardType.NONE, chosenStandardType);
            });
        }
    }
}
