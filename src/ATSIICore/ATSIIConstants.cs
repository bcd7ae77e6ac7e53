/*
 * Holds application-wide constants such as product codes, ink, zone and colorbar limits, profiling
 * patch sizes and database names, plus a little process-wide mutable state. That state is the
 * handheld SpectroEye flag, the default illuminant/observer and the default density status. The
 * flag is set through SetIsHandheldSpectroEye and read by the GetDefaultPaperColorData overloads
 * that take no flag, and by GetDefaultPaperColorDataList, to choose between two built-in
 * reflectance curves for when there is no media. Illum/obs and density status change only through
 * the internal setters and are read back through ILLUMOBS and EDENSITYSTATUS. Handheld naming and
 * the database instance lookup branch on ApplicationOptions.IsCapricorn and on EApplicationType.
 */
using System;
using System.Collections.Generic;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.Application;

namespace ATSIICore
{
	public class ATSIIConstants
	{
		public const string INTELLITRAX_PRODUCT_CODE = "2246-1";
		public const string PART_NUMBER = "2246";
		public const string INTELLITRAX2_PRODUCT_CODE = "2290-3";
		public const string INTELLITRAX2_PART_NUMBER = "2290";
		public const string EASYTRAX_PRODUCT_CODE = "2223-1";
		public const string EASYTRAX_PART_NUMBER = "2223";
		public const string ZONECONTROL_PRODUCT_CODE = "2700-3";
		public const string ZONECONTROL_PART_NUMBER = "2700";
		public const string REPORT_DIR = "Reports";
		/// <summary>
		/// Each built-in reflectance array in this class has exactly 31 entries, one per
		/// wavelength, so it agrees with this count.
		/// </summary>
		public const int NUM_WAVELENGTHS = 31;
		public const int NUM_PAPER_UVEX_DATA = 31;
		public const int NUM_NARROWBAND_WAVELENGTHS = 13;
		public const int NUM_PAPER_UV_CALIBRATION_DATA = 16;
		public const int MAX_NUM_COLORBARS_PER_SIDE = 2;
		public const int MAX_JOB_TAGS = 18;
		public const int MAX_SHEET_TAGS = 18;
		public const int MAX_NUMBER_TINTS = 12;
		public const int MAX_NUMBER_ZONES = 100;
		public const int MAX_ZC_CBSEGMENT_WIDTH = 1200;
		public const int MAX_ZONE_WIDTH = 5000;
		public const int MIN_INKS_PER_PRESS_SIDE = 1;
		public const int MAX_INKS_PER_PRESS_SIDE = 16;
		public const int MIN_NUMBER_ZONES = 1;
		public const int MIN_ZONE_WIDTH = 1;
		public const double COLORBAR_MINIMUM_HEIGHT_MM = 2;
		public const double COLORBAR_MINIMUM_WIDTH_MM = 3;
		public const double COLORBAR_MAX_HEIGHT_WIDTH_MM = 20;

		/// <summary>
		/// Declared static rather than const, so any code can change it at run time, and callers
		/// read the current value rather than a compile-time copy.
		/// </summary>
		public static int NUM_SIG_DIGITS = 3;
		public const double DEFAULT_COMPENSATION_FACTOR_FOR_DOTGAIN = 1.0;

		private const string HANDHELD_LIBRARY_NAME = "Handheld Instrument";
		/// <summary>
		/// These defaults stay in effect until SetIllumObs or SetDensityStatus is called; no other
		/// code in this class assigns them.
		/// </summary>
		private static EIllumObs m_eIllumObs = EIllumObs.Density50orT;
		private static EDensityStatus m_eDensityStatus = EDensityStatus.Status_T;

		public const string DEFAULT_XML_JOB = @"projects.jtl";
		public const string ATSII_DATABASE_NAME = @"ATSII";
		public const string ATSII_DATABASE_INSTANCE = @"ATSII";
		public const string ZONECONTROL_DATABASE_INSTANCE = @"ZoneControl";
		public const string CTX_DATABASE_INSTANCE = @"CTX";
		/// <summary>
		/// Starts false, so the non-handheld reflectance curve is used until
		/// SetIsHandheldSpectroEye(true) is called.
		/// </summary>
		private static bool s_bIsHandheldSpectroEye = false;

