namespace ATSIICore.LegacyImport
{
    /// <summary>
    /// attribute type used in legacy import
	//	If this enum is changed, the enum within ColorCalculator.cs also needs
	//	to be changed and a corresponding change needs to be made to utf_naming.cs in ic3_color
    /// </summary>
    public enum EAttributeType
    {
        /// <summary>
        /// Explicit values must stay in step with the enums named in the summary above. Add new
        /// attributes just before ATTRIBUTE_MAX with the next number.
        /// </summary>
        ATTRIBUTE_INVALID           = -1,
        ATTRIBUTE_DENSITY           = 0,
        ATTRIBUTE_DOT_GAIN          = 1,
        ATTRIBUTE_TRAPPING          = 2,
        ATTRIBUTE_PRINT_CONTRAST    = 3,
        ATTRIBUTE_HUE_ERROR         = 4,
        ATTRIBUTE_GRAY_BALANCE      = 5,
        ATTRIBUTE_DELTAE_LAB        = 6,
        ATTRIBUTE_DELTAE_CMC        = 7,
        ATTRIBUTE_DELTAE_CIE94      = 8,
        ATTRIBUTE_DELTAE_CIE2000    = 9,
        ATTRIBUTE_GRAYNESS          = 10,
        ATTRIBUTE_BRIGHTNESS        = 11,
        ATTRIBUTE_COLOR_AT_EQUIVALENT_DENSITY = 12,
        ATTRIBUTE_VERBAL_COLOR = 13,
        ATTRIBUTE_GRAY_BALANCE_DENSITY_1 = 14,
        ATTRIBUTE_GRAY_BALANCE_DENSITY_2 = 15,
        ATTRIBUTE_GRAY_BALANCE_DENSITY_3 = 16,
        ATTRIBUTE_L = 17,
        ATTRIBUTE_A = 18,
        ATTRIBUTE_B = 19,
        ATTRIBUTE_G7_NEUTRAL_DENSITY = 20,
        ATTRIBUTE_G7_DELTAE_AB = 21,
        ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY = 22,

        /// <summary>
        /// Implicitly 23, one past ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY. It works as a count or bound,
        /// not as an attribute.
        /// </summary>
        ATTRIBUTE_MAX
    }
}
