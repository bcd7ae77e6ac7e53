/*
 * Test double for application-type settings: each read-only property returns a public field that a
 * test can set directly, while IsProfilingEnabled is a plain settable auto-property.
 */
using AlraLio;
using AlraLio.Utility.Application;

namespace ATSIICore
{
	public class ApplicationOptionsMock : IApplicationTypeSettings
	{
		public bool IsDensityOnlyValue = false;

		public bool IsDensityOnly
		{
			get
			{
				return IsDensityOnlyValue;
			}
		}

		public bool IsCapricornValue = false;

		public bool IsCapricorn
		{
			get
			{
				return IsCapricornValue;
			}
		}

		public bool IsBelreroValue = false;

		public bool IsBelrero
		{
			get
			{
				return IsBelreroValue;
			}
		}
		public bool IsProfilingAUIEnabledValue = false;

		public bool IsProfilingAUIEnabled
		{
			get
			{
				return IsProfilingAUIEnabledValue;
			}
		}

		/// <summary>
		/// Unlike the boolean flags, which start false, the type starts as IntelliTrax rather than
		/// None, so a mock that is left unset behaves like an IntelliTrax application.
		/// </summary>
		public EApplicationType ApplicationTypeValue = EApplicationType.IntelliTrax;
		public EApplicationType ApplicationType
		{
			get
			{
				return ApplicationTypeValue;
			}
		}

		public bool IsProfilingEnabled
		{
			get;
			set;
		}
	}
}
