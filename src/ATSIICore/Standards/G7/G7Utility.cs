/*
 * Classifies color patches for G7 by comparing a patch's type and tint percentages with the fixed
 * triples in G7Constants. It then maps each recognized kind (highlight range, highlight contrast,
 * shadow contrast) to a numeric target or a short name. Two families exist side by side:
 * three-color GRAYTINT patches (plus a GRAYSOLID 100/100/100 overprint check), and single-ink TINT
 * patches classified by their first tint percentage alone. Overloads taking a TargetColor or a
 * TPatchSignature all funnel into static helpers that take the raw type and three tints.
 * G7JobDeterminer calls the virtual signature checks and IsDensityOnly through an injected
 * instance.
 */
using System;
using ATSIICore.Inks;
using ATSIICore.Targets;
using ColorBar;
using AlraLio.ColorEnumerations;
using AlraLio.UI;
using AlraLio.Utility.Collections;

namespace ATSIICore.Standards.G7
{
    public class G7Utility
    {
        private const EPatchType REQUIRED_PATCH_TYPE = EPatchType.GRAYTINT;
        private const EPatchType CMY_300_PERCENT_OVERPRINT_PATCH_TYPE = EPatchType.GRAYSOLID;

        private const string HR = "HR";
        private const string HC = "HC";
        private const string SC = "SC";
        private const string CMY = "CMY";
        private const string K = "K";
        private const string G7_GRAPH_NAME_FORMAT = "{0}_{1}";

        /// <summary>
        /// Returns false early for any type other than GRAYTINT. Otherwise it is true only when the
        /// tints are exactly 50, 40 and 40.
        /// </summary>
        public static bool IsGrayBalanceHighlightRange(TargetColor targetColor)
        {
            if (targetColor.ColorType != EPatchType.GRAYTINT) return false;
            return IsGrayBalanceHighlightRange(targetColor.ColorType, targetColor.TintPercent1, targetColor.TintPercent2, targetColor.TintPercent3);
        }

        /// <summary>
        /// Reads ITintPercent1..3 from the signature. There is no early type test here, but the
        /// shared helper still requires GRAYTINT.
        /// </summary>
        public virtual bool IsGrayBalanceHighlightRange(TPatchSignature patchSignature)
        {
            return IsGrayBalanceHighlightRange(patchSignature.PatchType, patchSignature.ITintPercent1, patchSignature.ITintPercent2, patchSignature.ITintPercent3);
        }

        public virtual bool IsGrayBalanceHighlightContrast(TPatchSignature patchSignature)
        {
            return IsGrayBalanceHighlightContrast(patchSignature.PatchType, patchSignature.ITintPercent1, patchSignature.ITintPercent2, patchSignature.ITintPercent3);
        }

        public virtual bool IsGrayBalanceShadowContrast(TPatchSignature patchSignature)
        {
            return IsGrayBalanceShadowContrast(patchSignature.PatchType, patchSignature.ITintPercent1, patchSignature.ITintPercent2, patchSignature.ITintPercent3);
        }


        private static bool IsGrayBalanceHighlightRange(EPatchType patchType, int tintPercent1, int tintPercent2, int tintPercent3)
        {
            return patchType == EPatchType.GRAYTINT &&
                   tintPercent1 == G7Constants.REQUIRED_HIGHLIGHT_RANGE_PERCENTAGES[0] &&
                   tintPercent2 == G7Constants.REQUIRED_HIGHLIGHT_RANGE_PERCENTAGES[1] &&
                   tintPercent3 == G7Constants.REQUIRED_HIGHLIGHT_RANGE_PERCENTAGES[2];
        }

        public static bool IsGrayBalanceShadowContrast(TargetColor targetColor)
        {
           return (targetColor.ColorType == EPatchType.GRAYTINT &&
                    IsGrayBalanceShadowContrast(targetColor.ColorType, targetColor.TintPercent1, targetColor.TintPercent2, targetColor.TintPercent3)
                  );
        }

        private static bool IsGrayBalanceShadowContrast(EPatchType patchType, int tintPercent1, int tintPercent2, int tintPercent3)
        {
            return patchType == EPatchType.GRAYTINT &&
                   tintPercent1 == G7Constants.REQUIRED_SHADOW_CONTRAST_PERCENTAGES[0] &&
                   tintPercent2 == G7Constants.REQUIRED_SHADOW_CONTRAST_PERCENTAGES[1] &&
                   tintPercent3 == G7Constants.REQUIRED_SHADOW_CONTRAST_PERCENTAGES[2];
        }

