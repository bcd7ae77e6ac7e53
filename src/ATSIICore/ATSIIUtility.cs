using System;
using AlraLio.ColorEnumerations;
using ATSIICore.Util;
using ATSIICore.Jobs;
using ATSIICore.Targets;
using ColorBar;
using ATSIICore.Sheets;
using AlraLio.Utility;

namespace ATSIICore
{
	/// <summary>
	/// A location for static utility functions that can't yet be placed more appropriately.
	/// </summary>
	public class ATSIIUtility
	{
		#region JobInfo API

        /// <summary>
        /// Get the Sheet Side ID from <see cref="IJobInfo"/>
        /// </summary>
        /// <param name="jobInfo">The job info</param>
        /// <param name="sheetSide">The sheet side</param>
        /// <returns>The <see cref="int"/> index of the sheet side</returns>
        public static int GetCurrentSheetSideID(IJobInfo jobInfo, IJobSheetSide sheetSide)
        {
            // Checked here because sheetSide is dereferenced before the overload below can check
            // jobInfo.
            if (sheetSide == null)
                throw new ArgumentNullException(nameof(sheetSide));

            // Front maps to index 0 of the job's sheet side IDs, back to index 1.
            return GetCurrentSheetSideID(jobInfo, sheetSide.IsSheetFront()); 
        }

        /// <summary>
        /// <see cref="IJobInfo"/> API for getting Sheet Side based on if is front or back
        /// </summary>
        /// <param name="jobInfo">The job info</param>
        /// <param name="bIsFront">If is front</param>
        /// <returns>The index of the sheet side.</returns>
        public static int GetCurrentSheetSideID(IJobInfo jobInfo, bool bIsFront)
        {
            if (jobInfo == null)
               throw new ArgumentNullException(nameof(jobInfo));

            // A single-sided job has one ID, so asking for the back side throws ArgumentException
            // instead of indexing past the end. The front side gets no length check.
            if (!bIsFront && jobInfo.GetSheetSideIDs().Length < 2)
            {
                throw new ArgumentException("Invalid JobInfo no sheet id found for the back side.");
            }

            // The ID array is fetched again rather than reused from the check above.
            return jobInfo.GetSheetSideIDs()[bIsFront? 0 : 1];
        }
        

		#endregion

		#region Target API

		/// <summary>
		/// Returns the Target Color name as it appears in templates, with the "Front" or "Back" prefix removed.
		/// </summary>
        /// <param name="tc">The <see cref="TargetColor"/> to get the name from.</param>
		/// <returns>
		/// The Target Color name with the "Front" or "Back" prefix removed.
		/// </returns>
		public static String GetTemplateTargetColorName(TargetColor tc)
		{
		    if (tc == null)
		        throw new ArgumentNullException(nameof(tc));

            // The sheet side is stripped from every component name so front and back patches
            // resolve to the same template name. Names and tint percentages are paired by
            // position.
            switch (tc.ColorType)
            {
                case EPatchType.SOLID: // "PE"
                    return TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.ColorName);

                case EPatchType.PAPER: // "PR"
                    return TargetColorNamer.RemoveSheetSideFromPaperName(tc.ColorName);

                case EPatchType.TINT: // "TI"
                    // A tint has one component and one percentage.
                    return TargetColorNamer.CreateCombinedColorName(new String[] { TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.Color1.ColorName) }, new int[] { tc.TintPercent1 });

