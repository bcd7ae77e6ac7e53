/*
 * Builds TargetColor objects from supplied color data or handheld measurements, and reads back a
 * color's tint percentages. GetTintPercentages walks the three tint slots in order and stops at
 * the first unsupported one, so the result has zero to three entries. The creation helpers pass a
 * zero and a null to TargetColor's factories. All of them except the IList overload of CreateSolid
 * then assign the same list to ColorDataList.
 */
using System.Collections.Generic;
using System.Linq;
using Handheld;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Targets
{
    public class TargetColorUtility
    {
        /// <summary>
        /// Slots are checked strictly in order, so an unsupported slot 1 gives an empty array even
        /// if later slots report support. For example, if slots 1 and 2 are supported with 20 and
        /// 40, the result is {20, 40}.
        /// </summary>
        public int[] GetTintPercentages(TargetColor tc)
        {
            int tint1;
            if (tc.SupportsTintPercent1)
            {
                tint1 = tc.TintPercent1;
            }
            else
            {
                return new int[0];
            }

            int tint2;
            if (tc.SupportsTintPercent2)
            {
                tint2 = tc.TintPercent2;
            }
            else
            {
                return new[] { tint1 };
            }

            int tint3;
            if (tc.SupportsTintPercent3)
            {
                tint3 = tc.TintPercent3;
            }
            else
            {
                return new[] { tint1, tint2 };
            }

            return new[] {tint1, tint2, tint3};
        }

        public virtual TargetColor CreateSolid(string name, TemplateColorGroup library, List<ColorData> cd)
        {
            var tc = TargetColor.CreateSolid(name, library, 0, null, cd);
            // Assigns the same list variable the factory received to ColorDataList after creation.
            tc.ColorDataList = cd;

            return tc;
        }

        public static TargetColor CreateSolidFromHandheldData(string name, TemplateColorGroup library,
            IList<HandheldData> handheldDataList, EIllumObs illumObs, EDensityStatus densityStatus)
        {
            // Each handheld reading becomes one ColorData. It keeps the reading's reflectance,
            // calibration space and measurement condition but takes illuminant/observer and
            // density status from the caller, giving one entry per input item in input order.
            var cd = handheldDataList.Select(hhData => new ColorData(hhData.GetReflectanceArray(), illumObs,
                                                                     densityStatus, hhData.CalSpaceType,
                                                                     hhData.ColorimetricMeasurementCondition)).ToList();
            var tc = TargetColor.CreateSolid(name, library, 0, null, cd);
            tc.ColorDataList = cd;

            return tc;
        }

        public static TargetColor CreatePaperFromHandheldData(string name, TemplateColorGroup library,
            IList <HandheldData> handheldDataList, EIllumObs illumObs, EDensityStatus densityStatus)
        {
            var cd = handheldDataList.Select(hhData => new ColorData(hhData.GetReflectanceArray(), illumObs,
                                                                     densityStatus, hhData.CalSpaceType,
                                                                     hhData.ColorimetricMeasurementCondition)).ToList();
            // Same conversion as the solid helper, but the color is built through the paper
            // factory instead.
            var tc = TargetColor.CreatePaper(name, library, 0, null, cd);
            tc.ColorDataList = cd;

            return tc;
        }

        /// <summary>
        /// Unlike the List overload, this one does not assign ColorDataList afterwards. A caller
        /// passing a List&lt;ColorData&gt; binds to the other overload, since the identity
        /// conversion is the better match.
        /// </summary>
        public virtual TargetColor CreateSolid(string name, TemplateColorGroup library, IList<ColorData> cd)
        {
            return TargetColor.CreateSolid(name, library, 0, null, cd);
        }
    }
}
