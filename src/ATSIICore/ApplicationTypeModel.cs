/*
 * Works out the running application's type once, in the constructor, and answers type queries from
 * that cached value. ReadApplicationType asks GetDebugAppLevel first and falls back to the
 * ApplicationTypeAttribute on the entry assembly only when that yields None. ResetAppLevel repeats
 * the same lookup.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using AlraLio.Utility;
using AlraLio.Utility.Application;

namespace ATSIICore
{
	public class ApplicationTypeModel : IApplicationTypeModel
	{
		private EApplicationType _applicationType;

		private const string DebugAppLevelFilename = @"..\..\..\..\Setup\DeveloperEnvironmentResources\DebugConfig";
		
		public ApplicationTypeModel()
		{
			ReadApplicationType();
		}

		public EApplicationType ApplicationType
		{
			get
			{
				return _applicationType;
			}
		}

		public bool IsEasyTraxApplication()
		{
			return ApplicationType == EApplicationType.EasyTrax;
		}

		public bool IsIntelliTraxApplication()
		{
			return ApplicationType == EApplicationType.IntelliTrax;
		}

		public bool IsZoneControlApplication()
		{
			return ApplicationType == EApplicationType.ZoneControl;
		}

		private void ReadApplicationType()
		{
			_applicationType = GetDebugAppLevel();

			if (_applicationType == EApplicationType.None)
			{
				Assembly assembly = Assembly.GetEntryAssembly();
				_applicationType = GetApplicationTypeFromAssembly(assembly);
			}
		}

		private static EApplicationType GetApplicationTypeFromAssembly(Assembly assembly)
		{
			if (assembly == null)
			{
				// If we don't have an executing assembly, then assume Internal Tools, GoverningLaw, or UI tester, which is IntelliTrax...

				return EApplicationType.IntelliTrax;
			}

			// Unlike a missing entry assembly, which falls back to IntelliTrax above, an entry
			// assembly without the attribute throws, and if it carries several, the first is used.
			object[] attributes = assembly.GetCustomAttributes(typeof(ApplicationTypeAttribute), false);
			if (attributes.Length == 0)
			{
				throw new ApplicationException("Invalid application type detected");
			}
			ApplicationTypeAttribute appTypeAttribute = (ApplicationTypeAttribute)attributes[0];

			return appTypeAttribute.ApplicationType;
		}

		/// <summary>
		/// Calls to this method are dropped from callers compiled without DEBUG, so in those builds
		/// the type stays as the constructor read it.
		/// </summary>
		[Conditional("DEBUG")]
		public void ResetAppLevel()
		{
			ReadApplicationType();
		}

		private static EApplicationType GetDebugAppLevel()
		{
			// Because this returns None, ReadApplicationType always goes on to the entry-assembly
			// lookup.
			return EApplicationType.None;
		}
	}
}
