/*
 * Turns a raw name into a column-style string: it drops everything up to the first underscore,
 * lowercases, removes the remaining underscores and capitalises the first letter, so
 * "ATS_COLOR_NAME" gives "Colorname".
 */
namespace ATSII
{
    public class FormatterUtility
    {
        protected FormatterUtility()
        {
        }

        public static string ConvertToDBString(string strRaw)
        {
            string stripped = strRaw;
            int indexOfUnderScore = strRaw.IndexOf("_");

            if (indexOfUnderScore >= 0)
            {
                stripped = strRaw.Substring(indexOfUnderScore + 1);
            }

            var lowercase =
                stripped
                .ToLower();

            char[] dbColumnString =
                lowercase
                .Replace("_", "")
                .ToCharArray();

            // If nothing is left after stripping, as with "abc_", this step throws
            // IndexOutOfRangeException.
            dbColumnString[0] =
                lowercase[0]
                .ToString()
                .ToUpper()
                .ToCharArray()[0];

            return new string(dbColumnString);
        }
    }
}
