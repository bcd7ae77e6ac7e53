/*
 * Fixed default patch width and height for the Small, Medium and DP apertures, read by
 * ProfileTargetCalculator.Initialize for every aperture except Custom: Small is 3 by 2, Medium is
 * 3 by 3 and DP is 3.53 square.
 */
namespace ATSIICore.Profiling
{
    public class ProfileTargetPatch
    {
        public static double DefaultPatchWidthSmall
        {
            get { return 3.0; }
        }

        public static double DefaultPatchHeigthSmall
        {
            get { return 2.0; }
        }

        public static double DefaultPatchWidthMedium
        {
            get { return 3.0; }
        }

        public static double DefaultPatchHeightMedium
        {
            get { return 3.0; }
        }

        public static double DefaultPatchWidthDP
        {
            get { return 3.530; }
        }

        public static double DefaultPatchHeightDP
        {
            get { return 3.530; }
        }

    }
}