        /// <summary>
        /// Matches only a GRAYSOLID patch whose three tints are all 100. It is reached through the
        /// public IsGrayBalanceCMY300(TPatchSignature) overload.
        /// </summary>
        private static bool IsGrayBalanceCMY300(EPatchType patchType, int tintPercent1, int tintPercent2, int tintPercent3)
        {
            return patchType == EPatchType.GRAYSOLID &&
                   tintPercent1 == G7Constants.REQUIRED_CMY_300_OVERPRINT_PERCENTAGES[0] &&
                   tintPercent2 == G7Constants.REQUIRED_CMY_300_OVERPRINT_PERCENTAGES[1] &&
                   tintPercent3 == G7Constants.REQUIRED_CMY_300_OVERPRINT_PERCENTAGES[2];
        }


        /// <summary>
        /// Public, unlike the range and shadow helpers. It is true only for GRAYTINT with tints 25,
        /// 19 and 19.
        /// </summary>
        public static bool IsGrayBalanceHighlightContrast(EPatchType patchType, int tintPercent1, int tintPercent2, int tintPercent3)
        {
            return patchType == EPatchType.GRAYTINT &&
                   tintPercent1 == G7Constants.REQUIRED_HIGHLIGHT_CONTRAST_PERCENTAGES[0] &&
                   tintPercent2 == G7Constants.REQUIRED_HIGHLIGHT_CONTRAST_PERCENTAGES[1] &&
                   tintPercent3 == G7Constants.REQUIRED_HIGHLIGHT_CONTRAST_PERCENTAGES[2];
        }

        public static bool IsGrayBalanceHighlightContrast(TargetColor targetColor)
        {
             return (targetColor.ColorType == EPatchType.GRAYTINT &&
                    IsGrayBalanceHighlightContrast(targetColor.ColorType, targetColor.TintPercent1, targetColor.TintPercent2, targetColor.TintPercent3)
                   );
        }

        /// <summary>
        /// True only when the patch matches one of the three gray-balance tint triples and each of
        /// its three colors reports EStandardType.G7. A GRAYSOLID patch never qualifies.
        /// </summary>
        public static bool IsG7GrayBalance(TargetColor tc)
        {
            return IsValidGrayBalancePatchType(tc) && IsAllTargetColorInksG7StandardType(tc);
        }

        /// <summary>
        /// Delegates to GetGrayTintPatchType, so it throws rather than returning INVALID when the
        /// signature is not one of the three gray triples.
        /// </summary>
        public virtual EG7GrayBalancePatch GetG7PatchType(TPatchSignature tps)
        {
            return GetGrayTintPatchType(tps.PatchType, tps.ITintPercent1, tps.ITintPercent2, tps.ITintPercent3);
        }

        public virtual EG7GrayBalancePatch GetG7PatchType(TargetColor tc)
        {
            return GetGrayTintPatchType(tc.ColorType, tc.TintPercent1, tc.TintPercent2, tc.TintPercent3);
        }

        /// <summary>
        /// Non-G7 or non-gray patches yield 0.0 instead of throwing. Once IsG7GrayBalance passes,
        /// the triple matches one of the three kinds, so the base GetG7PatchType returns a case
        /// handled here; the default branch fires only if an override returns something else.
        /// Example: a GRAYTINT 75/66/66 patch with all-G7 colors gives 0.90.
        /// </summary>
        public virtual double GetNeutralDensityCMYTarget(TargetColor tc)
        {
            if (IsG7GrayBalance(tc))
            {
                switch (GetG7PatchType(tc))
                {
                    case EG7GrayBalancePatch.HIGHLIGHT_RANGE:
                        return G7Constants.G7_HIGHLIGHT_RANGE_CMY_TARGET;
                    case EG7GrayBalancePatch.SHADOW_CONTRAST:
                        return G7Constants.G7_SHADOW_CONTRAST_CMY_TARGET;
                    case EG7GrayBalancePatch.HIGHLIGHT_CONTRAST:
                        return G7Constants.G7_HIGHLIGHT_CONTRAST_CMY_TARGET;
                    default:
                        throw new ApplicationException("Unsupported gray balance patch type.");
                }
            }
            return 0.0;
        }