                case EPatchType.OVERPRINT: // "OP":
                    // An overprint combines two solids and passes no percentages.
                    return TargetColorNamer.CreateCombinedColorName(new String[] { TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.Color1.ColorName), TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.Color2.ColorName) });

                case EPatchType.GRAYSOLID: // "GB"
                    // A gray solid uses three components and no percentages.
                    return TargetColorNamer.CreateCombinedColorName(new String[] { TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.Color1.ColorName), TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.Color2.ColorName), TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.Color3.ColorName) });

                case EPatchType.GRAYTINT: // "GT"
                    // A gray tint is the gray solid's three names, each with its own percentage in
                    // the same order.
                    return TargetColorNamer.CreateCombinedColorName(new String[] { TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.Color1.ColorName), 
                                                                                   TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.Color2.ColorName), 
                                                                                   TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(tc.Color3.ColorName)},
                                                                                   new int[] {tc.TintPercent1, tc.TintPercent2, tc.TintPercent3});
                
                // Any other patch type has no template name and throws instead of returning a
                // default.
                default:
                    throw new ApplicationException(String.Format("Unsupported patch type [{0}]", tc.ColorType));
            }
		}

        /// <summary>
        /// Converts <see cref="string"/>/<see cref="string"/> to <see cref="EIllumObs"/>
        /// </summary>
        /// <param name="illuminant">The illuminant</param>
        /// <param name="observer">The observer</param>
        /// <returns>The <see cref="EIllumObs"/> from (<see cref="string"/>/<see cref="string"/>)</returns>
        public static EIllumObs GetIllumObs(string illuminant, string observer)
        {
            // Sometimes requesting languages provide "d65/2" where others provide values "D65/2"
            illuminant = illuminant.ToUpper();
            // A null illuminant or observer throws NullReferenceException in these calls, before
            // any lookup. Uppercasing leaves the observer digits unchanged.
            observer = observer.ToUpper();

		    // Each illuminant accepts only the exact observer strings "2" and "10". Anything else,
		    // such as " 10", hits the break and ends at the throw below. Example: ("d50", "10")
		    // becomes ("D50", "10") and returns illumObsD50_10Deg.
		    switch (illuminant)
		    {
		        case "A":
		        {
		            switch (observer)
		            {
		                case "2":
		                    return EIllumObs.illumObsA2Deg;
		                case "10":
		                    return EIllumObs.illumObsA10Deg;
		            }
		            break;
                }
		        case "C":
		        {
		            switch (observer)
		            {
		                case "2":
		                    return EIllumObs.illumObsC2Deg;
		                case "10":
		                    return EIllumObs.illumObsC10Deg;
		            }
		            break;
                }
		        case "D50":
		        {
		            switch (observer)
		            {
		                case "2":
		                    return EIllumObs.illumObsD50_2Deg;
		                case "10":
		                    return EIllumObs.illumObsD50_10Deg;
		            }
		            break;
                }
		        case "D65":
		        {
		            switch (observer)
		            {
		                case "2":
		                    return EIllumObs.illumObsD65_2Deg;
		                case "10":
		                    return EIllumObs.illumObsD65_10Deg;
		            }
		            break;
                }
		        case "F2":
		        {
		            switch (observer)
		            {
		                case "2":
		                    return EIllumObs.illumObsF2_2Deg;
		                case "10":
		                    return EIllumObs.illumObsF2_10Deg;
		            }
		            break;
                }
		        case "F7":
		        {
		            switch (observer)
		            {
		                case "2":
		                    return EIllumObs.illumObsF7_2Deg;
		                case "10":
		                    return EIllumObs.illumObsF7_10Deg;
		            }
		            break;
                }
		        case "F11":
		        {
		            switch (observer)
		            {
		                case "2":
		                    return EIllumObs.illumObsF11_2Deg;
		                case "10":
		                    return EIllumObs.illumObsF11_10Deg;
		            }
		            break;
                }
		        case "F12":
		        {
		            switch (observer)
		            {
		                case "2":
		                    return EIllumObs.illumObsF12_2Deg;
		                case "10":
		                    return EIllumObs.illumObsF12_10Deg;
		            }
		            break;
                }
		        case "D75":
		        {
		            switch (observer)
		            {
		                case "2":
		                    return EIllumObs.illumObsD75_2Deg;
		                case "10":
		                    return EIllumObs.illumObsD75_10Deg;
		            }
		            break;
                }
            }

            // Reached for an unknown illuminant, or for a known illuminant with an unmatched
            // observer. The message is localized through the resource bundle.
            throw new ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Unknown illuminant or observer."));
		}

		#endregion
    }
}
