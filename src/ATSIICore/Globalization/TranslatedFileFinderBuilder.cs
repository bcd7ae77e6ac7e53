/*
 * Provides one shared TranslatedFileFinder for the current culture, with the "en" folder under the
 * same root as its fallback. The root is the startup folder when that folder has an "en"
 * subfolder. Otherwise it is a development folder under \projects\ on the startup path's drive,
 * picked from the application kind. The finder is created on the first call and cached, so the
 * culture and directory in use at that moment stay fixed.
 */
using System.IO;
using System.Windows.Forms;

using AlraLio.Localization;
using AlraLio.Utility.Globalization;

namespace ATSIICore.Globalization
{
    public class TranslatedFileFinderBuilder
    {
        const string DEV_LANG_ROOT = @"\projects\";
        const string BELRERO_LANG_DEV_FOLDER = @"IntelliTrax\Belrero-Languages";
        const string CTX_BELRERO_LANG_DEV_FOLDER = @"IntelliTrax\Belrero_CTX-Languages";
        const string ITX_LANG_DEV_FOLDER = @"IntelliTrax\Languages";
        const string CTX_LANG_DEV_FOLDER = @"IntelliTrax\CTX_Languages";
        const string ZC_LANG_DEV_FOLDER = @"IntelliTrax\ZC_Languages";
        
        #region TranslatedFileFinder

        /// <summary>
        /// Null until the first GetTranslatedFileFinder call; every later call returns this same
        /// instance.
        /// </summary>
        static TranslatedFileFinder _sTranslatedFileFinder = null; 
        public static TranslatedFileFinder GetTranslatedFileFinder()
        {
            if (_sTranslatedFileFinder == null)
            {
                string defaultDirectory = GetDefaultDirectory();
                // Example: a root of C:\App gives the fallback C:\App\en.
                _sTranslatedFileFinder = new TranslatedFileFinder(CultureManager.Culture, defaultDirectory, defaultDirectory + "\\en");
            }

            return _sTranslatedFileFinder;
        }

    
        #endregion TranslatedFileFinder

        public static string GetDefaultDirectory()
        {
            string defaultDirectory = Application.StartupPath;
            const string subDirectory = "en";
            DirectoryInfo sourcedInEndir = new DirectoryInfo(defaultDirectory + "\\" + subDirectory);
            if (sourcedInEndir.Exists)
            {
                return defaultDirectory;
            }
            else
            {
                AUIUtility auiUtil = new AUIUtility(new BelreroApplicationLevel(), ApplicationOptions.ApplicationType);
                bool isBelreroApplication = auiUtil.IsBelreroApplication();
                bool isCapricorn = ApplicationOptions.IsCapricorn();
                bool isZoneControl = ApplicationOptions.IsZoneControl();
                // Substring(0, 2) keeps the drive letter and colon, so a startup path C:\App\bin
                // yields C:\projects\. The path must be at least two characters long.
                string rootFolder = defaultDirectory.Substring(0, 2) + DEV_LANG_ROOT;
                return GetLanguageDirectory(isBelreroApplication, isCapricorn, isZoneControl, rootFolder);
            }
        }

        /// <summary>
        /// Belrero wins over the other flags, and within it Capricorn only picks the CTX variant.
        /// Otherwise zone control is checked before Capricorn, so zone control plus Capricorn
        /// yields the ZC folder.
        /// </summary>
        public static string GetLanguageDirectory(bool bIsBelrero, bool bIsCapricorn, bool bIsZoneControl, string rootFolder)
        {
            if (bIsBelrero)
            {
                if (bIsCapricorn)
                {
                    return rootFolder + CTX_BELRERO_LANG_DEV_FOLDER;
                }
                return rootFolder + BELRERO_LANG_DEV_FOLDER;
            }
            if (bIsZoneControl)
            {
                return rootFolder + ZC_LANG_DEV_FOLDER;
            }
            if (bIsCapricorn)
            {
                return rootFolder + CTX_LANG_DEV_FOLDER;
            }
            return rootFolder + ITX_LANG_DEV_FOLDER;
        }
    }
}
