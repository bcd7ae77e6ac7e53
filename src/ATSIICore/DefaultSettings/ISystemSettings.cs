/*
 * Gets and sets the system-wide illuminant/observer and density status.
 */
using AlraLio.ColorEnumerations;


namespace ATSIICore.DefaultSettings
{
    public interface ISystemSettings
    {
        EIllumObs GetIllumObs();
        void SetIllumObs(EIllumObs eIllumObs);

        EDensityStatus GetDensityStatus();
        void SetDensityStatus(EDensityStatus eDensityStatus);
    }

}
