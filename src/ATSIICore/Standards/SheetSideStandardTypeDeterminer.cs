/*
 * Picks a sheet side's standard type by asking each job determiner in array order. It returns the
 * type of the first one that accepts the inks, color bar and paper, or NONE when none does.
 */
using ATSIICore.Targets;
using ATSIICore.Inks;
using ColorBar;

namespace ATSIICore.Standards
{
    /// <summary>
    /// Determines what standard type all inks used on a printsheet side are trying to conform to.
    /// </summary>
	public class SheetSideStandardTypeDeterminer
	{
        private readonly IJobStandardDeterminer[] jobDeterminers;
		public SheetSideStandardTypeDeterminer( IJobStandardDeterminer[] jobDeterminers )
		{
            this.jobDeterminers = jobDeterminers;
		}

        protected SheetSideStandardTypeDeterminer()
        {
        }

        public virtual EStandardType GetSheetSideStandardType(InkWellsInterface inkWells, ColorBarDefinition colorBar, 
            TargetColor sheetSidePaper)
        {
            // Order is priority: once an earlier determiner matches, a later one is not consulted.
            foreach (IJobStandardDeterminer determiner in jobDeterminers)
            {
                bool standardFound = determiner.IsStandard(inkWells, colorBar, sheetSidePaper);

                if (standardFound)
                {
                    return determiner.StandardType;
                }
            }

            return EStandardType.NONE;
        }
	}
}