        // Return True if all acceptable inks are G7
        private static bool IsAllTargetColorInksG7StandardType(TargetColor tc)
        {
            return tc.Color1.StandardType == Targets.EStandardType.G7 &&
                    tc.Color2.StandardType == Targets.EStandardType.G7 &&
                    tc.Color3.StandardType == Targets.EStandardType.G7;
        }

        // Return true if the target color is a valid gray balance patch type
        private static bool IsValidGrayBalancePatchType(TargetColor tc)
        {
            return (IsGrayBalanceHighlightRange(tc) ||
                    IsGrayBalanceShadowContrast(tc) ||
                    IsGrayBalanceHighlightContrast(tc)
                   );
        }
        /// <summary>
        /// Tests the triples in the order range, shadow contrast, highlight contrast; because the
        /// triples differ, at most one can match. Anything else, including any type other than
        /// GRAYTINT, throws ApplicationException instead of returning INVALID. Example: GRAYTINT
        /// 25/19/19 gives HIGHLIGHT_CONTRAST, while GRAYTINT 25/19/20 throws.
        /// </summary>
        public static EG7GrayBalancePatch GetGrayTintPatchType(EPatchType patchType, int tintPercent1, int tintPercent2, int tintPercent3)
        {
            if (patchType == EPatchType.GRAYTINT)
            {
                if (tintPercent1 == G7Constants.REQUIRED_HIGHLIGHT_RANGE_PERCENTAGES[0] &&
                    tintPercent2 == G7Constants.REQUIRED_HIGHLIGHT_RANGE_PERCENTAGES[1] &&
                    tintPercent3 == G7Constants.REQUIRED_HIGHLIGHT_RANGE_PERCENTAGES[2])
                    return EG7GrayBalancePatch.HIGHLIGHT_RANGE;

                if (tintPercent1 == G7Constants.REQUIRED_SHADOW_CONTRAST_PERCENTAGES[0] &&
                    tintPercent2 == G7Constants.REQUIRED_SHADOW_CONTRAST_PERCENTAGES[1] &&
                    tintPercent3 == G7Constants.REQUIRED_SHADOW_CONTRAST_PERCENTAGES[2])
                    return EG7GrayBalancePatch.SHADOW_CONTRAST;

                if (tintPercent1 == G7Constants.REQUIRED_HIGHLIGHT_CONTRAST_PERCENTAGES[0] &&
                    tintPercent2 == G7Constants.REQUIRED_HIGHLIGHT_CONTRAST_PERCENTAGES[1] &&
                    tintPercent3 == G7Constants.REQUIRED_HIGHLIGHT_CONTRAST_PERCENTAGES[2])
                    return EG7GrayBalancePatch.HIGHLIGHT_CONTRAST;
            }
            throw new ApplicationException("TargetColor is not a G7 Patch Type");
        }

        public bool IsGrayBalanceCMY300(TPatchSignature patchSignature)
        {
            return IsGrayBalanceCMY300(patchSignature.PatchType, patchSignature.ITintPercent1, patchSignature.ITintPercent2, patchSignature.ITintPercent3);
        }

        /// <summary>
        /// Instance wrapper over the static GetGrayTintPatchType, so it throws in the same cases.
        /// </summary>
        public virtual EG7GrayBalancePatch GrayTintPatchType(EPatchType patchType, int tintPct1, int tintPct2, int tintPct3)
        {
            return GetGrayTintPatchType(patchType, tintPct1, tintPct2, tintPct3);
        }

        /// <summary>
        /// Wraps the static ApplicationOptions call in an overridable method.
        /// </summary>
        public virtual bool IsDensityOnly()
        {
            return ApplicationOptions.IsDensityOnly();
        }

        /// <summary>
        /// Accepts only a TINT patch marked G7 whose first color has the default density response;
        /// failing any of these gives INVALID. After that, the kind depends on TintPercent1 alone.
        /// </summary>
        public static EG7GrayBalancePatch GetNeutralTintPatchType(TargetColor targetColor)
        {
            if (targetColor.ColorType != EPatchType.TINT) return EG7GrayBalancePatch.INVALID;
            if (targetColor.StandardType != Targets.EStandardType.G7) return EG7GrayBalancePatch.INVALID;
            
            if (targetColor.Color1.DensityResponse != default(EDensityResponse)) return EG7GrayBalancePatch.INVALID;
            return GetNeutralTintPatchType(targetColor.TintPercent1);
        }

