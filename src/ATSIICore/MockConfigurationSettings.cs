/*
 * An IConfigurationSettings that returns constants and needs no Configure call. It reports ICC
 * profile mode for an ITX application and turns every feature query on except the Belrero,
 * auto-scan, Capricorn and density-only checks.
 * ConfigurationSettingsFactory.SetMockConfigurationSettings installs it as the shared settings.
 */
using System.Windows.Forms;
using AlraLio.ATSIICore.Installer;
using AlraLio.AUI;
using AlraLio.Localization;
using AlraLio.UI;

namespace ATSIICore
{
	internal class MockConfigurationSettings : IConfigurationSettings
	{
		#region IConfigurationSettings Members

		public EApplicationMode GetApplicationMode()
		{
			return EApplicationMode.PROFILE_ICC;
		}

		public bool IsAutoScan()
		{
			return false;
		}

		public bool IsBelreroApplication()
		{
			return false;
		}

		public bool IsCapricornDevice()
		{
			return false;
		}

		public bool MeasurementAvailable()
		{
			return true;
		}

		public bool IsMIFEnabled()
		{
			return true;
		}

		public bool IsDensityOnly()
		{
			return false;
		}

		public bool IsG7Enabled()
		{
			return true;
		}

		public bool IsISOEnabled()
		{
			return true;
		}

		public AlraLio.Utility.Application.EApplicationType GetApplicationType()
		{
			return AlraLio.Utility.Application.EApplicationType.ITX;
		}

		public bool IsBarcodeEnabled()
		{
			return true;
		}

		#endregion IConfigurationSettings Members
	}
}
