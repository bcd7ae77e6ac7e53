using System;
using System.Collections.Generic;
using System.Drawing;
using ATSIICore;
using ATSIICore.Inks;
using AlraLio.ColorEnumerations;

namespace ColorBar.UI
{
	/// <summary>
	/// Display services for colour bar patches.
	/// </summary>
	public static class PatchUtility
	{
		/// <summary>
		/// Gets the colour a patch shows: the paper printed with the inks of the patch's ink wells that are turned on,
		/// each at its tint. Each ink layer scales the paper's reflectance by (1 - tint * (1 - ink / paper)); this is done
		/// on the spectra when the paper and all inks have reflectances, else on the display colours.
		/// </summary>
		/// <param name="patch">the patch</param>
		/// <param name="inkWells">the ink wells, numbered as the patch numbers them (before the start location)</param>
		/// <param name="paperColor">colour of the paper</param>
		/// <param name="eIllObs">illuminant and observer the spectra are shown under</param>
		/// <param name="eDensityStatus">density status of the colour data (the display colour doesn't depend on it)</param>
		/// <param name="calSpaceType">calibration space of the colour data (the display colour doesn't depend on it)</param>
		public static Color GetPatchColor(Patch patch, InkWellsInterface inkWells, ColorData paperColor, EIllumObs eIllObs,
			EDensityStatus eDensityStatus, ECalSpaceType calSpaceType)
		{
			if (patch == null)
			{
				throw new ArgumentNullException("patch");
			}
			if (paperColor == null)
			{
				throw new ArgumentNullException("paperColor");
			}

			List<ColorData> lstInkColors = new List<ColorData>();
			List<double> lstTints = new List<double>();
			int[] arrInkWells = patch.GetInkwellsForPatch();
			int[] arrTints = patch.GetTintsForPatch();
			// Without ink wells, or without the ink wells to look them up in, the patch shows the
			// paper colour alone.
			if (arrInkWells != null && inkWells != null)
			{
				for (int i = 0; i < arrInkWells.Length; i++)
				{
					int iInkWell = inkWells.GetInkWellNumberAdjustedForStartLocation(arrInkWells[i]);
					// Wells that are turned off or have no ink colour are left out, so they print
					// as paper.
					Ink ink = inkWells.IsTurnOn(iInkWell) ? inkWells.GetInk(iInkWell) : null;
					if (ink != null && ink.GetInkColor() != null)
					{
						lstInkColors.Add(ink.GetInkColor());
						// The tint goes from percent to a fraction: 50 becomes 0.5.
						lstTints.Add(arrTints[i] / 100.0);
					}
				}
			}

			// TrueForAll is true for an empty list, so a patch without inks uses the paper
			// spectrum whenever the paper has one.
			bool bSpectral = paperColor.IsReflsAvailable() && lstInkColors.TrueForAll(cd => cd.IsReflsAvailable());
			if (bSpectral)
			{
				double[] dPaperRefls = paperColor.GetRefls();
				// A copy, so each layer's ratio is taken against the unprinted paper and not
				// against the spectrum darkened by earlier layers.
				double[] dRefls = (double[])dPaperRefls.Clone();
				for (int i = 0; i < lstInkColors.Count; i++)
				{
					double[] dInkRefls = lstInkColors[i].GetRefls();
					// Only wavelengths present in both spectra are printed on; the rest keep the
					// paper's value.
					for (int iWavelength = 0; iWavelength < dRefls.Length && iWavelength < dInkRefls.Length; iWavelength++)
					{
						dRefls[iWavelength] *= GetLayerFactor(dInkRefls[iWavelength], dPaperRefls[iWavelength], lstTints[i]);
					}
				}
				return Util.ColorUtility.GetDisplayColor(dRefls, eIllObs);
			}

			Color paper = Util.ColorUtility.GetDisplayColor(paperColor);
			double dRed = paper.R;
			double dGreen = paper.G;
			double dBlue = paper.B;
			for (int i = 0; i < lstInkColors.Count; i++)
			{
				Color ink = Util.ColorUtility.GetDisplayColor(lstInkColors[i]);
				dRed *= GetLayerFactor(ink.R, paper.R, lstTints[i]);
				dGreen *= GetLayerFactor(ink.G, paper.G, lstTints[i]);
				dBlue *= GetLayerFactor(ink.B, paper.B, lstTints[i]);
			}
			// Rounded and clamped to 0..255 for Color.FromArgb.
			return Color.FromArgb(ToByte(dRed), ToByte(dGreen), ToByte(dBlue));
		}

		// share of the paper's light that an ink layer of the given tint leaves
		private static double GetLayerFactor(double dInk, double dPaper, double dTint)
		{
			// The ratio is capped at 1, so ink brighter than paper counts as paper, and paper with
			// no light is left unchanged. Paper 0.8, ink 0.2, tint 0.5 gives ratio 0.25 and factor
			// 1 - 0.5 * 0.75 = 0.625.
			double dInkOverPaper = dPaper > 0 ? Math.Min(1.0, Math.Max(0.0, dInk / dPaper)) : 1.0;
			return 1.0 - dTint * (1.0 - dInkOverPaper);
		}

		private static int ToByte(double dValue)
		{
			return (int)Math.Round(Math.Min(255.0, Math.Max(0.0, dValue)));
		}
	}
}