        /// <summary>
        /// Compares only the first percentage: 25 gives HIGHLIGHT_CONTRAST, 50 gives
        /// HIGHLIGHT_RANGE, 75 gives SHADOW_CONTRAST, and anything else gives INVALID. The three
        /// values differ, so the order of the tests does not change the result.
        /// </summary>
        public static EG7GrayBalancePatch GetNeutralTintPatchType(int tintPercentage1)
        {      
            if (tintPercentage1 == G7Constants.REQUIRED_HIGHLIGHT_CONTRAST_PERCENTAGES[0])
                return EG7GrayBalancePatch.HIGHLIGHT_CONTRAST;

            if (tintPercentage1 == G7Constants.REQUIRED_HIGHLIGHT_RANGE_PERCENTAGES[0])
                return EG7GrayBalancePatch.HIGHLIGHT_RANGE;

            if (tintPercentage1 == G7Constants.REQUIRED_SHADOW_CONTRAST_PERCENTAGES[0])
                return EG7GrayBalancePatch.SHADOW_CONTRAST;

            return EG7GrayBalancePatch.INVALID;
        }

        public static bool IsValidNeutralTintPatch(TargetColor targetColor)
        {
            return GetNeutralTintPatchType(targetColor) != EG7GrayBalancePatch.INVALID;
        }

        /// <summary>
        /// INVALID, or any kind not listed, falls out of the switch to 0.0, so unlike the CMY
        /// target this never throws. Example: a qualifying tint at 50 percent returns 0.50.
        /// </summary>
        public virtual double GetNeutralTintDensityTarget(TargetColor targetColor)
        {
            switch (GetNeutralTintPatchType(targetColor))
            {
                case EG7GrayBalancePatch.HIGHLIGHT_CONTRAST:
                    return G7Constants.G7_HIGHLIGHT_CONTRAST_NPD_K_TARGET;
                case EG7GrayBalancePatch.HIGHLIGHT_RANGE:
                    return G7Constants.G7_HIGHLIGHT_RANGE_NPD_K_TARGET;
                case EG7GrayBalancePatch.SHADOW_CONTRAST:
                    return G7Constants.G7_SHADOW_CONTRAST_NPD_K_TARGET;
            }
            return 0.0;
        }

        /// <summary>
        /// Joins prefix and suffix with an underscore, so HR and CMY become HR_CMY.
        /// </summary>
        private static string GetFormattedName(string prefix, string suffix)
        {
            return string.Format(G7_GRAPH_NAME_FORMAT, prefix, suffix);
        }

        /// <summary>
        /// Names three-color gray patches with the CMY suffix. INVALID or any other value throws.
        /// </summary>
        public virtual string GetGrayTintPatchName(EG7GrayBalancePatch g7PatchType)
        {
            switch (g7PatchType)
            {
                case EG7GrayBalancePatch.HIGHLIGHT_RANGE:
                    return GetFormattedName(HR, CMY);
                case EG7GrayBalancePatch.SHADOW_CONTRAST:
                    return GetFormattedName(SC, CMY);
                case EG7GrayBalancePatch.HIGHLIGHT_CONTRAST:
                    return GetFormattedName(HC, CMY);
                default:
                    throw new ApplicationException("Unsupported G7 patch type.");
            }
        }

        /// <summary>
        /// Reads only ITintPercent1 and does not check the patch type, so any signature whose first
        /// tint is 25, 50 or 75 gets a K name (25 gives HC_K). Other values throw.
        /// </summary>
        public virtual string GetNeutralTintPatchName(TPatchSignature patchSignature)
        {
            switch (GetNeutralTintPatchType(patchSignature.ITintPercent1))
            {
                case EG7GrayBalancePatch.HIGHLIGHT_RANGE:
                    return GetFormattedName(HR, K);
                case EG7GrayBalancePatch.SHADOW_CONTRAST:
                    return GetFormattedName(SC, K);
                case EG7GrayBalancePatch.HIGHLIGHT_CONTRAST:
                    return GetFormattedName(HC, K);
                default:
                    throw new ApplicationException("Unsupported G7 patch type.");
            }
        }
    }
}
