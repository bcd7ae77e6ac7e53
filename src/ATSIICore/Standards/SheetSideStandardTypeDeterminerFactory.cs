/*
 * Builds the standard sheet side determiner with G7 checked before ISO, both sharing the given
 * configuration settings.
 */
using ATSIICore.Standards.G7;
using ATSIICore.Standards.ISO;

namespace ATSIICore.Standards
{
    public class SheetSideStandardTypeDeterminerFactory
    {
        public virtual SheetSideStandardTypeDeterminer CreateSheetSideStandardTypeDeterminer(IConfigurationSettings configurationSettings)
        {
            G7JobDeterminer g7JobDeterminer = new G7JobDeterminer(new G7Utility(), configurationSettings);
            IsoJobDeterminer isoJobDeterminer = new IsoJobDeterminer(configurationSettings);

            // This order makes G7 win when a side meets both standards.
            return new SheetSideStandardTypeDeterminer(new IJobStandardDeterminer[] { g7JobDeterminer, isoJobDeterminer });
        }
    }
}
