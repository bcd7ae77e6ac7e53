/*
 * Predicts the color of a printed patch from its component target colors and the paper, under one
 * measurement condition. The constructor gathers component reflectances or Lab values, tint
 * percentages and a dimension of 1 to 3 from the patch type, then asks ColorLib for the estimate
 * once; the getters only return the stored results. Spectral estimation is used only when every
 * component has reflectances; if the paper itself has none, default paper reflectances are used.
 * Otherwise a Lab estimate uses the paper's Lab as its white point. A separate best-color estimate
 * is computed only on the spectral path; elsewhere it equals the combined color.
 */
using System;
using System.Linq;
using Handheld;
using ColorBar;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;

namespace ATSIICore.Targets
{
	public class ColorCombiner
	{
		#region Members

		private readonly ColorData _cdCombined;
		private readonly ColorData _cdBestColor;
		#endregion Members

		#region Methods

		public ColorCombiner(TargetColor tc,
			TargetColor paperColor,
			EIllumObs eIllumObs,
			EDensityStatus eDensityStatus,
			ECalSpaceType calSpaceType,
			DeviceMeasurementCondition measCond)
		{
			if (paperColor == null)
				throw new ArgumentNullException("paperColor");
			if (tc == null)
				throw new ArgumentNullException("tc");
			if (paperColor.ColorType != EPatchType.PAPER)
				throw new InvalidColorTypeException("paperColor must be a paper.");

			// The paper data for measCond is preferred, falling back to the first entry. An empty
			// list throws from First().
			ColorData paperCD = paperColor.ColorDataList.Any(cd => cd.ColorimetricMeasurementCondition == measCond) ? paperColor.ColorDataList.First(cd => cd.ColorimetricMeasurementCondition == measCond) : paperColor.ColorDataList.First();
			bool bReflsPaper = paperCD.IsReflsAvailable();

			bool bRefls = false;
			double[][] dRefls = new double[3][];
			CIELABCOORD[] labArr = new CIELABCOORD[3];
			// Slots keep 100 percent unless a tint type overwrites them, so solids and overprints
			// are estimated at full coverage.
			int[] iPercents = new int[3] { 100, 100, 100 };

			// The number of component colors passed to the estimators: 1 for solid and tint, 2 for
			// overprint, 3 for the two gray types.
			int iDim = 1;
			switch (tc.ColorType)
			{
				case EPatchType.SOLID:
				  try
				  {
				    // First() throws InvalidOperationException when the color has no data for
				    // measCond. Unlike the paper, the component colors have no fallback entry.
				    ColorData cd = tc.ColorDataList.First(col => col.ColorimetricMeasurementCondition == measCond);
				    if (cd.IsReflsAvailable())
				    {
				      dRefls[0] = cd.GetRefls();
				      bRefls = true;
				    }
				    else
				    {
				      labArr[0] = cd.GetLab();
				    }
				  }
				  catch (Exception)
				  {
				    System.Console.WriteLine("bo");
				    throw;
				  }
					break;

				case EPatchType.TINT:
				  {
				    ColorData cd = tc.Color1.ColorDataList.First(col => col.ColorimetricMeasurementCondition == measCond);
				    if (cd.IsReflsAvailable())
				    {
				      dRefls[0] = cd.GetRefls();
				      bRefls = true;
				    }
				    else
				    {
				      labArr[0] = cd.GetLab();
				    }
				    // A tint is estimated from its Color1 data, with TintPercent1 as the coverage.
				    iPercents[0] = tc.TintPercent1;
				  }
				  break;

				case EPatchType.OVERPRINT:
					{
						iDim = 2;
						ColorData cd1 = tc.Color1.ColorDataList.First(col => col.ColorimetricMeasurementCondition == measCond);
						ColorData cd2 = tc.Color2.ColorDataList.First(col => col.ColorimetricMeasurementCondition == measCond);
						// Mixed data is never combined: if either color lacks reflectances, both
						// are taken as Lab.
						if (cd1.IsReflsAvailable() && cd2.IsReflsAvailable())
						{
							dRefls[0] = cd1.GetRefls();
							dRefls[1] = cd2.GetRefls();
							bRefls = true;
						}
						else
						{
							labArr[0] = cd1.GetLab();
							labArr[1] = cd2.GetLab();
						}
					}
					break;

				case EPatchType.GRAYSOLID:
					{
						iDim = 3;
						ColorData cd1 = tc.Color1.ColorDataList.First(col => col.ColorimetricMeasurementCondition == measCond);
						ColorData cd2 = tc.Color2.ColorDataList.First(col => col.ColorimetricMeasurementCondition == measCond);
						ColorData cd3 = tc.Color3.ColorDataList.First(col => col.ColorimetricMeasurementCondition == measCond);
						if (cd1.IsReflsAvailable() && cd2.IsReflsAvailable() && cd3.IsReflsAvailable())
						{
							dRefls[0] = cd1.GetRefls();
							dRefls[1] = cd2.GetRefls();
							dRefls[2] = cd3.GetRefls();
							bRefls = true;
						}
						else
						{
							labArr[0] = cd1.GetLab();
							labArr[1] = cd2.GetLab();
							labArr[2] = cd3.GetLab();
						}
					}
					break;

				case EPatchType.GRAYTINT:
					{
						iDim = 3;
						ColorData cd1 = tc.Color1.ColorDataList.First(col => col.ColorimetricMeasurementCondition == measCond);
						ColorData cd2 = tc.Color2.ColorDataList.First(col => col.ColorimetricMeasurementCondition == measCond);
						ColorData cd3 = tc.Color3.ColorDataList.First(col => col.ColorimetricMeasurementCondition == measCond);
						if (cd1.IsReflsAvailable() && cd2.IsReflsAvailable() && cd3.IsReflsAvailable())
						{
							dRefls[0] = cd1.GetRefls();
							dRefls[1] = cd2.GetRefls();
							dRefls[2] = cd3.GetRefls();
							bRefls = true;
						}
						else
						{
							labArr[0] = cd1.GetLab();
							labArr[1] = cd2.GetLab();
							labArr[2] = cd3.GetLab();
						}
						iPercents[0] = tc.TintPercent1;
						iPercents[1] = tc.TintPercent2;
						iPercents[2] = tc.TintPercent3;
					}
					break;

				// Paper needs no estimation. Its stored data for measCond becomes the result,
				// which makes the estimation block below skip.
				case EPatchType.PAPER:
					{
						_cdCombined = tc.ColorDataList.First(cd => cd.ColorimetricMeasurementCondition == measCond);

					}

					break;

				default:
					throw new InvalidColorTypeException(string.Format("Invalid Color Type [{0}].", tc.ColorType));
			}

			// Only the paper case sets _cdCombined in the switch, so null here means an estimate
			// is still needed.
			if (_cdCombined == null)
			{
				if (bRefls)
				{
					// Paper reflectances come from the paper when it has them; otherwise defaults
					// are chosen for the paper's illuminant/observer and density status.
					double[] dRFlsPaper = bReflsPaper ? paperCD.GetRefls() : CreateDefaultPaperReflectances(paperColor, measCond);
					_cdCombined = new ColorData
						(ColorLib.EstimateRefls(iDim, dRefls, iPercents, dRFlsPaper),
						eIllumObs,
						eDensityStatus,
						calSpaceType,
						measCond);
					// The best-color estimate uses the same inputs with a different ColorLib
					// routine, so its result can differ from the combined color.
					_cdBestColor = new ColorData
						(ColorLib.EstimateReflsForBestColor(iDim, dRefls, iPercents, dRFlsPaper),
						eIllumObs,
						eDensityStatus,
						calSpaceType,
						measCond);
				}
				else
				{
					// On the Lab path the paper's Lab is the white point, and the one estimate
					// serves as both results.
					CIELABCOORD whitePoint = paperCD.GetLab();
					_cdCombined = new ColorData
						(ColorLib.EstimateColor(iDim, labArr, iPercents, ref whitePoint),
						eIllumObs,
						eDensityStatus,
						calSpaceType,
						measCond);
					_cdBestColor = _cdCombined;
				}
			}
			else
			{
				_cdBestColor = _cdCombined;
			}
		}