		public const int MAX_INKS_PER_SIDE_PDC_LITE = 6;
		public const int MAX_INKS_PER_SIDE_PDC_LE = 6;
		public const int MAX_INKS_PER_SIDE_PDC_SE = 6;
		public const int MAX_INKS_PER_SIDE_PDC_G7_SE = 6;
		public const int NUMBER_OF_PATCHES_TO_BE_WEIGHTED_NICELY = 20;
		public const int MAX_INKS_PER_SIDE_PDC_SII = 16;

		/// <summary>
		/// For IntelliTrax, IntelliTrax D and EasyTrax, the super-perfector limit is twice the
		/// per-side limit: 32 = 2×16, 16 = 2×8, 12 = 2×6. The EasyTrax G7 values below do not
		/// follow this pattern (12 versus 8).
		/// </summary>
		public const int MAX_INKS_SUPER_PERFECTOR_INTELLITRAX = 32;
		public const int MAX_INKS_NORMAL_PERFECTOR_INTELLITRAX = 16;
		public const int MAX_INKS_REVERSE_PERFECTOR_INTELLITRAX = 16;
		public const int MAX_INKS_NON_PERFECTING_INTELLITRAX = 16;
		public const int MAX_INKS_PER_SIDE_INTELLITRAX = 16;

		public const int MAX_INKS_SUPER_PERFECTOR_INTELLITRAX_D = 16;
		public const int MAX_INKS_NORMAL_PERFECTOR_INTELLITRAX_D = 8;
		public const int MAX_INKS_REVERSE_PERFECTOR_INTELLITRAX_D = 8;
		public const int MAX_INKS_NON_PERFECTING_INTELLITRAX_D = 8;
		public const int MAX_INKS_PER_SIDE_INTELLITRAX_D = 8;

		public const int MAX_INKS_SUPER_PERFECTOR_EASYTRAX = 12;
		public const int MAX_INKS_NORMAL_PERFECTOR_EASYTRAX = 6;
		public const int MAX_INKS_REVERSE_PERFECTOR_EASYTRAX = 6;
		public const int MAX_INKS_NON_PERFECTING_EASYTRAX = 6;
		public const int MAX_INKS_PER_SIDE_EASYTRAX = 6;

		public const int MAX_INKS_SUPER_PERFECTOR_EASYTRAX_G7 = 12;
		public const int MAX_INKS_NORMAL_PERFECTOR_EASYTRAX_G7 = 8;
		public const int MAX_INKS_REVERSE_PERFECTOR_EASYTRAX_G7 = 8;
		public const int MAX_INKS_NON_PERFECTING_EASYTRAX_G7 = 8;
		public const int MAX_INKS_PER_SIDE_EASYTRAX_G7 = 6;

		public const double PROFILING_PATCH_WIDTH_SMALL = 3;
		public const double PROFILING_PATCH_HEIGHT_SMALL = 2;

		public const double PROFILING_PATCH_WIDTH_MEDIUM = 3;
		public const double PROFILING_PATCH_HEIGHT_MEDIUM = 3;

		public const double PROFILING_PATCH_WIDTH_DP = 3.53;
		public const double PROFILING_PATCH_HEIGHT_DP = 3.53;

		public const string PROFILE_TARGETS_FOLDER = "ProfileTargets";

		public const double MAX_DB_SIZE = 99999.99;  // Used for Numeric(7,2), Numeric(6,2),or Numeric(5,2) in DB

		public const int MAX_OUTPUT_TARGET_HEIGHT = 36;

		/***********************************************************************************************************
		 * Sets _IsHandheldSpectroEye to be used for the GetDefaultPaperColorData() methods
		 ***********************************************************************************************************/
		public static void SetIsHandheldSpectroEye( bool bIsHandheldSpectroEye )
		{
			// The flag is a single static shared by the whole process, so it affects every later
			// call to the overloads that don't take it explicitly.
			ATSIIConstants.s_bIsHandheldSpectroEye = bIsHandheldSpectroEye;
		}

