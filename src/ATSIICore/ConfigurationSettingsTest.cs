/*
 * NUnit fixture that passes integer levels to ConfigurationSettings.Configure for the ITX and CTX
 * application types. Each test asserts the application mode and feature flags that level yields.
 * SetUp builds a fresh settings object and a Rhino Mocks repository for every test, so no state
 * carries between tests, and TearDown verifies that repository.
 */
using NUnit.Framework;
using Rhino.Mocks;

namespace ATSIICore
{
	[TestFixture]
	public class ConfigurationSettingsTest
	{
		#region SetUp and TearDown

		/// <summary>
		/// Recreated in SetUp, so each test starts from an unconfigured ConfigurationSettings.
		/// </summary>
		private ConfigurationSettings _target;
		private MockRepository        _mocks;

		[SetUp]
		public void SetUp()
		{
			_mocks  = new MockRepository();
			_target = new ConfigurationSettings();
		}

		[TearDown]
		public void TearDown()
		{
			// VerifyAll checks any expectations recorded in the repository during the test and
			// fails the test if one was not met.
			_mocks.VerifyAll();
		}

		#endregion SetUp and TearDown

		#region ITX Tests

		[Test]
		public void TestITXDensity()
		{
			// Level 8 under ITX is expected to give density mode and a non-Belrero application.
			_target.Configure(8, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.AreEqual(EApplicationMode.DENSITY_MODE, _target.GetApplicationMode());
			Assert.IsFalse(_target.IsBelreroApplication());
		}

		[Test]
		public void TestITXSpectro()
		{
			_target.Configure(16, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.AreEqual(EApplicationMode.SPECTRAL_MODE, _target.GetApplicationMode());
			Assert.IsFalse(_target.IsBelreroApplication());
		}

		[Test]
		public void TestITXIcc()
		{
			// 24 equals 8 plus 16, yet the expected mode is PROFILE_ICC rather than density or
			// spectral.
			_target.Configure(24, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.AreEqual(EApplicationMode.PROFILE_ICC, _target.GetApplicationMode());
			Assert.IsFalse(_target.IsBelreroApplication());
		}

		[Test]
		public void TestBelreroDensity()
		{
			// 40 is the density level 8 plus 32: the mode stays density but IsBelreroApplication
			// becomes true, and 48 and 56 repeat this for the spectral and ICC levels.
			_target.Configure(40, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.AreEqual(EApplicationMode.DENSITY_MODE, _target.GetApplicationMode());
			Assert.IsTrue(_target.IsBelreroApplication());
		}

		[Test]
		public void TestBelreroSpectro()
		{
			_target.Configure(48, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.AreEqual(EApplicationMode.SPECTRAL_MODE, _target.GetApplicationMode());
			Assert.IsTrue(_target.IsBelreroApplication());
		}

		[Test]
		public void TestBelreroIcc()
		{
			_target.Configure(56, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.AreEqual(EApplicationMode.PROFILE_ICC, _target.GetApplicationMode());
			Assert.IsTrue(_target.IsBelreroApplication());
		}

		[Test]
		public void TestMeasurementEnabled()
		{
			// Level 0 leaves measurement available; the next test expects level 2 to turn it off.
			_target.Configure(0, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.IsTrue(_target.MeasurementAvailable());
		}

		[Test]
		public void TestMeasurementDisabled()
		{
			_target.Configure(2, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.IsFalse(_target.MeasurementAvailable());
		}

		[Test]
		public void TestMifEnabled()
		{
			_target.Configure(0, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.IsTrue(_target.IsMIFEnabled());
		}

		[Test]
		public void TestMifDisabled()
		{
			// Level 4 is expected to turn MIF off for ITX; the CTX tests below expect the same for
			// CTX.
			_target.Configure(4, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.IsFalse(_target.IsMIFEnabled());
		}

		[Test]
		public void TestMifEnabledEasyTrax()
		{
			_target.Configure(0, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.IsTrue(_target.IsMIFEnabled());
		}

		[Test]
		public void TestMifDisabledEasyTrax()
		{
			_target.Configure(4, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.IsFalse(_target.IsMIFEnabled());
		}

		[Test]
		public void TestPdcLiteIi()
		{
			// 44 is 32 plus 8 plus 4, so it combines the Belrero and MIF-off cases while
			// measurement stays available.
			_target.Configure(44, AlraLio.Utility.Application.EApplicationType.ITX);

			Assert.IsTrue(_target.IsBelreroApplication());
			Assert.IsTrue(_target.MeasurementAvailable());
			Assert.IsFalse(_target.IsMIFEnabled());
		}

		#endregion ITX Tests

		#region CTX Tests

		[Test]
		public void TestCTXDensity()
		{
			// The CTX cases add G7 and ISO checks; at plain density or spectral levels both are
			// expected off.
			_target.Configure(8, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.AreEqual(EApplicationMode.DENSITY_MODE, _target.GetApplicationMode());
			Assert.IsFalse(_target.IsBelreroApplication());
			Assert.IsTrue(_target.IsMIFEnabled());
			Assert.IsFalse(_target.IsG7Enabled());
			Assert.IsFalse(_target.IsISOEnabled());
		}

		[Test]
		public void TestCTXSpectro()
		{
			_target.Configure(16, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.AreEqual(EApplicationMode.SPECTRAL_MODE, _target.GetApplicationMode());
			Assert.IsFalse(_target.IsBelreroApplication());
			Assert.IsTrue(_target.IsMIFEnabled());
			Assert.IsFalse(_target.IsG7Enabled());
			Assert.IsFalse(_target.IsISOEnabled());
		}

		[Test]
		public void TestCTXSpectroG7()
		{
			// 17 is the spectral level 16 plus 1, and the only expected change from the 16 case is
			// that G7 and ISO turn on.
			_target.Configure(17, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.AreEqual(EApplicationMode.SPECTRAL_MODE, _target.GetApplicationMode());
			Assert.IsFalse(_target.IsBelreroApplication());
			Assert.IsTrue(_target.IsMIFEnabled());
			Assert.IsTrue(_target.IsG7Enabled());
			Assert.IsTrue(_target.IsISOEnabled());
		}

		[Test]
		public void TestCTXBelreroDensity()
		{
			_target.Configure(40, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.AreEqual(EApplicationMode.DENSITY_MODE, _target.GetApplicationMode());
			Assert.IsTrue(_target.IsBelreroApplication());
			Assert.IsTrue(_target.IsMIFEnabled());
		}

		[Test]
		public void TestCTXBelreroSpectro()
		{
			_target.Configure(48, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.AreEqual(EApplicationMode.SPECTRAL_MODE, _target.GetApplicationMode());
			Assert.IsTrue(_target.IsBelreroApplication());
			Assert.IsTrue(_target.IsMIFEnabled());
			Assert.IsFalse(_target.IsG7Enabled());
			Assert.IsFalse(_target.IsISOEnabled());
		}

		[Test]
		public void TestCTXBelreroSpectroG7()
		{
			// 49 is the Belrero spectral level 48 plus 1, again switching on G7 and ISO while
			// everything else matches the 48 case.
			_target.Configure(49, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.AreEqual(EApplicationMode.SPECTRAL_MODE, _target.GetApplicationMode());
			Assert.IsTrue(_target.IsBelreroApplication());
			Assert.IsTrue(_target.IsMIFEnabled());
			Assert.IsTrue(_target.IsG7Enabled());
			Assert.IsTrue(_target.IsISOEnabled());
		}

		[Test]
		public void TestCTXMeasurementEnabled()
		{
			_target.Configure(0, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.IsTrue(_target.MeasurementAvailable());
		}

		[Test]
		public void TestCTXMeasurementDisabled()
		{
			_target.Configure(2, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.IsFalse(_target.MeasurementAvailable());
		}

		[Test]
		public void TestMifEnabledCTX()
		{
			_target.Configure(0, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.IsTrue(_target.IsMIFEnabled());
		}

		[Test]
		public void TestMifDisabledCTX()
		{
			_target.Configure(4, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.IsFalse(_target.IsMIFEnabled());
		}

		[Test]
		public void TestPDCLE()
		{
			_target.Configure(40, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.IsTrue(_target.IsBelreroApplication());
			Assert.IsTrue(_target.MeasurementAvailable());
			Assert.IsTrue(_target.IsMIFEnabled());
			// IsDensityOnly is expected true at level 40; TestPDCSE expects it false at 48.
			Assert.IsTrue(_target.IsDensityOnly());
			Assert.IsFalse(_target.IsG7Enabled());
			Assert.IsFalse(_target.IsISOEnabled());
			Assert.AreEqual(EApplicationMode.DENSITY_MODE, _target.GetApplicationMode());
		}

		[Test]
		public void TestPDCSE()
		{
			_target.Configure(48, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.IsTrue(_target.IsBelreroApplication());
			Assert.IsTrue(_target.MeasurementAvailable());
			Assert.IsTrue(_target.IsMIFEnabled());
			Assert.IsFalse(_target.IsDensityOnly());
			Assert.IsFalse(_target.IsG7Enabled());
			Assert.IsFalse(_target.IsISOEnabled());
			Assert.AreEqual(EApplicationMode.SPECTRAL_MODE, _target.GetApplicationMode());
		}

		[Test]
		public void TestPDCSEPlus()
		{
			_target.Configure(49, AlraLio.Utility.Application.EApplicationType.CTX);

			Assert.IsTrue(_target.IsBelreroApplication());
			Assert.IsTrue(_target.MeasurementAvailable());
			Assert.IsTrue(_target.IsMIFEnabled());
			Assert.IsFalse(_target.IsDensityOnly());
			Assert.IsTrue(_target.IsG7Enabled());
			Assert.IsTrue(_target.IsISOEnabled());
			Assert.AreEqual(EApplicationMode.SPECTRAL_MODE, _target.GetApplicationMode());
		}

		[Test]
		public void TestG7EnabledEasyTrax()
		{
			// Configuring the same target twice shows that the second call replaces the first:
			// under CTX, 1 gives G7 on and 0 gives it off.
			_target.Configure(0x01, AlraLio.Utility.Application.EApplicationType.CTX);
			Assert.IsTrue(_target.IsG7Enabled());

			_target.Configure(0x00, AlraLio.Utility.Application.EApplicationType.CTX);
			Assert.IsFalse(_target.IsG7Enabled());
		}

		[Test]
		public void TestG7EnabledIntelliTraxTrax()
		{
			// Under ITX, G7 is expected on at both 0 and 1, so this value does not switch G7 for
			// that application type.
			_target.Configure(0x01, AlraLio.Utility.Application.EApplicationType.ITX);
			Assert.IsTrue(_target.IsG7Enabled());

			_target.Configure(0x00, AlraLio.Utility.Application.EApplicationType.ITX);
			Assert.IsTrue(_target.IsG7Enabled());
		}

		[Test]
		public void TestISOEnabledEasyTrax()
		{
			_target.Configure(0x01, AlraLio.Utility.Application.EApplicationType.CTX);
			Assert.IsTrue(_target.IsISOEnabled());

			_target.Configure(0x00, AlraLio.Utility.Application.EApplicationType.CTX);
			Assert.IsFalse(_target.IsISOEnabled());
		}

		[Test]
		public void TestISOEnabledIntelliTraxTrax()
		{
			// ISO behaves like G7: ITX expects it on at both values, while CTX above follows the
			// value.
			_target.Configure(0x01, AlraLio.Utility.Application.EApplicationType.ITX);
			Assert.IsTrue(_target.IsISOEnabled());

			_target.Configure(0x00, AlraLio.Utility.Application.EApplicationType.ITX);
			Assert.IsTrue(_target.IsISOEnabled());
		}

		#endregion CTX Tests
	}
}
