/*
 * Tests G7JobDeterminer.IsStandard by recording strict Rhino Mocks expectations for each
 * collaborator and then running the call inside ReplayAndVerify. The tests bear out a fixed gate
 * order: first the G7 configuration switch, then the density-only mode, then the inks' standard
 * types, and finally the colour bar's patch signatures. Each patch is checked against three
 * gray-balance predicates. Because strict mocks fail on any unrecorded call, each test also proves
 * that IsStandard stops at the gate that decides its result.
 */
#region using
using System.Collections;
using System.Collections.Generic;
using NUnit.Framework;
using Rhino.Mocks;
using ColorBar;
using ATSIICore.Targets;
using ATSIICore.Inks;
using AlraLio.Utility;
using AlraLio.Utility.Rhino;
using AlraLio.Utility.Collections;
#endregion

namespace ATSIICore.Standards.G7
{
    /// <summary>
    /// Gets the shared Mocks repository and ReplayAndVerify helper from MockTestClass, with
    /// SetupImpl building fresh mocks for each test.
    /// </summary>
    [TestFixture]
    public class TestG7JobDeterminer : MockTestClass
    {
        private G7Utility _g7UtilityMock = null;
        private G7JobDeterminer _g7JobDeterminer = null;
        private IConfigurationSettings _configurationSettingsMock = null;
        private InkWellsInterface _inkWellsMock = null;
        /// <summary>
        /// The colour bar and paper mocks are passed to IsStandard. The paper never gets an
        /// expectation, so these paths must not touch it.
        /// </summary>
        private ColorBarDefinition _colorBarMock = null;
        private TargetColor _paper = null;

        /// <summary>
        /// There are five inks, so the tests can vary how many of the used inks report the G7
        /// standard type.
        /// </summary>
        private Ink _inkMock0 = null;
        private Ink _inkMock1 = null;
        private Ink _inkMock2 = null;
        private Ink _inkMock3 = null;
        private Ink _inkMock4 = null;
        private Ink[] _inks = null;

        /// <summary>
        /// Each signature is a real object, not a mock. Each has a different patch type, so each
        /// predicate expectation can be matched to one specific patch.
        /// </summary>
        private TPatchSignature _patchSignature0 = null;
        private TPatchSignature _patchSignature1 = null;
        private TPatchSignature _patchSignature2 = null;
        private Set _patchSignatures = null;

        protected override void SetupImpl()
        {
            _g7UtilityMock = Mocks.CreateMock<G7Utility>();
            _configurationSettingsMock = Mocks.CreateMock<IConfigurationSettings>();
            // The determiner under test gets the utility and configuration mocks through its
            // constructor. All its G7 checks therefore hit recorded expectations.
            _g7JobDeterminer = new G7JobDeterminer(_g7UtilityMock, _configurationSettingsMock);

            _inkWellsMock = Mocks.CreateMock<InkWellsInterface>();
            _colorBarMock = Mocks.CreateMock<ColorBarDefinition>();
            _paper = Mocks.CreateMock<TargetColor>();

            _inkMock0 = Mocks.CreateMock<Ink>();
            _inkMock1 = Mocks.CreateMock<Ink>();
            _inkMock2 = Mocks.CreateMock<Ink>();
            _inkMock3 = Mocks.CreateMock<Ink>();
            _inkMock4 = Mocks.CreateMock<Ink>();
            _inks = new Ink[] { _inkMock0, _inkMock1, _inkMock2, _inkMock3, _inkMock4 };

            _patchSignature0  = new TPatchSignature(EPatchType.MAGIC);
            _patchSignature1 = new TPatchSignature(EPatchType.OVERPRINT);
            _patchSignature2 = new TPatchSignature(EPatchType.TINT);
            // The array is cast to IEnumerable before being passed to Set. GetTPatchSignaturesSet
            // hands this set back to IsStandard.
            _patchSignatures = new Set((IEnumerable)new TPatchSignature[] { _patchSignature0, _patchSignature1, _patchSignature2 });
        }

        /// <summary>
        /// With only three of five inks reporting G7, the result is false. The colour bar is never
        /// queried, since it has no expectation.
        /// </summary>
        [Test]
        public void TestIsStandardNotEnoughG7Inks()
        {
            Expect.Call(_configurationSettingsMock.IsG7Enabled()).Return(true);
            Expect.Call(_g7UtilityMock.IsDensityOnly()).Return(false);

            Expect.Call(_inkWellsMock.GetAllUsedInks()).Return(_inks);
            Expect.Call(_inkMock0.StandardType).Return(EStandardType.G7);
            Expect.Call(_inkMock1.StandardType).Return(EStandardType.ISO);
            Expect.Call(_inkMock2.StandardType).Return(EStandardType.G7);
            Expect.Call(_inkMock3.StandardType).Return(EStandardType.NONE);
            Expect.Call(_inkMock4.StandardType).Return(EStandardType.G7);

            ReplayAndVerify(delegate
            {
                Assert.IsFalse(_g7JobDeterminer.IsStandard(_inkWellsMock, _colorBarMock, _paper));
            });
        }

