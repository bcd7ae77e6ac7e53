// Stand-in for the vendor library AlraLio.ColorEnumerations: the colour enumerations (illuminant/observer,
// density status and response, calibration space, measurement condition, delta E type) and the cal-space helpers.
// Every spelling the callers use is a member; aliases share one value. Values are stored in the DB (as bytes/ints)
// and INI files, so they are kept stable and small.
using System;

namespace AlraLio.ColorEnumerations
{
    // Illuminant / observer pairs, in the order A, C, D50, D65, F2, F7, F11, F12, D75 (2 then 10 degrees).
    // (EIllumObs)4 is used by callers as the D50/2 default.
    public enum EIllumObs
    {
        EIllum_Invalid = -1,

        A_2Degree = 0, eA_TwoDegrees = 0, illumObsA2Deg = 0, IllumA2 = 0,
        A_10Degree = 1, eA_TenDegrees = 1, illumObsA10Deg = 1, IllumA10 = 1,
        C_2Degree = 2, eC_TwoDegrees = 2, illumObsC2Deg = 2, IllumC2 = 2,
        C_10Degree = 3, eC_TenDegrees = 3, illumObsC10Deg = 3, IllumC10 = 3,

        D50_2 = 4, eD50_2DEG = 4, D50_2DEG = 4, eD50_TwoDegrees = 4, ED50_2 = 4, D50_2Degree = 4, illumObsD50_2Deg = 4,
        IllumD502 = 4, ILLUMINANT_D50_OBSERVER_2 = 4, IBMDefault = 4, ILLUMA_OBSTWO = 4, Status_A_D50 = 4,
        Density50orT = 4, P0_2degree = 4,

        D50_10Degree = 5, D50_10Deg = 5, ED50_10 = 5, eD50_TenDegrees = 5, illumObsD50_10Deg = 5, IllumD5010 = 5,
        D65_2Degree = 6, eD65_TwoDegrees = 6, illumObsD65_2Deg = 6, IllumD652 = 6,
        D65_10Degree = 7, eD65_TenDegrees = 7, illumObsD65_10Deg = 7, IllumD6510 = 7,
        F2_2Degree = 8, eF2_TwoDegrees = 8, illumObsF2_2Deg = 8, IllumF22 = 8,
        F2_10Degree = 9, eF2_TenDegrees = 9, illumObsF2_10Deg = 9, IllumF210 = 9,
        F7_2Degree = 10, eF7_TwoDegrees = 10, illumObsF7_2Deg = 10, IllumF72 = 10,
        F7_10Degree = 11, eF7_TenDegrees = 11, illumObsF7_10Deg = 11, IllumF710 = 11,
        F11_2Degree = 12, eF11_TwoDegrees = 12, illumObsF11_2Deg = 12, IllumF112 = 12,
        F11_10Degree = 13, eF11_TenDegrees = 13, illumObsF11_10Deg = 13, IllumF1110 = 13,
        F12_2Degree = 14, eF12_TwoDegrees = 14, illumObsF12_2Deg = 14, IllumF122 = 14,
        F12_10Degree = 15, eF12_TenDegrees = 15, illumObsF12_10Deg = 15, IllumF1210 = 15,
        D75_2Degree = 16, eD75_TwoDegrees = 16, illumObsD75_2Deg = 16, IllumD752 = 16,
        D75_10Degree = 17, eD75_TenDegrees = 17, illumObsD75_10Deg = 17, IllumD7510 = 17,
    }

    // Density status (ISO 5-3 order A, M, T, E, I, then extended ones). (EDensityStatus)3 is the Status T default.
    public enum EDensityStatus
    {
        eUnknown = 0, EDENSITY_NONE = 0,
        eds_Status_A = 1,
        eStatusM = 2,
        StatusT = 3, ET2_Status_T = 3, eds_Status_T = 3, STATUS_T = 3, Status_T = 3, EDENSITY_STATUS_T = 3, eStatusT = 3,
        T = 3, EDS_ANSIStatusT = 3,
        DIN_16536_STATUS_E = 4, ET2_Status_E = 4, eds_Status_E = 4, STATUS_E_DENSITY = 4,
        eds_Status_I = 5,
        eds_Status_Ex = 6,
        eds_Status_Tx = 7,
        eds_Status_HiFi = 8,
        eds_Status_Hexadecachrome = 9,
        eds_Spectral = 10,
        eds_Spectral_X = 11,
    }