		/***********************************************************************************************************
		 * Gets the default colordata to show when there is no media
		 ***********************************************************************************************************/
		public static ColorData GetDefaultPaperColorData( AlraLio.ColorEnumerations.EIllumObs illumObs, AlraLio.ColorEnumerations.EDensityStatus densityStatus )
		{
			// Passes the current static flag to the internal overload, so the curve it returns
			// depends on the last SetIsHandheldSpectroEye call.
			return GetDefaultPaperColorData( illumObs, densityStatus, s_bIsHandheldSpectroEye );
		}

		/// <summary>
		/// Ignores the handheld flag and always builds the non-handheld curve. Unlike the internal
		/// overload, it tags the data as ECalSpaceType.Absolute and passes the caller's measurement
		/// condition instead of null.
		/// </summary>
		public static ColorData GetDefaultPaperColorData( AlraLio.ColorEnumerations.EIllumObs illumObs,
			AlraLio.ColorEnumerations.EDensityStatus densityStatus, AlraLio.ColorEnumerations.DeviceMeasurementCondition measCond )
		{
			return new ColorData( new double[] { 82, 77, 75, 76, 75, 74, 73, 74, 73, 73, 72, 70,
				71, 70, 69, 69, 69, 69, 69, 69, 69, 70, 71, 73, 73, 74, 74, 74, 74, 74, 74 }, // REFLECTANCE_DATA
							illumObs, densityStatus, ECalSpaceType.Absolute, measCond );
		}

		public static List<ColorData> GetDefaultPaperColorDataList( AlraLio.ColorEnumerations.EIllumObs illumObs,
			AlraLio.ColorEnumerations.EDensityStatus densityStatus )
		{
			// The list holds exactly one entry, built with the current static handheld flag.
			List<ColorData> cd = new List<ColorData>();
			cd.Add( GetDefaultPaperColorData( illumObs, densityStatus, s_bIsHandheldSpectroEye ) );
			return cd;
		}

		/// <summary>
		/// Returns the default ColorData (based on the bIsHandheldSpectroEye argument.)
		/// </summary>
		internal static ColorData GetDefaultPaperColorData( AlraLio.ColorEnumerations.EIllumObs illumObs,
			AlraLio.ColorEnumerations.EDensityStatus densityStatus, bool bIsHandheldSpectroEye )
		{
			// Both branches use ECalSpaceType.Reflectance and a null measurement condition. Only
			// the 31 reflectance values differ between them.
			if( bIsHandheldSpectroEye )
			{
				return new ColorData( new double[] { 65.21, 78.00, 86.65, 88.85, 89.91, 89.75, 89.64, 89.64, 89.27, 89.14, 88.96, 88.71,
					88.46, 87.92, 87.66, 87.26, 86.50, 86.37, 86.11, 86.28, 86.32, 86.27, 86.32, 86.36, 86.68, 87.03, 87.49,
					87.33, 87.19, 87.01, 87.06 }, // REFLECTANCE_DATA
						illumObs, densityStatus, ECalSpaceType.Reflectance, null );
			}
			else
			{
				return new ColorData( new double[] { 82, 77, 75, 76, 75, 74, 73, 74, 73, 73, 72, 70,
				71, 70, 69, 69, 69, 69, 69, 69, 69, 70, 71, 73, 73, 74, 74, 74, 74, 74, 74 }, // REFLECTANCE_DATA
							illumObs, densityStatus, ECalSpaceType.Reflectance, null );
			}
		}

		/// <summary>
		/// Protected, so the class cannot be created with new from outside, but derived classes can
		/// still construct it. All useful members are static.
		/// </summary>
		protected ATSIIConstants()
		{
		}

		/// <summary>
		/// Sets the default IllumObs for the application.
		/// </summary>
		internal static void SetIllumObs( EIllumObs illumObs )
		{
			m_eIllumObs = illumObs;
		}

		/// <summary>
		/// Used to determine the current Illumination and Observer.
		/// </summary>
		public static EIllumObs ILLUMOBS
		{
			get { return m_eIllumObs; }
		}

		/// <summary>
		/// Sets the Density Status for the application.
		/// </summary>
		internal static void SetDensityStatus( EDensityStatus densityStatus )
		{
			m_eDensityStatus = densityStatus;
		}