        /// <summary>
        /// Here four of five inks are G7, which gets past the ink gate, unlike the three-of-five
        /// case above.
        /// </summary>
        [Test]
        public void TestIsStandardMissingRequiredPatch()
        {
            Expect.Call(_configurationSettingsMock.IsG7Enabled()).Return(true);
            Expect.Call(_g7UtilityMock.IsDensityOnly()).Return(false);

            Expect.Call(_inkWellsMock.GetAllUsedInks()).Return(_inks);
            Expect.Call(_inkMock0.StandardType).Return(EStandardType.G7);
            Expect.Call(_inkMock1.StandardType).Return(EStandardType.G7);
            Expect.Call(_inkMock2.StandardType).Return(EStandardType.G7);
            Expect.Call(_inkMock3.StandardType).Return(EStandardType.G7);
            Expect.Call(_inkMock4.StandardType).Return(EStandardType.NONE);

            // No patch satisfies any predicate, so each of the three predicates is expected on
            // each of the three patches: nine calls.
            Expect.Call(_colorBarMock.GetTPatchSignaturesSet()).Return(_patchSignatures);

            // All three predicates return false for this patch, so IsStandard must ask all three
            // before moving to the next patch.
            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightRange(_patchSignature0)).Return(false);
            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightContrast(_patchSignature0)).Return(false);
            Expect.Call(_g7UtilityMock.IsGrayBalanceShadowContrast(_patchSignature0)).Return(false);

            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightRange(_patchSignature1)).Return(false);
            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightContrast(_patchSignature1)).Return(false);
            Expect.Call(_g7UtilityMock.IsGrayBalanceShadowContrast(_patchSignature1)).Return(false);

            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightRange(_patchSignature2)).Return(false);
            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightContrast(_patchSignature2)).Return(false);
            Expect.Call(_g7UtilityMock.IsGrayBalanceShadowContrast(_patchSignature2)).Return(false);

            ReplayAndVerify(delegate
            {
                Assert.IsFalse(_g7JobDeterminer.IsStandard(_inkWellsMock, _colorBarMock, _paper));
            });
        }

        /// <summary>
        /// This is the only passing case. The three patches together satisfy the three predicates,
        /// each patch a different one.
        /// </summary>
        [Test]
        public void TestIsStandard()
        {
            Expect.Call(_configurationSettingsMock.IsG7Enabled()).Return(true);
            Expect.Call(_g7UtilityMock.IsDensityOnly()).Return(false);

            Expect.Call(_inkWellsMock.GetAllUsedInks()).Return(_inks);
            Expect.Call(_inkMock0.StandardType).Return(EStandardType.G7);
            Expect.Call(_inkMock1.StandardType).Return(EStandardType.G7);
            Expect.Call(_inkMock2.StandardType).Return(EStandardType.G7);
            Expect.Call(_inkMock3.StandardType).Return(EStandardType.G7);
            Expect.Call(_inkMock4.StandardType).Return(EStandardType.G7);

            Expect.Call(_colorBarMock.GetTPatchSignaturesSet()).Return(_patchSignatures);

            // Only the highlight-range check is recorded for patch 0. A strict mock would fail if
            // the other two predicates were also called once this one returned true.
            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightRange(_patchSignature0)).Return(true);

            // The check for patch 1 stops at highlight contrast, the second predicate, after the
            // first returns false.
            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightRange(_patchSignature1)).Return(false);
            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightContrast(_patchSignature1)).Return(true);

            // Patch 2 needs all three predicates, and shadow contrast is the one that is true.
            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightRange(_patchSignature2)).Return(false);
            Expect.Call(_g7UtilityMock.IsGrayBalanceHighlightContrast(_patchSignature2)).Return(false);
            Expect.Call(_g7UtilityMock.IsGrayBalanceShadowContrast(_patchSignature2)).Return(true);

            ReplayAndVerify(delegate
            {
                Assert.IsTrue(_g7JobDeterminer.IsStandard(_inkWellsMock, _colorBarMock, _paper));
            });
        }

        /// <summary>
        /// With density-only mode on, IsStandard returns false before reading any inks or patches.
        /// </summary>
        [Test]
        public void TestIsStandardDensityOnly()
        {
            Expect.Call(_configurationSettingsMock.IsG7Enabled()).Return(true);
            Expect.Call(_g7UtilityMock.IsDensityOnly()).Return(true);

            ReplayAndVerify(delegate
            {
                Assert.IsFalse(_g7JobDeterminer.IsStandard(_inkWellsMock, _colorBarMock, _paper));
            });
        }

        /// <summary>
        /// Only IsG7Enabled is recorded, so returning false here must short-circuit every later
        /// check, including IsDensityOnly.
        /// </summary>
        [Test]
        public void TestIsStandardConfigSettingsNotSupported()
        {
            Expect.Call(_configurationSettingsMock.IsG7Enabled()).Return(false);

            ReplayAndVerify(delegate
            {
                Assert.IsFalse(_g7JobDeterminer.IsStandard(_inkWellsMock, _colorBarMock, _paper));
            });
        }
    }
}