    // Density response (filter). Visual is the default (0); 0..8 are the eDR_ channels, 9 is the spot/max density
    // (callers test "max density inks" with Density_Response_9).
    public enum EDensityResponse
    {
        None = -1, DENSITY_RESPONSE_NOT_DETERMINED = -1,

        Visual = 0, VISUAL = 0, eVisual = 0, eDR_Visual = 0, EVisualResponse = 0, EDensityVisual = 0, Red = 0,
        PREVIEW = 0, eResponseStatusE = 0, DIN = 0, UVCut = 0,
        Cyan = 1, CYAN = 1, eCyan = 1, eDR_Cyan = 1, ECyanDensityResponse = 1, EDensityCyan = 1, CRed = 1,
        IM = 1, eResponseSquareBrackets = 1, STATUS_E = 1,
        Magenta = 2, MAGENTA = 2, eMagenta = 2, eDR_Magenta = 2, EMagentaDensityResponse = 2, EDensityMagenta = 2,
        CGreen = 2, DUTCH = 2, eResponseM = 2, STATUS_T = 2,
        Yellow = 3, YELLOW = 3, eYellow = 3, eDR_Yellow = 3, EYellowDensityResponse = 3, EDensityYellow = 3,
        CBlue = 3, DUTCH_VIS = 3, eResponseA = 3, STATUS_A = 3, eStatusA = 3,
        eDR_HiFiBlue = 4,
        eDR_HiFiRed = 5,
        eDR_HiFiGreen = 6,
        eDR_HexForange = 7,
        eDR_HexFgreen = 8,
        DMax = 9, EDMax = 9, MAX = 9, Density_Response_9 = 9, Spot = 9, SPOT = 9, EDensitySpot = 9,
        eFromReflectances = 9,
        StatusT_Red = 11,
        StatusT_Green = 12,
        StatusT_Blue = 13,
        StatusE_OrangePeak = 14,
        StatusE_VioletPeak = 15,
    }

    // Calibration space (instrument calibration standard) of colour data.
    public enum ECalSpaceType
    {
        UNKNOWN = 0, Unknown = 0, NONE = 0, NoneSpecified = 0, ECST_UNKNOWN = 0, ECalSpaceType_None = 0,
        ALRALIO_UNKNOWN = 0, EDefault = 0,

        // former GretagMacbeth (GTI) standard: SpectroEye legacy data
        FormerGT = 1, CalSpaceType_FormerGTI = 1, GMDI = 1, TypeB1 = 1, ECalSpaceTypeSpectrophotometer = 1,

        // former AlraLio (EGT) standard: legacy data of the other instruments
        FormerXR = 2, CalSpaceType_FormerEGT = 2, XRDI = 2, OldSP62 = 2, ECalSpaceComposite = 2, ECalSpaceTypeCxF = 2,

        XRGA = 3, ALRALIO_XRGA = 3, _CALSPACETYPE_XRGA = 3, CalSpaceType_XRGA = 3, ECalSpaceXRGA = 3,
        ECalSpaceTypeStandard = 3, GLOBAL = 3, Cxf3Data = 3, CalSpace_ICC = 3, NewSP62 = 3, Scan = 3,
        OpticalBrightenerCut_ISO_5_4 = 3, CAL_SPACE_SPECTRAL = 3, CIELab = 3, CALSPACE_INTENSITYRELATIVE = 3,
        CAL_REFL_LAB = 3, ECALSPACE_RELATIVE_COLORIMETRIC = 3, Reflectance = 3, Absolute = 3, L_A_B_ = 3,
        NeutralCapONLY = 3, eOpticalDensity = 3,

        Reference = 4, REFERENCE = 4, reference = 4, CalSpaceType_REFERENCE = 4, eCalibrationSpaceMixedUpColors = 4,
    }

