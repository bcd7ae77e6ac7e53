/*
 * Decides whether a press job qualifies as G7 by checking, in order, that G7 is enabled in
 * configuration, that the application is not in density-only mode, that enough inks pass the
 * shared minimum-ink check, and that the color bar carries all three gray-balance tint patches
 * recognized by G7Utility. G7Constants supplies the tint triples and target values that G7Utility
 * also reads.
 */
using ATSIICore.Inks;
using ATSIICore.Targets;
using ColorBar;
using AlraLio.Utility.Collections;
using AlraLio.UI;

namespace ATSIICore.Standards.G7
{
    /// <summary>
    /// Each int array holds the three tint percentages a gray patch must match exactly, compared
    /// index by index against TintPercent1..3. Index 0 alone also classifies single-ink tint
    /// patches in G7Utility.GetNeutralTintPatchType, which works because 25, 50 and 75 differ.
    /// </summary>
    internal class G7Constants
    {
        /// <summary>
        /// G7Utility.GetNeutralDensityCMYTarget returns the CMY targets and
        /// GetNeutralTintDensityTarget returns the NPD_K targets, each keyed by patch kind.
        /// </summary>
        public const double G7_HIGHLIGHT_RANGE_CMY_TARGET = 0.54;
        public const double G7_SHADOW_CONTRAST_CMY_TARGET = 0.90;
        public const double G7_HIGHLIGHT_CONTRAST_CMY_TARGET = 0.25;
        public const double G7_HIGHLIGHT_RANGE_NPD_K_TARGET = 0.50;
        public const double G7_SHADOW_CONTRAST_NPD_K_TARGET = 0.90;
        public const double G7_HIGHLIGHT_CONTRAST_NPD_K_TARGET = 0.22;
        public static readonly int MINIMUM_NUMBER_SOLID_G7_TARGETS = 4;
        public static readonly int[] REQUIRED_HIGHLIGHT_RANGE_PERCENTAGES = { 50, 40, 40 };
        public static readonly int[] REQUIRED_SHADOW_CONTRAST_PERCENTAGES = { 75, 66, 66 };
        public static readonly int[] REQUIRED_HIGHLIGHT_CONTRAST_PERCENTAGES = { 25, 19, 19 };
        public static readonly int[] REQUIRED_CMY_300_OVERPRINT_PERCENTAGES = { 100, 100, 100 };
    }

    public class G7JobDeterminer : IJobStandardDeterminer
    {
        private readonly G7Utility _g7Utility;
        private readonly IConfigurationSettings _configurationSettings;

        public G7JobDeterminer(G7Utility g7Utility, IConfigurationSettings configurationSettings)
        {
            _g7Utility = g7Utility;
            _configurationSettings = configurationSettings;
        }

        public bool IsStandard(InkWellsInterface inkWells, ColorBarDefinition colorBar, TargetColor paper)
        {
            if (!_configurationSettings.IsG7Enabled())
            {
                return false;
            }
            if (_g7Utility.IsDensityOnly())
            {
                return false;
            }
            // The minimum of four is passed in here; the counting rule itself belongs to
            // JobStandardDeterminerUtility.
            if (!JobStandardDeterminerUtility.CheckMinimumNumberOfInks(inkWells, StandardType, G7Constants.MINIMUM_NUMBER_SOLID_G7_TARGETS))
            {
                return false;
            }

            Set patchSignatures = colorBar.GetTPatchSignaturesSet();
            bool appropriateGrayHighlightRange = false;
            bool appropriateGrayHighlightContrast = false;
            bool appropriateGrayShadowContrast = false;
            // Each signature sets at most one flag, because the checks form an else-if chain and
            // the three tint triples are disjoint. The loop returns true as soon as all three
            // flags are set. An empty set, or a bar missing any one kind, falls through to false.
            foreach (TPatchSignature item in patchSignatures)
            {
                if (_g7Utility.IsGrayBalanceHighlightRange(item))
                {
                    appropriateGrayHighlightRange = true;
                }
                else if (_g7Utility.IsGrayBalanceHighlightContrast(item))
                {
                    appropriateGrayHighlightContrast = true;
                }
                else if (_g7Utility.IsGrayBalanceShadowContrast(item))
                {
                    appropriateGrayShadowContrast = true;
                }
                if (appropriateGrayHighlightContrast && appropriateGrayHighlightRange && appropriateGrayShadowContrast)
                {
                    return true;
                }
            }
            return false;
        }

        public EStandardType StandardType => EStandardType.G7;
    }
}
