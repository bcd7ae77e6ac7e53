/*
 * NUnit tests for IsoJobDeterminer written in Rhino Mocks record-replay style. Each test records
 * expected calls with Expect.Call, then ReplayAndVerify runs IsStandard and asserts the result.
 * SetupImpl, invoked through the MockTestClass base, builds a fresh determiner with a mocked
 * configuration and four mocked inks for every test. Together the tests pin the order of checks:
 * ISO enabled in configuration, then the paper's standard type, then the standard type of each
 * used ink.
 */
namespace ATSIICore.Standards.ISO
{
    using ATSIICore.Inks;
    using NUnit.Framework;
    using Rhino.Mocks;
    using AlraLio.Utility.Rhino;

    [TestFixture]
    public class TestIsoJobDeterminer : MockTestClass
    {
        private IsoJobDeterminer _isoJobDeterminer;
        private IConfigurationSettings _configSettingsMock; 
        
        private InkWellsInterface _inkWellsMock; 
        private ColorBar.ColorBarDefinition _colorBarMock;
        private Targets.TargetColor _paper; 

        private Ink _inkMock0;
        private Ink _inkMock1;
        private Ink _inkMock2;
        private Ink _inkMock3;
        private Ink[] _inks;

        /// <summary>
        /// CreateMock makes strict mocks, so any call a test did not record fails it. The color bar
        /// mock never gets expectations, so IsStandard must not touch it on these paths.
        /// </summary>
        protected override void SetupImpl()
        {
            _configSettingsMock = Mocks.CreateMock<IConfigurationSettings>();
            _isoJobDeterminer = new IsoJobDeterminer(_configSettingsMock);

            _inkWellsMock = Mocks.CreateMock<InkWellsInterface>();
            _colorBarMock = Mocks.CreateMock<ColorBar.ColorBarDefinition>();
            _paper = Mocks.CreateMock<Targets.TargetColor>();

            _inkMock0 = Mocks.CreateMock<Ink>();
            _inkMock1 = Mocks.CreateMock<Ink>();
            _inkMock2 = Mocks.CreateMock<Ink>();
            _inkMock3 = Mocks.CreateMock<Ink>();
            _inks = new[] { _inkMock0, _inkMock1, _inkMock2, _inkMock3 };
        }

        [Test]
        public void TestIsStandard()
        {
            Expect.Call(_configSettingsMock.IsISOEnabled()).Return(true);
            Expect.Call(_paper.StandardType).Return(Targets.EStandardType.ISO);
            Expect.Call(_inkWellsMock.GetAllUsedInks()).Return(_inks);
            Expect.Call(_inkMock0.StandardType).Return(Targets.EStandardType.ISO);
            Expect.Call(_inkMock1.StandardType).Return(Targets.EStandardType.ISO);
            Expect.Call(_inkMock2.StandardType).Return(Targets.EStandardType.ISO);
            Expect.Call(_inkMock3.StandardType).Return(Targets.EStandardType.ISO);

            ReplayAndVerify(() =>
            {
                Assert.IsTrue(_isoJobDeterminer.IsStandard(_inkWellsMock, _colorBarMock, _paper));
            });
        }

        /// <summary>
        /// A single ink reporting NONE among three ISO inks is enough to make the result false.
        /// </summary>
        [Test]
        public void TestIsStandardNonIsoInkNotOK()
        {
            Expect.Call(_configSettingsMock.IsISOEnabled()).Return(true);
            Expect.Call(_paper.StandardType).Return(Targets.EStandardType.ISO);
            Expect.Call(_inkWellsMock.GetAllUsedInks()).Return(_inks);
            Expect.Call(_inkMock0.StandardType).Return(Targets.EStandardType.ISO);
            Expect.Call(_inkMock1.StandardType).Return(Targets.EStandardType.NONE);
            Expect.Call(_inkMock2.StandardType).Return(Targets.EStandardType.ISO);
            Expect.Call(_inkMock3.StandardType).Return(Targets.EStandardType.ISO);

            ReplayAndVerify(() =>
            {
                Assert.IsFalse(_isoJobDeterminer.IsStandard(_inkWellsMock, _colorBarMock, _paper));
            });
        }

        /// <summary>
        /// With G7 paper, no ink-well call is recorded, so the determiner must return false before
        /// asking for the used inks.
        /// </summary>
        [Test]
        public void TestIsStandardPaperMustBeIso()
        {
            Expect.Call(_configSettingsMock.IsISOEnabled()).Return(true);
            Expect.Call(_paper.StandardType).Return(Targets.EStandardType.G7);

            ReplayAndVerify(() =>
            {
                Assert.IsFalse(_isoJobDeterminer.IsStandard(_inkWellsMock, _colorBarMock, _paper));
            });
        }

        /// <summary>
        /// Only IsISOEnabled is recorded, so a disabled setting has to return false before the
        /// paper or inks are read.
        /// </summary>
        [Test]
        public void TestIsStandardConfigSettingsNotISO()
        {
            Expect.Call(_configSettingsMock.IsISOEnabled()).Return(false);

            ReplayAndVerify(() =>
            {
                Assert.IsFalse(_isoJobDeterminer.IsStandard(_inkWellsMock, _colorBarMock, _paper));
            });
        }

        /// <summary>
        /// Reads the property directly without replay, since no mock call is involved.
        /// </summary>
        [Test]
        public void TestStandardType()
        {
            Assert.AreEqual(Targets.EStandardType.ISO, _isoJobDeterminer.StandardType);
        }
    }
}