    // Measurement condition (ISO 13655 M0..M3 and the device specific modes). Stored as a byte in the DB;
    // a NULL condition is read as 0 (M0), which is also the "not specified" default of a new value.
    // The M1 "parts" condition of a colour is Unspecified or one of the two partial M1 conditions.
    public enum DeviceMeasurementCondition
    {
        M0 = 0, MCOND_BAB_M0 = 0, MeasurementConditionM0 = 0, ColorimetricM0 = 0, DMS_NONE = 0, NoFilterFixedPlate = 0,
        Unfiltered = 0, MeasurementConditionA = 0, Handheld0DIFF = 0, Unspecified = 0, ColorimetricUseDefault_NotSet = 0,

        M1 = 1, MCOND_BAB_M1 = 1, MeasurementConditionM1 = 1, ColorimetricM1 = 1, DMS_M1 = 1, D50_2 = 1,
        NotPolarized = 1,

        M2 = 2, MCOND_BAB_M2 = 2, MeasurementConditionM2 = 2,

        M3 = 3, DMS_M3 = 3, ColorimetricM3 = 3, POLARIZED = 3, Polarized = 3, PolarizedFilterFixedPlate = 3,
        PolarizedStatusT = 3, NarCom_D50_Pol = 3, PolarizedUV = 3, DensFromM2 = 3, P0 = 3,

        D65Normal = 4, DMS_D65 = 4,
        DMS_VTD2014 = 5,
        MeasurementConditionM0or2 = 6,
        M0PartsUnpolarized = 7,
        M1PartsUnpolarized = 8,
        M1PartsUnpolarizedFree = 9, M1Partial = 9,
        M1PartsUnpolarizedTrapped = 10, M2Partial = 10,
        Ansi_A = 11,
        Ansi_T = 12,
        Multiple = 13,
        Default = 14,
        ISBLEGACY = 15,
        Status_M0_M1 = 16,

        None = 255, UNDEFINED = 255, Nondefined = 255, Unknown = 255, Undefined = 255, CURRENT_CONDITON = 255,
    }


    // Delta E formula.
    public enum EDEType
    {
        CIE76 = 0,
        CIE94 = 1, E94 = 1,
        CMC = 2,
        CIE2000 = 3, DE2000 = 3,
    }

    // Calibration space reported by a Capricorn measurement.
    public enum TMeasuredCalSpaceType
    {
        Unknown = 0,
        FormerXR = 1,
        XRGA = 2,
    }

    // Maps the calibration space reported by a measurement onto ECalSpaceType.
    public static class MeasuredCalSpaceTypeUtility
    {
        public static ECalSpaceType GetCalSpaceType(TMeasuredCalSpaceType measuredCalSpaceType)
        {
            switch (measuredCalSpaceType)
            {
                case TMeasuredCalSpaceType.XRGA:
                    return ECalSpaceType.XRGA;
                case TMeasuredCalSpaceType.FormerXR:
                    return ECalSpaceType.FormerXR;
                default:
                    return ECalSpaceType.Unknown;
            }
        }
    }

    // Decides the calibration space of legacy data (stored before calibration spaces were recorded) from the
    // kind of system: Capricorn/ZoneControl systems measure XRGA, SpectroEye systems the former GretagMacbeth
    // standard, all others the former AlraLio standard.
    public static class CalSpaceTypeUtility
    {
        private static bool _bIsCapricornOrZoneControl;
        private static bool _bSpectroEyeEnabled;

        public static void SetIsCapricornOrZoneControl(bool bIsCapricornOrZoneControl)
        {
            _bIsCapricornOrZoneControl = bIsCapricornOrZoneControl;
        }

        public static void SetSpectroEyeEnabled(bool bSpectroEyeEnabled)
        {
            _bSpectroEyeEnabled = bSpectroEyeEnabled;
        }

        public static ECalSpaceType GetLegacyCalSpace()
        {
            return GetLegacyCalSpace(_bIsCapricornOrZoneControl);
        }

        public static ECalSpaceType GetLegacyCalSpace(bool bIsCapricorn)
        {
            if (bIsCapricorn)
            {
                return ECalSpaceType.XRGA;
            }
            if (_bSpectroEyeEnabled)
            {
                return ECalSpaceType.FormerGT;
            }
            return ECalSpaceType.FormerXR;
        }

        public static bool IsCalSpaceSpecified(ECalSpaceType calSpaceType)
        {
            return calSpaceType != ECalSpaceType.Unknown;
        }
    }
}
