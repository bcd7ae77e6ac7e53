
/*
 * Groups four settable launcher slots, for the colorbar importer, colorbar creator, press creator
 * and target creator, so callers can read them from one place. Each property is virtual and stays
 * null until assigned; nothing here creates or checks them.
 */
namespace ATSIICore.Library
{
    /// <summary>
    /// Library Creators for supported libraries.
    /// </summary>
    public class LibraryCreatorLauncherContainer
    {
        private ILibraryCreatorLauncher _pressCreator;
        private ITargetLibraryCreatorLauncher _targetCreator;
        private ILibraryImporterLauncher _colorbarImporter;
        private ILibraryCreatorLauncher _colorbarCreator;

        public virtual ILibraryImporterLauncher ColorbarImporter { get => _colorbarImporter; set => _colorbarImporter = value; }
        public virtual ILibraryCreatorLauncher ColorbarCreator { get => _colorbarCreator; set => _colorbarCreator = value; }
        public virtual ILibraryCreatorLauncher PressCreator { get => _pressCreator; set => _pressCreator = value; }
        public virtual ITargetLibraryCreatorLauncher TargetCreator { get => _targetCreator; set => _targetCreator = value; }
    }
}
