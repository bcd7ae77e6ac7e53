// Stand-in for the vendor library AlraLio.Utility (TargetColorNamer): the names of target colours in a job.
// A solid ink on a sheet side carries "(side.inkwell)", a paper "(side)" (side 1 = front, 2 = back), e.g.
// "Cyan(1.2)", "Paper(2)"; a tint adds "__NN%", and overprints join their parts with "+", e.g.
// "Cyan(1.1)__50%+Magenta(1.2)__40%". The reports and Job.CreateUniqueNameWithoutInkNumbers parse this form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace AlraLio.Utility
{
    public static class TargetColorNamer
    {
        public const int FRONT_SIDE = 1;
        public const int BACK_SIDE = 2;
        public const string COMBINE_SEPARATOR = "+";
        public const string TINT_PREFIX = "__";
        public const string TINT_SUFFIX = "%";

        private static readonly Regex s_regexInkWell = new Regex(@"\(\d+\.\d+\)");
        private static readonly Regex s_regexSide = new Regex(@"\(\d+\)");
        private static readonly Regex s_regexAnySide = new Regex(@"\((\d+)(\.\d+)?\)");
        private static readonly Regex s_regexTint = new Regex(@"_+(\d+)%");
        private static readonly char[] s_arrReservedChars = { '(', ')', '+', '%' };

        public static string CreateSheetSideInkWellSolidColorName(string strColorName, bool bIsFront, int iInkWell)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}({1}.{2})", strColorName, bIsFront ? FRONT_SIDE : BACK_SIDE, iInkWell);
        }

        public static string CreateSheetSidePaperColorName(string strPaperName, bool bIsFront)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}({1})", strPaperName, bIsFront ? FRONT_SIDE : BACK_SIDE);
        }

        public static string RemoveSheetSideInkWellStringFromColorName(string strColorName)
        {
            return strColorName == null ? null : s_regexInkWell.Replace(strColorName, string.Empty);
        }

        public static string RemoveSheetSideFromPaperName(string strPaperName)
        {
            return strPaperName == null ? null : s_regexSide.Replace(strPaperName, string.Empty);
        }

        // Overprint or gray balance name of solids.
        public static string CreateCombinedColorName(string[] arrColorNames)
        {
            return CreateCombinedColorName(arrColorNames, null);
        }

        // Tint (one name) or tinted overprint/gray balance name; a tint of 0 or less adds no percentage.
        public static string CreateCombinedColorName(string[] arrColorNames, int[] arrTintPercentages)
        {
            if (arrColorNames == null || arrColorNames.Length == 0)
            {
                throw new ArgumentException("At least one colour name is needed.", "arrColorNames");
            }
            if (arrTintPercentages != null && arrTintPercentages.Length != arrColorNames.Length)
            {
                throw new ArgumentException("There must be one tint percentage per colour name.", "arrTintPercentages");
            }
            StringBuilder sbName = new StringBuilder();
            for (int i = 0; i < arrColorNames.Length; i++)
            {
                if (i > 0)
                {
                    sbName.Append(COMBINE_SEPARATOR);
                }
                sbName.Append(arrColorNames[i]);
                if (arrTintPercentages != null && arrTintPercentages[i] > 0)
                {
                    sbName.Append(TINT_PREFIX).Append(arrTintPercentages[i].ToString(CultureInfo.InvariantCulture)).Append(TINT_SUFFIX);
                }
            }
            return sbName.ToString();
        }

        // The tint percentages of a name in order (empty when it has none).
        public static int[] ExtractTintPercentagesStatic(string strColorName)
        {
            List<int> tints = new List<int>();
            if (strColorName != null)
            {
                foreach (Match match in s_regexTint.Matches(strColorName))
                {
                    tints.Add(int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture));
                }
            }
            return tints.ToArray();
        }

        // True when the (first) side marker of the name is the front; names without a marker count as front.
        public static bool IsColorFromFront(string strColorName)
        {
            if (strColorName == null)
            {
                return true;
            }
            Match match = s_regexAnySide.Match(strColorName);
            if (!match.Success)
            {
                return true;
            }
            return int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture) != BACK_SIDE;
        }

        // A name a user may give a target: not blank and free of the characters the naming scheme uses.
        public static bool IsValidColorName(string strColorName)
        {
            if (string.IsNullOrEmpty(strColorName) || strColorName.Trim().Length == 0)
            {
                return false;
            }
            return strColorName.IndexOfAny(s_arrReservedChars) < 0 && !strColorName.Contains(TINT_PREFIX);
        }
    }
}
