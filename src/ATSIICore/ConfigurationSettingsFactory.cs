/*
 * Builds one process-wide IConfigurationSettings and caches it, configured from an application
 * level that depends on how the AUI utility classifies the running application. The first call to
 * GetConfigurationSettings fixes the result; later calls return the cached object whatever
 * application type they pass. SetConfigurationSettings or SetMockConfigurationSettings replaces
 * the cached object.
 */
using System;
using System.Windows.Forms;
using AlraLio.ATSIICore.Installer;
using AlraLio.UI;
using AlraLio.AUI;

namespace ATSIICore
{

	public class ConfigurationSettingsFactory
	{
		#region Fields

		private static IConfigurationSettings _settings;

		#endregion Fields

		#region Methods

		public static IConfigurationSettings GetConfigurationSettings(AlraLio.Utility.Application.EApplicationType applicationType)
		{
			if (_settings == null)
			{
				var settings = new ConfigurationSettings();
				var auiUtility = new AUIUtility(new BelreroApplicationLevel(), applicationType);

				if (auiUtility.IsBelreroApplication())
				{
					settings.Configure(auiUtility.GetBelreroApplicationLevel(), applicationType);
				}
				else
				{
					var installInfo = new InstallInfo(applicationType);
					var auiObject = new AUIInfoFactory().GetAUIInfo(installInfo, auiUtility);
					var status = auiObject.LicenseStatus;

					// Unless the license status is the expired timeout, the level comes from the
					// installed AUIVersion run through Convert.ToInt32; after that timeout the AUI
					// object's own AppLevel is used instead.
					if (status != AlraLio.Utility.AUI.ELicenseStatus.LICENSE_STATUS_TIMEOUT_EXPIRED)
					{
						settings.Configure(Convert.ToInt32(installInfo.AUIVersion), applicationType);
					}
					else
					{
						settings.Configure(auiObject.AppLevel, applicationType);
					}
				}

				SetConfigurationSettings(settings);
			}

			return _settings;
		}

		public static void SetConfigurationSettings(IConfigurationSettings settings)
		{
			_settings = settings;
		}

		public static void SetMockConfigurationSettings()
		{
			SetConfigurationSettings(new MockConfigurationSettings());
		}
		
		#endregion Methods
	}
}