		/// <summary>
		/// Used to determine the current default density status.
		/// </summary>
		public static EDensityStatus EDENSITYSTATUS
		{
			get { return m_eDensityStatus; }
		}

		/// <summary>
		/// Builds a name from a prefix ("SP-" when IsCapricorn is true, otherwise "HH-") and the
		/// local time in the general "G" format. The text after the prefix therefore follows the
		/// current culture's date and time pattern.
		/// </summary>
		public static string CreateHandheldName()
		{
			if( ApplicationOptions.IsCapricorn() )
				return "SP-" + DateTime.Now.ToString( "G" );
			return "HH-" + DateTime.Now.ToString( "G" );
		}

		/// <summary>
		/// Returns "Spot Measurement" when IsCapricorn is true, otherwise the private
		/// HANDHELD_LIBRARY_NAME. This matches the SP-/HH- choice in CreateHandheldName.
		/// </summary>
		public static string GetHandheldLibraryName()
		{
			if( ApplicationOptions.IsCapricorn() )
				return "Spot Measurement";
			return HANDHELD_LIBRARY_NAME;
		}

		/// <summary>
		/// CTX, ATSII and ZONE_CONTROL each map to their own instance constant. Any other value
		/// throws a plain Exception whose message includes the application type.
		/// </summary>
		public static string GetDefaultDatabaseServerInstance( EApplicationType applicationType )
		{
			if( applicationType == EApplicationType.CTX )
				return CTX_DATABASE_INSTANCE;
			if( applicationType == EApplicationType.ATSII )
				return ATSII_DATABASE_INSTANCE;
			if( applicationType == EApplicationType.ZONE_CONTROL )
				return ZONECONTROL_DATABASE_INSTANCE;
			throw new Exception( string.Format( "There is no known DatabaseServerInstance for ApplicationType [{0}]", applicationType ) );
		}

		/// <summary>
		/// These per-press limits are writable static fields, not constants, so they can be
		/// reassigned at run time, and readers always see the current values.
		/// </summary>
		public static int MAX_INKS_PER_PRESS_PDC_LITE_STRAIGHT = 6;
		public static int MAX_INKS_PER_PRESS_PDC_LITE_PERFECTING = 8;
		public static int MAX_INKS_PER_PRESS_PDC_LITE_SUPERFECTING = 8;
		public static int MAX_INKS_PER_PRESS_PDC_LITE_NON_PERFECTING = 6;

		public static int MAX_INKS_PER_PRESS_PDC_LE_STRAIGHT = 6;
		public static int MAX_INKS_PER_PRESS_PDC_LE_PERFECTING = 8;
		public static int MAX_INKS_PER_PRESS_PDC_LE_SUPERFECTING = 8;
		public static int MAX_INKS_PER_PRESS_PDC_LE_NON_PERFECTING = 6;

		public static int MAX_INKS_PER_PRESS_PDC_SE_STRAIGHT = 6;
		public static int MAX_INKS_PER_PRESS_PDC_SE_PERFECTING = 8;
		public static int MAX_INKS_PER_PRESS_PDC_SE_SUPERFECTING = 8;
		public static int MAX_INKS_PER_PRESS_PDC_SE_NON_PERFECTING = 6;

		public static int MAX_INKS_PER_PRESS_PDC_SE_G7_STRAIGHT = 8;
		public static int MAX_INKS_PER_PRESS_PDC_SE_G7_PERFECTING = 8;
		public static int MAX_INKS_PER_PRESS_PDC_SE_G7_SUPERFECTING = 12;
		public static int MAX_INKS_PER_PRESS_PDC_SE_G7_NON_PERFECTING = 8;

		public static int MAX_INKS_PER_PRESS_PDC_SII_STRAIGHT = 16;
		public static int MAX_INKS_PER_PRESS_PDC_SII_PERFECTING = 16;
		public static int MAX_INKS_PER_PRESS_PDC_SII_SUPERFECTING = 32;
		public static int MAX_INKS_PER_PRESS_PDC_SII_PERFECTING_PER_SIDE = 16;
		public static int MAX_INKS_PER_PRESS_PDC_SII_NON_PERFECTING = 16;
	}
}
