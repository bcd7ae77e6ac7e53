/*
 * Decides whether a sheet side qualifies as ISO: the configuration must enable ISO, the paper must
 * be of ISO standard type, and at least four used inks must be ISO.
 */
using ATSIICore.Inks;
using ATSIICore.Targets;
using ColorBar;


namespace ATSIICore.Standards.ISO
{
    public class IsoJobDeterminer : IJobStandardDeterminer
    {
        private readonly IConfigurationSettings _configurationSettings;
        public static readonly int MINIMUM_NUMBER_SOLID_ISO_TARGETS = 4;

        public IsoJobDeterminer(IConfigurationSettings configurationSettings)
        {
            _configurationSettings = configurationSettings;
        }

        public bool IsStandard(InkWellsInterface inkWells, ColorBarDefinition colorBar, TargetColor paper)
        {
            // The && stops at a disabled setting, so the paper and inks are then not read.
            return _configurationSettings.IsISOEnabled()
                && JobStandardDeterminerUtility.CheckPaperAndMinimumNumberOfInks(
                    inkWells, paper, StandardType, MINIMUM_NUMBER_SOLID_ISO_TARGETS);
        }

        public EStandardType StandardType
        {
            get { return EStandardType.ISO; }
        }
    }
}
