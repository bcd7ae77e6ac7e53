/*
 * Rhino Mocks tests of JobStandardDeterminerUtility.CheckPaperAndMinimumNumberOfInks for G7 with a
 * minimum of four inks: a wrong paper type, too few matching inks, and exactly enough. Each test
 * records expected calls on the strict mocks from CreateMock, then runs the check inside
 * ReplayAndVerify, so any call not set up with Expect.Call fails the test.
 */
using NUnit.Framework;
using AlraLio.Utility.Collections;
using AlraLio.Utility.Rhino;
using Rhino.Mocks;
using ATSIICore.Inks;
using ATSIICore.Targets;

namespace ATSIICore.Standards
{
    [TestFixture]
    public class TestJobStandardDeterminerUtility : MockTestClass
    {
        protected override void SetupImpl()
        {
            m_inkWellsMock = Mocks.CreateMock<InkWellsInterface>();
            m_paper = Mocks.CreateMock<TargetColor>();

            m_inkMock0 = Mocks.CreateMock<Ink>();
            m_inkMock1 = Mocks.CreateMock<Ink>();
            m_inkMock2 = Mocks.CreateMock<Ink>();
            m_inkMock3 = Mocks.CreateMock<Ink>();
            m_inkMock4 = Mocks.CreateMock<Ink>();
            // Returned by GetAllUsedInks in the tests that count inks; each ink's StandardType is
            // expected once.
            m_inks = new Ink[] { m_inkMock0, m_inkMock1, m_inkMock2, m_inkMock3, m_inkMock4 };

            m_patchSignature0 = new ColorBar.TPatchSignature(ColorBar.EPatchType.MAGIC);
            m_patchSignature1 = new ColorBar.TPatchSignature(ColorBar.EPatchType.OVERPRINT);
            m_patchSignature2 = new ColorBar.TPatchSignature(ColorBar.EPatchType.TINT);

            m_patchSignatures = new Set(new ColorBar.TPatchSignature[] { m_patchSignature0, m_patchSignature1, m_patchSignature2 });
        }

        private InkWellsInterface m_inkWellsMock;
        private TargetColor m_paper;

        private Ink m_inkMock0;
        private Ink m_inkMock1;
        private Ink m_inkMock2;
        private Ink m_inkMock3;
        private Ink m_inkMock4;
        private Ink[] m_inks;

        private ColorBar.TPatchSignature m_patchSignature0;
        private ColorBar.TPatchSignature m_patchSignature1;
        private ColorBar.TPatchSignature m_patchSignature2;
        private Set m_patchSignatures;

        [Test]
        public void Test_CheckPaperAndMinimumNumberOfInks_PaperIsNotG7StandardType()
        {
            // No ink expectations are set, so the test also proves that inks are never enumerated
            // once the paper type (NONE) differs from G7.
            Expect.Call(m_paper.StandardType).Return(EStandardType.NONE);

            ReplayAndVerify(delegate
            {
                Assert.IsFalse(JobStandardDeterminerUtility.CheckPaperAndMinimumNumberOfInks(m_inkWellsMock, m_paper, EStandardType.G7, 4));
            });
        }

        /// <summary>
        /// Paper of type G7 passes the first check, so the ink count decides the result.
        /// </summary>
        private void SetUpRightPaper()
        {
            Expect.Call(m_paper.StandardType).Return(EStandardType.G7);
        }

        [Test]
        public void Test_CheckPaperAndMinimumNumberOfInks_NotEnoughG7Inks()
        {
            SetUpRightPaper();

            // Only inks 0, 2 and 4 are G7. The ISO and NONE inks are not counted, and 3 < 4 gives
            // false.
            Expect.Call(m_inkWellsMock.GetAllUsedInks()).Return(m_inks);
            Expect.Call(m_inkMock0.StandardType).Return(EStandardType.G7);
            Expect.Call(m_inkMock1.StandardType).Return(EStandardType.ISO);
            Expect.Call(m_inkMock2.StandardType).Return(EStandardType.G7);
            Expect.Call(m_inkMock3.StandardType).Return(EStandardType.NONE);
            Expect.Call(m_inkMock4.StandardType).Return(EStandardType.G7);

            ReplayAndVerify(delegate
            {
                Assert.IsFalse(JobStandardDeterminerUtility.CheckPaperAndMinimumNumberOfInks(m_inkWellsMock, m_paper, EStandardType.G7, 4));
            });
        }

        [Test]
        public void Test_CheckPaperAndMinimumNumberOfInks()
        {
            SetUpRightPaper();

            // Four G7 inks meet the minimum of 4 exactly, showing that the comparison is
            // inclusive; the NONE ink adds nothing.
            Expect.Call(m_inkWellsMock.GetAllUsedInks()).Return(m_inks);
            Expect.Call(m_inkMock0.StandardType).Return(EStandardType.G7);
            Expect.Call(m_inkMock1.StandardType).Return(EStandardType.G7);
            Expect.Call(m_inkMock2.StandardType).Return(EStandardType.G7);
            Expect.Call(m_inkMock3.StandardType).Return(EStandardType.G7);
            Expect.Call(m_inkMock4.StandardType).Return(EStandardType.NONE);

            ReplayAndVerify(delegate
            {
                Assert.IsTrue(JobStandardDeterminerUtility.CheckPaperAndMinimumNumberOfInks(m_inkWellsMock, m_paper, EStandardType.G7, 4));
            });
        }
    }
}
