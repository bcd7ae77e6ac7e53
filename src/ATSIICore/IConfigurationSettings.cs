using AlraLio.Utility.Application;

namespace ATSIICore
{
    /// <summary>
    /// Zone Control 4.8 was merging the ATSII code into ATSIICore.  The application settings classes used in ATSII were not 
    /// available in ATSIICore.   So a new interface, IConfigurationSettings, was added that defines a selection of 
    /// functions in the ApplicationSettings class that would be needed in ATSIICore.  The ApplicationSettings class now 
    /// implements this interface, so calls can be made from ATSIICore to ApplicationSettings, although all that is 
    /// available is the interface.
    /// </summary>
    public interface IConfigurationSettings
    {
        EApplicationMode GetApplicationMode();
        bool IsBelreroApplication();
        bool MeasurementAvailable();
        bool IsMIFEnabled();

        bool IsDensityOnly();
        bool IsG7Enabled();
        bool IsISOEnabled();
        /// <summary>
        /// Unlike GetApplicationMode, this returns EApplicationType from
        /// AlraLio.Utility.Application.
        /// </summary>
        EApplicationType GetApplicationType();
        bool IsBarcodeEnabled();
    }

	/// <summary>
	/// Only SPECTRAL_MODE has an explicit value; DENSITY_MODE is 1 and PROFILE_ICC is 2 by implicit
	/// numbering.
	/// </summary>
	public enum EApplicationMode
	{
		SPECTRAL_MODE = 0,
		DENSITY_MODE
		,PROFILE_ICC
	}
	
}
