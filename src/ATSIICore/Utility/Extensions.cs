/*
 * Extension helpers for membership tests, running actions on a control's thread, culture-fixed
 * number parsing, element-wise division and case-insensitive substring search.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ATSIICore.Utility
{
    public static class Extensions
    {
        /// <summary>
        /// With no extra arguments the array is empty, so the result is false.
        /// </summary>
        public static bool In<T>(this T thing, params T[] things)
        {
            return things.Contains(thing);
        }

        public static void InvokeIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
                return;
            }
            action();
        }

        public static double ToDoubleEnglish(this string input)
        {
            var result = 0.0;

            // Parses with en-US rules whatever the current culture, so "-1.5e3" gives -1500, but
            // "1,500" throws because thousands separators are not allowed.
            if (double.TryParse(input, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.CreateSpecificCulture("en-US"), out result))
                return result;
            throw new InvalidCastException($"{input} is not a valid double");
        }

        public static double[] ScaleArray(this double[] toBeScaled, double divisor)
        {
            return toBeScaled.Select(element => element/divisor).ToArray();
        }

        public static bool ContainsIgnoreCase(this string str, string search)
        {
            // An empty search string matches at index 0, so the result is true.
            return str.IndexOf(search, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }
    }
}
