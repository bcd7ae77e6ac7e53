/*
 * Decides whether the program runs as a Belrero application, and as which variant, from a level
 * reported by a BelreroApplicationLevel object combined with an application type. AUIUtility reads
 * the level on every call, so a changed level is seen at once, and -1 means "not Belrero".
 * BelreroApplicationMode keeps one shared AUIUtility built on its first call. The NUnit fixture
 * swaps in a mock level object to drive each case.
 */
using NUnit.Framework;
using AlraLio.Utility.Application;

namespace ATSIICore
{
    public class BelreroApplicationMode
    {
        /// <summary>
        /// Built on the first IsBelreroApplication call and reused afterwards, so the
        /// applicationType given on later calls has no effect.
        /// </summary>
        private static AUIUtility AUIUtility;
        
        public static bool IsBelreroApplication(EApplicationType applicationType)
        {
            if (AUIUtility == null)
            {
                AUIUtility = new AUIUtility(new BelreroApplicationLevel(), applicationType);
            }

            return AUIUtility.IsBelreroApplication();
        }
    }

    public class AUIUtility
	{
        /// <summary>
        /// Queried on each call rather than cached. The tests rely on this when they change the
        /// mock result after construction.
        /// </summary>
        private readonly BelreroApplicationLevel _belreroAppLevel; 
        private readonly EApplicationType _applicationType;

		public AUIUtility(BelreroApplicationLevel belreroAppLevel, EApplicationType applicationType)
		{
            _belreroAppLevel = belreroAppLevel;
            _applicationType = applicationType;
		}

        virtual public bool IsBelreroApplication()
		{
            // Only -1 means "not Belrero". Any other level counts, including 0 or other negative
            // values; for example, 56 gives true.
            return GetBelreroApplicationLevel() != -1;
		}
        virtual public int GetBelreroApplicationLevel()
        {
            return _belreroAppLevel.GetBelreroApplicationLevel();
        }
        virtual public bool IsBelreroCTX()
        {
            // Needs both a non-(-1) level and the Freedom type. Level 1 with LightSpeed gives
            // false.
            return IsBelreroApplication() && _applicationType == EApplicationType.Freedom;

        }
        virtual public bool IsBelreroITX()
        {
            // Mirrors IsBelreroCTX but needs LightSpeed, so a given instance can never report both
            // CTX and ITX.
            return IsBelreroApplication() && _applicationType == EApplicationType.LightSpeed;

        }
    }

    [TestFixture]
    public class AUIUtilityTest
    {
        private BelreroApplicationLevelMock _mBelreroAppLevelMock;
        private AUIUtility _mAUIUtil;

        /// <summary>
        /// Runs before each test, so every test starts with a new mock and a Freedom-typed utility.
        /// </summary>
        [SetUp]
        public void SetUp()
        {
            _mBelreroAppLevelMock = new BelreroApplicationLevelMock();
            _mAUIUtil = new AUIUtility(_mBelreroAppLevelMock, EApplicationType.Freedom);
        }

        [Test]
        public void TestIsBelreroApplication()
        {
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = -1;
            Assert.IsFalse(_mAUIUtil.IsBelreroApplication());
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = 56;
            Assert.IsTrue(_mAUIUtil.IsBelreroApplication());
        }

        [Test]
        public void TestGetBelreroApplicationLevel()
        {
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = -1;
            Assert.AreEqual(-1, _mAUIUtil.GetBelreroApplicationLevel());
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = 56;
            Assert.AreEqual(56, _mAUIUtil.GetBelreroApplicationLevel());
        }

        [Test]
        public void TestIsBelreroCTX()
        {
            // Each block builds a new AUIUtility over the same mock, covering all four
            // combinations of application type and level (-1 or 1).
            _mAUIUtil = new AUIUtility(_mBelreroAppLevelMock, EApplicationType.Freedom);
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = -1;
            Assert.IsFalse(_mAUIUtil.IsBelreroCTX());

            _mAUIUtil = new AUIUtility(_mBelreroAppLevelMock, EApplicationType.LightSpeed);
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = -1;
            Assert.IsFalse(_mAUIUtil.IsBelreroCTX());

            _mAUIUtil = new AUIUtility(_mBelreroAppLevelMock, EApplicationType.Freedom);
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = 1;
            Assert.IsTrue(_mAUIUtil.IsBelreroCTX());

            _mAUIUtil = new AUIUtility(_mBelreroAppLevelMock, EApplicationType.LightSpeed);
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = 1;
            Assert.IsFalse(_mAUIUtil.IsBelreroCTX());
        }

        [Test]
        public void TestIsBelreroITX()
        {
            _mAUIUtil = new AUIUtility(_mBelreroAppLevelMock, EApplicationType.Freedom);
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = -1;
            Assert.IsFalse(_mAUIUtil.IsBelreroITX());

            _mAUIUtil = new AUIUtility(_mBelreroAppLevelMock, EApplicationType.LightSpeed);
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = -1;
            Assert.IsFalse(_mAUIUtil.IsBelreroITX());

            _mAUIUtil = new AUIUtility(_mBelreroAppLevelMock, EApplicationType.Freedom);
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = 1;
            Assert.IsFalse(_mAUIUtil.IsBelreroITX());

            _mAUIUtil = new AUIUtility(_mBelreroAppLevelMock, EApplicationType.LightSpeed);
            _mBelreroAppLevelMock.BelreroApplicationLevelResult = 1;
            Assert.IsTrue(_mAUIUtil.IsBelreroITX());
        }

        /// <summary>
        /// Returns whatever the public field holds. If a test never sets it, the default 0 counts
        /// as a Belrero level.
        /// </summary>
        public class BelreroApplicationLevelMock : BelreroApplicationLevel
        {
            public int BelreroApplicationLevelResult;
            override public int GetBelreroApplicationLevel()
            {
                return BelreroApplicationLevelResult;
            }
        }
    }
}
