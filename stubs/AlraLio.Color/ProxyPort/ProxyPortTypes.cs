// Stand-in for the vendor colour engine ProxyPort: its enumerations and value structs (colour spaces,
// rendering intents, black generation, illuminants/observers, colours and measured patches).
// Numeric values the application stores (black generation, rendering intent as sbyte in project files) follow
// the values the callers document: MAX = 1, MED = 3, START = 4, MIN = 5, NONE = 7; ABSOLUTE = 0,
// SATURATION = 1, PERCEPTUAL = 2, RELATIVE = 3.

namespace ProxyPort
{
    public enum mgColorSpace
    {
        mg_CS_RGB = 1,
        mg_CS_CMYK = 2,
        mg_CS_LabV2 = 3,
        mg_CS_5color = 5,
        mg_CS_6color = 6,
        mg_CS_7color = 7,
        mg_CS_8color = 8,
    }

    // Output target (profiling chart) type and subtype; the application stores and casts the raw values
    // (types 2..5, subtypes 1..3).
    public enum mgOutputTargetType
    {
    }

    public enum mgOutputTargetSubtype
    {
    }

    public enum mgBlackGeneration
    {
        mgBLACK_GENERATION_MAX = 1,
        mgBLACK_GENERATION_MED = 3,
        mgBLACK_GENERATION_MEDIUM = 3,
        mgBLACK_GENERATION_START = 4,
        mgBLACK_GENERATION_MIN = 5,
        mgBLACK_GENERATION_NONE = 7,
    }

    public enum mgRenderingIntent
    {
        mgRI_ABSOLUTE_COLORIMETRIC = 0,
        mgRI_SATURATION = 1,
        mgRI_PERCEPTUAL = 2,
        mgRI_RELATIVE_COLORIMETRIC = 3,
        // relative colorimetric with respect to the media white
        mg_mediaRelColorimetric = 3,
    }

    public enum mgIlluminantType
    {
        mg_illum_A = 0,
        mg_illum_C = 1,
        mg_illum_D50 = 2,
        mg_illum_D65 = 3,
        mg_illum_D75 = 4,
        mg_illum_F2 = 5,
        mg_illum_F7 = 6,
        mg_illum_F11 = 7,
        mg_illum_F12 = 8,
    }

    public enum mgObserver
    {
        mg_deg2 = 0,
        mg_deg10 = 1,
    }

    public enum mgColorType
    {
        mg_clr_Lab = 0,
        mg_clr_RGB = 1,
    }

    public enum mgPatchType
    {
        mg_PT_Lab = 0,
        eMgPthLab = 0,
        mg_PT_spectral = 1,
    }

    public enum mgFileAccess
    {
        mg_access_Read = 1,
    }

    public enum mgFileShare
    {
        mg_share_Read = 1,
    }

    public struct mgClrLab
    {
        public double L;
        public double a;
        public double b;
    }

    // 0..255 per channel.
    public struct mgClrRGB
    {
        public double R;
        public double G;
        public double B;
    }

    public struct mgColorValues
    {
        public mgClrLab Lab;
        public mgClrRGB RGB;
    }

    public struct mgColor
    {
        public mgColorType type;
        public mgColorValues vals;
    }

    public struct mgPthLab
    {
        public double L;
        public double a;
        public double b;
    }

    // Spectral patches hold their wavelengths (nm) and reflectance factors (0..1).
    public struct mgPatchValues
    {
        public mgPthLab Lab;
        public double[] Wavelengths;
        public double[] Reflectances;
    }

    public struct mgPatchData
    {
        public mgPatchType type;
        public mgPatchValues vals;
    }

    // A standard illuminant as used for spectral to colorimetric conversion.
    public struct mgIlluminant
    {
        internal mgIlluminantType Type;
        internal mgObserver Observer;
    }
}
