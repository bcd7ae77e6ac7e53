/*
 * Maps each EAttributeType value to the fixed text used as its XML element name, with one switch
 * that returns a literal per case. The text does not always follow the enum name, and some values
 * share text, so the text alone cannot be mapped back to one value.
 */
using System;

namespace ATSIICore
{
	/// <summary>
	/// Provides text strings for the <see cref="EAttributeType">EAttributeType</see> enum.
	/// </summary>
	public static class AttributeTypeEnglishStrings
	{
		/// <summary>
		/// Returns text strings for the supplied EAttributeType.
		/// </summary>
		/// <param name="attrType">Value of the EAttributeType enum for which the text is to be returned.</param>
		public static string GetAttributeNameForXMLElements(EAttributeType attrType)
		{
			switch (attrType)
			{
				case EAttributeType.ATTRIBUTE_INVALID:
					return "Invalid";
				case EAttributeType.ATTRIBUTE_DENSITY:
					return "Density";
				// Dot gain is written as TVI rather than as a form of its enum name.
				case EAttributeType.ATTRIBUTE_DOT_GAIN:
					return "TVI";
				case EAttributeType.ATTRIBUTE_TRAPPING:
					return "Trapping";
				case EAttributeType.ATTRIBUTE_PRINT_CONTRAST:
					return "PrintContrast";
				case EAttributeType.ATTRIBUTE_HUE_ERROR:
					return "HueError";
				case EAttributeType.ATTRIBUTE_GRAY_BALANCE:
					return "GrayBalance";
				case EAttributeType.ATTRIBUTE_DELTAE_LAB:
					return "DeltaE_Lab";
				case EAttributeType.ATTRIBUTE_DELTAE_CMC:
					return "DeltaE_CMC";
				case EAttributeType.ATTRIBUTE_DELTAE_CIE94:
					return "DeltaE_CIE94";
				case EAttributeType.ATTRIBUTE_DELTAE_CIE2000:
					return "DeltaE_CIE2000";
				case EAttributeType.ATTRIBUTE_GRAYNESS:
					return "Grayness";
				case EAttributeType.ATTRIBUTE_BRIGHTNESS:
					return "Brightness";
				// Color at equivalent density is written as BestMatch.
				case EAttributeType.ATTRIBUTE_COLOR_AT_EQUIVALENT_DENSITY:
					return "BestMatch";
				case EAttributeType.ATTRIBUTE_VERBAL_COLOR:
					return "VerbalColor";
				case EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1:
					return "GrayBalanceDensity1";
				case EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2:
					return "GrayBalanceDensity2";
				case EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3:
					return "GrayBalanceDensity3";
				case EAttributeType.ATTRIBUTE_L:
					return "L";
				case EAttributeType.ATTRIBUTE_A:
					return "a";
				case EAttributeType.ATTRIBUTE_B:
					return "b";
				case EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY:
					return "NeutralDensity";
				case EAttributeType.ATTRIBUTE_G7_DELTAE_AB:
					return "DeltaE_ab";
				// Neutral tint density shares the text NeutralDensity with
				// ATTRIBUTE_G7_NEUTRAL_DENSITY, so both produce elements with the same name.
				case EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY:
					return "NeutralDensity";
				// CTV is written with a leading S, as SCTV.
				case EAttributeType.ATTRIBUTE_CTV:
					return "SCTV";
				case EAttributeType.ATTRIBUTE_WEIGHTED_DELTA_L_AVG:
					return "WeightedDeltaLAvg";
				case EAttributeType.ATTRIBUTE_WEIGHTED_DELTA_L_MAX:
					return "WeightedDeltaLMax";
				case EAttributeType.ATTRIBUTE_WEIGHTED_DELTA_CH_AVG:
					return "WeightedDeltaChAvg";
				case EAttributeType.ATTRIBUTE_WEIGHTED_DELTA_CH_MAX:
					return "WeightedDeltaChMax";
				// ATTRIBUTE_MAX yields the same Invalid text as ATTRIBUTE_INVALID.
				case EAttributeType.ATTRIBUTE_MAX:
					return "Invalid";
				// Any value with no case above, such as an integer cast to EAttributeType, throws
				// ArgumentOutOfRangeException carrying that value.
				default:
					throw new ArgumentOutOfRangeException("attrType", attrType, null);
			}
		}
	}
}
