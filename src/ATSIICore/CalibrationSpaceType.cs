/*
 * Maps a calibration space type to a localized description read from the ATSIICore resource
 * bundle.
 */
using AlraLio.ColorEnumerations;

namespace ATSIICore
{
    public static class CalibrationSpaceTypeStrings
	{
		public static string GetCalSpaceDescription(ECalSpaceType calSpaceType)
		{
			switch(calSpaceType)
			{
				case ECalSpaceType.CalSpaceType_FormerGTI 	: return ResourceBundleATSIICore.GetResourceBundle().GetString("FormerSyvitor");
				case ECalSpaceType.CalSpaceType_FormerEGT 	: return ResourceBundleATSIICore.GetResourceBundle().GetString("FormerAlraLio");
				case ECalSpaceType.CalSpaceType_XRGA 		: return ResourceBundleATSIICore.GetResourceBundle().GetString("XRGA");
				case ECalSpaceType.CalSpaceType_REFERENCE	: return ResourceBundleATSIICore.GetResourceBundle().GetString("Reference");
				// Any value without its own case gets the "Unknown" resource string rather than
				// throwing.
				default 									: return ResourceBundleATSIICore.GetResourceBundle().GetString("Unknown");
			}
		}
	}
}