		/// <summary>
		/// The paper's data for measCond is used if present, otherwise its first entry. It serves
		/// only to pick the illuminant/observer and density status for the default paper data. The
		/// IsActiveHandheldSpectroEye result is also passed to the default lookup.
		/// </summary>
		private double[] CreateDefaultPaperReflectances(TargetColor paperColor, DeviceMeasurementCondition measCond)
		{
			if (paperColor.HasColorDataFor(measCond))
			{
				return ATSIIConstants.GetDefaultPaperColorData(
				paperColor.ColorDataFor(measCond).GetIllumObs(),
				paperColor.ColorDataFor(measCond).GetDensityStatus(),
				IsActiveHandheldSpectroEye()).GetRefls();
			}

			return ATSIIConstants.GetDefaultPaperColorData(
			paperColor.ColorDataList.First().GetIllumObs(),
			paperColor.ColorDataList.First().GetDensityStatus(),
			IsActiveHandheldSpectroEye()).GetRefls();
		}

		private EHandheldType GetActiveHandheldType()
		{
			return HandheldDeviceManager.GetInstance().ActiveHandheldModel;
		}

		/// <summary>
		/// The model is read from the HandheldDeviceManager singleton at call time, so the result
		/// reflects whichever device is active when the combiner is built.
		/// </summary>
		private bool IsActiveHandheldSpectroEye()
		{
			return GetActiveHandheldType() == EHandheldType.SpectroEye;
		}

		public virtual ColorData GetCombinedColorData()
		{
			return _cdCombined;
		}

		public virtual ColorData GetBestColorColorData()
		{
			return _cdBestColor;
		}
		#endregion Methods
	}
}
