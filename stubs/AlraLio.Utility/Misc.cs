// Stand-in for the vendor library AlraLio.Utility's small namespaces: .Units (length units), .Installer (the
// installation data contract), .Globalization (finding a file in the user's language), .Registry and
// .ColorLib (imported by callers; nothing of them is used).
using System.Globalization;
using System.IO;

namespace AlraLio.Utility.Units
{
    public interface IUnit
    {
    }

    public sealed class Millimeter : IUnit
    {
        public static readonly Millimeter Self = new Millimeter();

        private Millimeter()
        {
        }
    }
}

namespace AlraLio.Utility.Installer
{
    // What the installer recorded about this installation (AlraLio.ini in the Windows folder).
    public interface IInstallInfo
    {
        string Organization { get; }
        string UserName { get; }
        string AUI { get; set; }
    }
}

namespace AlraLio.Utility.Globalization
{
    // Finds a file in the folder of the culture (e.g. root\de-DE or root\de), else in the fallback folder.
    public class TranslatedFileFinder
    {
        private readonly CultureInfo _culture;
        private readonly string _strRootDirectory;
        private readonly string _strFallbackDirectory;

        public TranslatedFileFinder(CultureInfo culture, string strRootDirectory, string strFallbackDirectory)
        {
            _culture = culture ?? CultureInfo.CurrentUICulture;
            _strRootDirectory = strRootDirectory ?? string.Empty;
            _strFallbackDirectory = strFallbackDirectory ?? _strRootDirectory;
        }

        // The path of the translated file; the fallback path when no translation exists.
        public string FindFile(string strRelativePath)
        {
            CultureInfo culture = _culture;
            while (culture != null && !string.IsNullOrEmpty(culture.Name))
            {
                string strCandidate = Path.Combine(Path.Combine(_strRootDirectory, culture.Name), strRelativePath);
                if (File.Exists(strCandidate))
                {
                    return strCandidate;
                }
                culture = culture.Parent;
            }
            return Path.Combine(_strFallbackDirectory, strRelativePath);
        }
    }
}

namespace AlraLio.Utility.Registry
{
    internal static class RegistryNamespace
    {
    }
}

namespace AlraLio.Utility.ColorLib
{
    internal static class ColorLibNamespace
    {
    }
}
