/*
 * Repairs a single INI value by replacing every occurrence of the character in the search literal
 * with the registration mark, and writes the value back only when such an occurrence was found.
 */
using System;
using AlraLio.Utility.IniFile;
using System.Diagnostics.CodeAnalysis;

namespace ATSIICore.Util
{
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Justification = "Used for corrective behavior only")]
    public class RegistrationMarkCorrector
    {
        public const string REGISTRATION_MARK = "®";

        public static void Correct(IINIFile ini, string section, string key)
        {
            // A missing key comes back as the null default and is left alone, so a correction
            // never creates a new entry.
            string value = ini.GetString(section, key, null);
            if (value != null && value.Contains("�"))
            {
                value = value.Replace("�", REGISTRATION_MARK);
                ini.SetValue(section, key, value);
            }
        }
    }
}
