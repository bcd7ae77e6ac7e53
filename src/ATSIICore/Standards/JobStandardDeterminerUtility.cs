/*
 * Static checks, shared by job determiners, that compare paper and ink standard types against a
 * required type.
 */
using ATSIICore.Targets;
using ATSIICore.Inks;

namespace ATSIICore.Standards
{
    public abstract class JobStandardDeterminerUtility
    {
        public static bool CheckPaperAndMinimumNumberOfInks(InkWellsInterface inkWells, TargetColor paper, EStandardType standardType, int minRequiredInks)
        {
            // A paper mismatch returns false before any ink is enumerated.
            if (paper.StandardType != standardType)
            {
                return false;
            }

            return CheckMinimumNumberOfInks(inkWells, standardType, minRequiredInks);
        }

        public static bool CheckMinimumNumberOfInks(InkWellsInterface inkWells, EStandardType standardType, int minRequiredInks)
        {
            int iG7InkCount = 0;
            foreach (Ink ink in inkWells.GetAllUsedInks())
            {
                if (ink.StandardType == standardType)
                {
                    iG7InkCount++;
                }
            }
            // Counts inks of the given type, not only G7. A minRequiredInks of 0 or less is met
            // even with no used inks.
            return iG7InkCount >= minRequiredInks ? true : false;
        }
    }
}
