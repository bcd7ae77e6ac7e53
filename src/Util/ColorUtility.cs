/*
 * Turns color measurements into on-screen System.Drawing colors and predicts the color of ink
 * combinations. Display colors come from 31 reflectances or from Lab: each input is wrapped as an
 * mgPatchData, the illuminant/observer is mapped through ProfilingMappingIlluminant, and
 * ProfileDisplayModel estimates RGB. Single-color lookups go through one static ColorCache shared
 * by every caller, which ClearColorCache empties. GetCombinedColor gathers each ink well's color
 * data, falling back to the paper's, and asks ColorLib for the mixed result. It mixes reflectances
 * only when the paper and all inks have them, and Lab otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

using ATSIICore;
using AlraLio.ColorEnumerations;
using AlraLio.ColorLibIII;
using AlraLio.ColorMath;
using AlraLio.Utility;

using ProxyPort;

using ATSIICore.Inks;
using AlraLio.ColorEnumerations.ColorStructs;
using ATSIICore.Profiling;

namespace Util
{
    /// <summary>
    /// Instance wrapper that forwards to the static ColorUtility.GetDisplayColor, so code written
    /// against IColorUtility reaches the same cache and conversion.
    /// </summary>
    public class TestableColorUtility : IColorUtility
    {
    #region IColorUtility Members

        public Color GetDisplayColor(ColorData colorData)
        {
            return ColorUtility.GetDisplayColor(colorData);
        }

    #endregion IColorUtility Members
    }

    public class ColorUtility
    {
        protected ColorUtility()
        {
            // This is not an object you would ever want to create. Created to make FxCop Happy (warning 1053)
        }

        #region Fields
        /// <summary>
        /// Static and shared by every caller; its entries remain until ClearColorCache is called.
        /// </summary>
        private static readonly ColorCache m_colorCache = new ColorCache();
        #endregion

        #region Methods
        public static void ClearColorCache()
        {
            m_colorCache.Clear();
        }

        /// <summary>
        /// True only for a non-null array of exactly 31 values, the count
        /// ConvertSpectralDataToMgPatchData demands.
        /// </summary>
        public static bool HasValidReflectanceData(double[] refls)
        {
            return (refls != null && refls.Length == 31);
        }

        /// <summary>
        /// Prefers reflectances over Lab when both exist. Data with neither throws
        /// ApplicationException, and a null argument throws ArgumentNullException.
        /// </summary>
        public static Color GetDisplayColor(ColorData colorData)
        {
            if(colorData == null)
            {
                throw new ArgumentNullException();
            }

            Color color;
            if(colorData.IsReflsAvailable())
            {
                color = GetDisplayColor(colorData.GetRefls(), colorData.GetIllumObs());
            }
            else if(colorData.IsLabAvailable())
            {
                color = GetDisplayColor(colorData.GetLab(), colorData.GetIllumObs());
            }
            else
            {
                throw new ApplicationException("You need color information to see color.");
            }
            return color;
        }

        /// <summary>
        /// A cache hit returns at once. On a miss the Lab is converted as a one-patch batch, and
        /// the single result is stored under the same Lab and illuminant/observer.
        /// </summary>
        public static Color GetDisplayColor(CIELABCOORD tLAB, EIllumObs illumObs)
        {
            if (m_colorCache.ContainsColor(tLAB, illumObs))
                return m_colorCache.GetColor(tLAB, illumObs);

            ProfilingMappingIlluminant objMapping = new ProfilingMappingIlluminant();
            AItemIlluminantObserver objObs = objMapping.GetMappingIlluminant(illumObs);

            Color[] color = GetDisplayColors(new mgPatchData[]{ ConvertLabDataToMgPatchData(tLAB)}, objObs); 

            m_colorCache.AddColor(tLAB, illumObs, color[0]);

            return color[0];
        }

        /// <summary>
        /// Batch conversion that skips the cache: every array is converted (a null array or any
        /// length other than 31 throws), then all patches go through one GetDisplayColors call, so
        /// result i belongs to reflsList[i].
        /// </summary>
        public static Color[] GetDisplayColor (List<double[]> reflsList, EIllumObs eIllumObs)
        {
            ProfilingMappingIlluminant objMapping = new ProfilingMappingIlluminant();
            AItemIlluminantObserver objObs = objMapping.GetMappingIlluminant(eIllumObs);

            mgPatchData[] refs = new mgPatchData[reflsList.Count];

            for (int i = 0; i < refs.Length; i++)
            {
                refs[i] = ConvertSpectralDataToMgPatchData(reflsList[i]);
            }

            return GetDisplayColors(refs, objObs);
        }

        /// <summary>
        /// On a miss this runs the list overload with a one-element list and caches its only result
        /// under this array and illuminant/observer.
        /// </summary>
        public static Color GetDisplayColor(double[] dRefls, EIllumObs eIllumObs)
        {
            if (m_colorCache.ContainsColor(dRefls, eIllumObs))
                return m_colorCache.GetColor(dRefls, eIllumObs);

            Color[] color = GetDisplayColor(  new List<double[]>() { dRefls }, eIllumObs);
            
            m_colorCache.AddColor(dRefls, eIllumObs, color[0]);
            
            return color[0];
        }

        /// <summary>
        /// The ProfileDisplayModel is disposed as soon as the estimate returns. The output holds
        /// one Color per estimated mgColor, in the same order.
        /// </summary>
        public static Color[] GetDisplayColors(mgPatchData[] patches, AItemIlluminantObserver obs)
        {
            mgColor[] colors;
            Color[] displayColor;
            
            using (ProfileDisplayModel model = new ProfileDisplayModel())
            {
                colors = model.EstimateDisplaySpectroColors(patches, obs.GetIlluminant(), obs.GetObserver());
            }


            displayColor = new Color[colors.Length];

            for (int i = 0; i < displayColor.Length; i++)
            {
                displayColor[i] = ConvertMgColorToColor(colors[i]);
            }

            return displayColor;
        }

        /// <summary>
        /// Each RGB channel is truncated toward zero, so 127.9 becomes 127. The three-argument
        /// Color.FromArgb gives an opaque color and throws ArgumentException for any channel
        /// outside 0 to 255.
        /// </summary>
        public static Color ConvertMgColorToColor(mgColor mgColor)
        {
            return Color.FromArgb((int)mgColor.vals.RGB.R, (int)mgColor.vals.RGB.G, (int)mgColor.vals.RGB.B);
        }

        /// <summary>
        /// Copies L, a and b into an mgPthLab and tags the patch as eMgPthLab.
        /// </summary>
        public static mgPatchData ConvertLabDataToMgPatchData(CIELABCOORD lab)
        {
            mgPthLab labData = new mgPthLab();
            labData.L = lab.L;
            labData.a = lab.a;
            labData.b = lab.b;

            mgPatchData data = new mgPatchData();
            data.type = mgPatchType.eMgPthLab;
            data.vals.Lab = labData;

            return data;
        }

        /// <summary>
        /// Requires exactly 31 reflectances, paired in order with wavelengths 400 to 700 in steps
        /// of 10: index 0 goes with 400 and index 30 with 700.
        /// </summary>
        public static mgPatchData ConvertSpectralDataToMgPatchData(double[] dRefls)
        {
            if (dRefls == null)
            {
                throw new ArgumentNullException("dRefls");
            }
            if (dRefls.Length != 31)
            {
                throw new ArgumentException("Invalid number of wavelengths");
            }

            mgPatchData pd = new mgPatchData();

            double[] dWaveLengths = new double[31] 
            {400, 410, 420, 430, 440, 450, 460, 470, 480, 490, 500, 
                510, 520, 530, 540, 550, 560, 570, 580, 590, 600, 610, 
                620, 630, 640, 650, 660, 670, 680, 690, 700};

            CMgSpectralTools.SetWavelengthes(ref pd, dWaveLengths);

            double[] dTmp = new double[dRefls.Length];

            for (int i = 0; i < dRefls.Length; i++)
            {
                // Each value is divided by 100 before it is stored, so 45.0 becomes 0.45, and the
                // caller's array is left unchanged.
                dTmp[i] = dRefls[i] / 100.0;
            }

            CMgSpectralTools.SetReflectances(ref pd, dTmp);

            return pd;
        }

        /// <summary>
        /// Returns one ColorData per requested index, and none of them is null. A well that is off,
        /// has no ink, or whose ink has no color data at all falls back to paperColorData. An ink
        /// without data for the paper's measurement condition uses the first color in its list.
        /// </summary>
        protected static ColorData[] GetColorDataForInkWellIndexes(int[] iInkWellIndexes,
            InkWellsInterface InkWells, ColorData paperColorData)
        {
            int iLength = iInkWellIndexes.Length;
            ColorData[] colorDatas = new ColorData[iLength];
            for (int i = 0; i < iLength; i++)
            {
                // This adjustment sits outside the try, so its exceptions pass through unchanged.
                int iInkWellIndex = InkWells.GetInkWellNumberAdjustedForStartLocation(iInkWellIndexes[i]);
                try
                {
                    if (InkWells.IsTurnOn(iInkWellIndex))
                    {
                        Ink ink = InkWells.GetInk(iInkWellIndex);
                        if (ink != null)
                        {
                            if (ink.HasColorDataFor(paperColorData.ColorimetricMeasurementCondition))
                            {
                                colorDatas[i] = ink.GetInkColor(paperColorData.ColorimetricMeasurementCondition);
                            }
                            else
                            {
                                colorDatas[i] = ink.GetInkColorList().FirstOrDefault() ?? paperColorData;
                            }
                        }
                        else
                        {
                            colorDatas[i] = paperColorData;
                        }
                    }
                    else
                    {
                        colorDatas[i] = paperColorData;
                    }
                }
                catch
                {
                    // Any failure inside the try, including a null paperColorData, becomes an
                    // ArgumentException that names the unadjusted index, and the original
                    // exception is not kept.
                    throw new ArgumentException(String.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not get ink color for inkwell index: {0}"), iInkWellIndexes[i]));
                }
            }
            return colorDatas;
        }

        /// <summary>
        /// Null index or tint arrays return paperColor unchanged, while a null paperColor or arrays
        /// of different lengths throw. iTintPercents[i] goes with iInkWellIndexes[i].
        /// </summary>
        private static ColorData GetCombinedColor(int[] iInkWellIndexes, int[] iTintPercents, InkWellsInterface InkWells, ColorData paperColor, EIllumObs eIllumObs, EDensityStatus eDensityStatus, bool bForDisplay, ECalSpaceType calSpaceType)
        {
            if (paperColor == null)
            {
                throw new ArgumentNullException("paperColor");
            }
            if (iInkWellIndexes == null || iTintPercents == null)
            {
                return paperColor;
            }
            if (iInkWellIndexes.Length != iTintPercents.Length)
            {
                throw new ArgumentException("Ink index and tint index arrays must have the same size.");
            }

            bool refls_available = paperColor.IsReflsAvailable();

            ColorData[] colorDatas = GetColorDataForInkWellIndexes(iInkWellIndexes, InkWells, paperColor);
                            
            //If any one of them dose not have reflectance available, can only use lab
            if (refls_available)
            {
                // colorDatas never holds null, because every empty or unusable well falls back to
                // the paper, so each entry can be queried directly.
                for (int i = 0; i < colorDatas.Length; i++)
                {
                    if (!colorDatas[i].IsReflsAvailable())
                    {
                        refls_available = false;
                        break;
                    }
                }
            }

            int arrayLength = iInkWellIndexes.Length;

            if (refls_available)
            {
                // Sized to at least 3 slots even when there are fewer inks. With one ink, slots 1
                // and 2 stay null and ColorLib is told the real count through arrayLength.
                double[][] inkRefls = new double[Math.Max(3, arrayLength)][];
                for (int index = 0; index < arrayLength; index++)
                {
                    inkRefls[index] = colorDatas[index].GetRefls();
                }
                double[] resultRefls;
                // bForDisplay is true only from GetCombinedColorForBestColor, which selects
                // EstimateReflsForBestColor; the public GetCombinedColor uses EstimateRefls.
                if (bForDisplay)
                {
                    resultRefls = ColorLib.EstimateReflsForBestColor(arrayLength, inkRefls, iTintPercents, paperColor.GetRefls());
                }
                else
                {
                    resultRefls = ColorLib.EstimateRefls(arrayLength, inkRefls, iTintPercents, paperColor.GetRefls());
                }
                // The result is tagged with the caller's illuminant/observer, density status and
                // calibration space, not the paper's.
                return new ColorData(resultRefls, eIllumObs, eDensityStatus, calSpaceType);
            }

            // Uses the same minimum of 3 slots as the reflectance path.
            CIELABCOORD[] inkLabs = new CIELABCOORD[Math.Max(3, arrayLength)];
            try
            {
                for (int index = 0; index < arrayLength; index++)
                {
                    inkLabs[index] = colorDatas[index].GetLab();
                }
                // Held in a local because EstimateColor takes the base Lab by ref.
                CIELABCOORD baseLab = paperColor.GetLab();
                return new ColorData(ColorLib.EstimateColor(arrayLength, inkLabs, iTintPercents, ref baseLab), eIllumObs, eDensityStatus, calSpaceType);
            }
            catch (ExceptionColorDataNotFound)
            {
                
                // ExceptionColorDataNotFound from reading any Lab or from EstimateColor is
                // rethrown as ExceptionUnsupportedIlluminantObserver, with no message or inner
                // exception.
                throw new ExceptionUnsupportedIlluminantObserver();
            }
        }

        /// <summary>
        /// Display variant: it runs the same checks and fallbacks but mixes reflectances with
        /// EstimateReflsForBestColor.
        /// </summary>
        public static ColorData GetCombinedColorForBestColor(int[] iInkWellIndexes, int[] iTintPercents, InkWellsInterface InkWells, ColorData paperColor, EIllumObs eIllumObs, EDensityStatus eDensityStatus, ECalSpaceType calSpaceType)
        {
            return GetCombinedColor(iInkWellIndexes, iTintPercents, InkWells, paperColor, eIllumObs, eDensityStatus, true, calSpaceType);
        }

        /// <summary>
        /// Non-display variant that mixes reflectances with EstimateRefls; both variants share the
        /// Lab path.
        /// </summary>
        public static ColorData GetCombinedColor(int[] iInkWellIndexes, int[] iTintPercents, InkWellsInterface InkWells, ColorData paperColor, EIllumObs eIllumObs, EDensityStatus eDensityStatus, ECalSpaceType calSpaceType)
        {
            return GetCombinedColor(iInkWellIndexes, iTintPercents, InkWells, paperColor, eIllumObs, eDensityStatus, false, calSpaceType);
        }
        #endregion
    }

    /// <summary>
    /// Thrown by GetCombinedColor when Lab data cannot be found; it adds no members of its own.
    /// </summary>
    public class ExceptionUnsupportedIlluminantObserver:Exception
    {
    }

}
