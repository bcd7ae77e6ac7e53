/*
 * Reads installation details for one application type from an INI file in the Windows directory,
 * and validates the AUI string stored there. The constructor fixes the application type. That type
 * picks both the INI section used by every read and write and the product identifier that a valid
 * AUI must start with. AUIVersion and ProductCode both read the AUI, check it with IsAUIValid,
 * strip its dashes and slice the remaining digits; an invalid AUI yields fixed fallback strings
 * instead. NUnit tests at the end check the validator and the product-code slicing for the ET, IT
 * and TPM application types.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using AlraLio.Utility.Application;
using AlraLio.Utility.Installer;
using AlraLio.Utility.IniFile;

namespace AlraLio.ATSIICore.Installer
{
    public class InstallInfo : IInstallInfo
    {
        /// <summary>
        /// Set once in the constructor. GetIniSection and GetProductCode both switch on it, so the
        /// INI section in use and the expected AUI prefix always belong to the same application
        /// type.
        /// </summary>
        private readonly EApplicationType _applicationType;

        /// <summary>
        /// Looked up in the Windows directory by the constructor, not next to the application.
        /// </summary>
        private const string IniFileName        = "AlraLio.ini";

        /// <summary>
        /// GetIniSection chooses one of these sections; any application type other than ET, IT and
        /// TPM falls back to the same section as IT.
        /// </summary>
        private const string IniSectionIntellitrax  = "IntelliTrax";
        private const string IniSectionEasytrax     = "EasyTrax";
        private const string IniSectionZoneControl  = "ZoneControl";

        /// <summary>
        /// Created once in the constructor and shared by every property getter and setter.
        /// </summary>
        private readonly IFormattedINIFile _inifileReaderWin;

        /// <summary>
        /// Win32 call that writes the Windows directory path into the buffer, given the buffer's
        /// capacity in characters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32", SetLastError = true)]
        public static extern uint GetWindowsDirectory(StringBuilder buffer, uint length);

        public InstallInfo(EApplicationType applicationType)
        {
            _applicationType = applicationType;

            // The capacity here and the length passed to GetWindowsDirectory must stay equal, so
            // the call is told how much room the buffer really has.
            var winDir = new StringBuilder(260);
            GetWindowsDirectory(winDir, 260);

            _inifileReaderWin = AlraLio.Utility.IniFile.INIFileFactory.CreateSpecifiedDirectoryINIFile(winDir.ToString(), IniFileName);
        }

        public string Organization
        {
            // The last argument is the value returned when the key is absent, here an empty
            // string.
            get { return _inifileReaderWin.GetString(GetIniSection(), "Organization", ""); }
        }
		
        public virtual string AUI
        {
            get 
            {
                // The default is the product identifier followed by zeros, for IT "2290-3" +
                // "000-0000-0000-0000" = "2290-3000-0000-0000-0000". That is 24 characters and
                // passes IsAUIValid, so AUIVersion and ProductCode still parse a result when
                // nothing is stored.
                return _inifileReaderWin.GetString(GetIniSection(), "AUI", GetProductCode() + "000-0000-0000-0000"); 
            }
            
            set 
            {
                // Validation runs before the write, so a value that fails IsAUIValid never reaches
                // the INI file; the exception text is looked up through the resource bundle.
                if (!IsAUIValid(value))
                {
                    throw new ArgumentException(global::ATSIICore.ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid AUI."));
                }
                _inifileReaderWin.SetValue(GetIniSection(), "AUI", value);
            }
        }

        public string UserName
        {
            get { return _inifileReaderWin.GetString(GetIniSection(), "UserName", ""); }
        }

        public virtual string AUIVersion
        {
            get
            {
                // Goes through the AUI property, so the value is the stored one or the all-zero
                // default.
                string aui = AUI;

                if (!IsAUIValid(aui))
                {
                    // Fallback for an AUI that fails validation.
                    return "00";
                }

                // Removing the four dashes leaves 20 characters, and Substring(18) keeps the last
                // two. For example, "2290-3678-9012-0000-3456" becomes "22903678901200003456",
                // giving "56".
                StringBuilder sb = new StringBuilder();
                foreach (char c in aui)
                {
                    if (c != '-')
                    {
                        sb.Append(c);
                    }
                }

                return sb.ToString().Substring(18);
            }
        }

        public virtual string ProductCode
        {
           // Recomputed from the current AUI on every read, not stored separately.
           get { return GetProductCodeFor(AUI); }
        }

        /// <summary>
        /// Parses and returns the Productcode from the specified AUI string
        /// </summary>
        /// <param name="aui">The AUI to parse</param>
        /// <returns>The productcode embedded in the AUI</returns>
        public string GetProductCodeFor(string aui)
        {

            // The check uses this instance's product identifier, so an AUI that belongs to another
            // application type yields the fallback.
            if (!IsAUIValid(aui))
            {
                return "00000";
            }

            // Same dash stripping as AUIVersion, then the first five characters are kept. For
            // example, "2290-3678-9012-0000-3456" gives "22903", which has no dash, as the
            // trimming tests check.
            StringBuilder sb = new StringBuilder();
            foreach (char c in aui)
            {
                if (c != '-')
                {
                    sb.Append(c);
                }
            }

            return sb.ToString().Substring(0, 5);
        }

        public bool IsAUIValid(string strAUI)
        {
            // The identifier is inserted into the pattern unescaped, which works because the
            // identifiers in GetProductCode contain only digits and a dash, both literal in a
            // regex.
            Regex currentAUIRegex = new Regex(GetProductCode() + "\\d\\d\\d-\\d\\d\\d\\d-\\d\\d\\d\\d-\\d\\d\\d\\d");
            // Match searches anywhere in the string, so extra text before or after would still
            // match. A null argument makes Regex.Match throw ArgumentNullException.
            bool currentAUIMatch = currentAUIRegex.Match(strAUI).Success;
            // A match is always 24 characters long (6 for the identifier plus 18), so requiring
            // length 24 forces the match to cover the whole string. "X2290-3673-9012-0000-3450"
            // matches, but it has 25 characters and is rejected.
            return currentAUIMatch && strAUI.Length == 24;
        }

        /// <summary>
        /// Returns the correct INI section string based off of the application type
        /// </summary>
        private string GetIniSection()
        {
            switch (_applicationType)
            {
                case EApplicationType.ET:
                    return IniSectionEasytrax;
                case EApplicationType.IT:
                    return IniSectionIntellitrax;
                case EApplicationType.TPM:
                    return IniSectionZoneControl;
                default:
                    return IniSectionIntellitrax;
            }
        }

        /// <summary>
        /// Returns the correct product identifier string based off of the application type
        /// </summary>
        private string GetProductCode()
        {
            // The identifier starts every valid AUI and the default AUI; unknown application types
            // share the IT identifier.
            switch (_applicationType)
            {
                case EApplicationType.ET:
                    return "2223-1";
                case EApplicationType.IT:
                    return "2290-3";
                case EApplicationType.TPM:
                    return "2700-3";
                default:
                    return "2290-3";
            }
        }
    }

    // · Class containing unit tests
    [NUnit.Framework.TestFixture]
    public class InstallInfoTest
    {
        /// <summary>
        /// Covers one accepted AUI and rejections for a missing digit, a letter instead of a digit,
        /// misplaced dashes, an empty string and extra characters at either end.
        /// </summary>
        [NUnit.Framework.Test]
        public void TestAUIValidatorIntelliTrax()
        {

            // Create a fake AUINumber
            InstallInfo myInfo = new InstallInfo(EApplicationType.IT);
            NUnit.Framework.Assert.IsTrue(myInfo.IsAUIValid("2290-3678-9012-0000-3456"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2290-3678-9012-0000-345"));
            // An empty string has no regex match, so it fails before the length check matters.
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid(""));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2290-3678-9012-0000-345d"));
            // Replacing a dash with a digit keeps the length at 24 but breaks the digit grouping,
            // so the regex fails.
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2290-367839012-0000-3450"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2290-36739012-0000-3450"));

            //Check for the product code
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("X2290-3673-9012-0000-3450"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2290-3673-9012-0000-3450X"));
        }

        /// <summary>
        /// Same cases as the IT test, with the ET identifier as the prefix.
        /// </summary>
        [NUnit.Framework.Test]
        public void TestAUIValidatorEasyTrax()
        {
            // Create a fake AUINumber
            InstallInfo myInfo = new InstallInfo(EApplicationType.ET);
            NUnit.Framework.Assert.IsTrue(myInfo.IsAUIValid("2223-1678-9012-0000-3456"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2223-1678-9012-0000-345"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid(""));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2223-1678-9012-0000-345d"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2223-167839012-0000-3450"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2223-16739012-0000-3450"));

            //Check for the product code
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("X2223-1673-9012-0000-3450"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2223-1673-9012-0000-3450X"));
        }

        [NUnit.Framework.Test]
        public void TestAUIValidatorZoneControl()
        {

            // Create a fake AUINumber
            InstallInfo myInfo = new InstallInfo(EApplicationType.TPM);
            NUnit.Framework.Assert.IsTrue(myInfo.IsAUIValid("2700-3678-9012-0000-3456"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2700-3678-9012-0000-345"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid(""));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2700-3678-9012-0000-345d"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2700-367839012-0000-3450"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2700-36739012-0000-3450"));

            //Check for the product code
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("X2700-3673-9012-0000-3450"));
            NUnit.Framework.Assert.IsFalse(myInfo.IsAUIValid("2700-3673-9012-0000-3450X"));
        }

        [NUnit.Framework.Test]
        public void TestAUITrimingIntelliTrax()
        {
            // Create a fake AUINumber
            InstallInfo myInfo = new InstallInfo(EApplicationType.IT);
            // Checks only that the dashes were stripped from the returned product code, not its
            // exact digits.
            NUnit.Framework.Assert.IsTrue(myInfo.GetProductCodeFor("2290-3678-9012-0000-3456").IndexOf('-') == -1);
        }

        [NUnit.Framework.Test]
        public void TestAUITrimingEasyTrax()
        {
            // Create a fake AUINumber
            InstallInfo myInfo = new InstallInfo(EApplicationType.ET);
            NUnit.Framework.Assert.IsTrue(myInfo.GetProductCodeFor("2223-1678-9012-0000-3456").IndexOf('-') == -1);
        }

        [NUnit.Framework.Test]
        public void TestAUITrimingZoneControl()
        {
            // Create a fake AUINumber
            InstallInfo myInfo = new InstallInfo(EApplicationType.TPM);
            NUnit.Framework.Assert.IsTrue(myInfo.GetProductCodeFor("2700-3678-9012-0000-3456").IndexOf('-') == -1);
        }
    }
}
