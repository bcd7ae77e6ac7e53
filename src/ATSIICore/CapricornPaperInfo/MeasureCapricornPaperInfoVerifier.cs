/*
 * Decides whether a measured paper is close enough to the job's paper standard. With a virtual
 * connection it always accepts. For a density-only device, or a standard without reflectances, it
 * compares densities when the optics type is known, else M0 reflectances converted to Lab against
 * the standard's Lab. Otherwise it compares the two reflectance sets by E94 deltaE.
 */
using System;
using ATSIICore.Measurement.Capricorn;
using Handheld;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;

namespace ATSIICore.CapricornPaperInfo
{
	public class MeasureCapricornPaperInfoVerifier : IMeasureCapricornPaperInfoVerifier
	{
		private readonly IInstrumentOpticsType _opticsType;
		private readonly IHandheldConnectionStatus _connectionStatus;
		private readonly bool _isVirtualConnectionEnabled;

		public MeasureCapricornPaperInfoVerifier(
			IInstrumentOpticsType opticsType,
			IHandheldConnectionStatus connectionStatus,
			bool isVirtualConnectionEnabled)
		{
			_opticsType = opticsType;
			_connectionStatus = connectionStatus;
			_isVirtualConnectionEnabled = isVirtualConnectionEnabled;
		}

		public bool IsPaperMeasurementCloseToStandard(
			CapricornPaperMeasurement measurement,
			ColorData paperStandard,
			EIllumObs illumObs,
			double allowableDeltaE,
			double allowableDensityDifference)
		{
			if (_isVirtualConnectionEnabled)
			{
				return true;
			}

			if (_connectionStatus.IsDensityOnlyDevice || !paperStandard.IsReflsAvailable())
			{
				// Without an optics type the density that was measured cannot be chosen, so Lab
				// deltaE is used instead.
				if (_opticsType != null)
				{
					return AreDensitiesCloseEnough(
						GetMeasuredPaperDensity(measurement),
						paperStandard.GetDensity(),
						allowableDensityDifference);
				}

				return IsDeltaECloseEnough(
					measurement.MeasurementData.PaperReflsM0,
					paperStandard.GetLab(),
					illumObs,
					allowableDeltaE);
			}

			return IsDeltaECloseEnough(
				measurement.MeasurementData.PaperReflsM0,
				paperStandard.GetRefls(),
				illumObs,
				allowableDeltaE);
		}

		private bool IsDeltaECloseEnough(
			double[] refls1,
			CIELABCOORD lab2,
			EIllumObs illumObs,
			double allowableDeltaE)
		{
			// This Lab path uses a strict less-than, unlike the reflectance path below. With a
			// limit of 10, a deltaE of exactly 10 fails here but passes there.
			return ColorLib.CalculateDE(
				ColorLib.ReflToCIELab(refls1, illumObs),
				lab2,
				EDEType.E94,
				1.0,
				1.0,
				1.0) < allowableDeltaE;
		}

		private bool IsDeltaECloseEnough(
			double[] refls1,
			double[] refls2,
			EIllumObs illumObs,
			double allowableDeltaE)
		{
			return ColorLib.CalculateDE(
				refls1,
				refls2,
				illumObs,
				EDEType.E94,
				1.0,
				1.0,
				1.0) <= allowableDeltaE;
		}

		private static bool AreDensitiesCloseEnough(
			DENSITYSTRUCT_NS density1,
			DENSITYSTRUCT_NS density2,
			double allowableDensityDifference)
		{
			// Every channel must be within the limit. With 0.5, a measured cyan of 0.10 against a
			// standard of 0.55 differs by 0.45 and passes; 0.04 against 0.60 differs by 0.56 and
			// fails.
			return Math.Abs(density1.v - density2.v) <= allowableDensityDifference
			       && Math.Abs(density1.c - density2.c) <= allowableDensityDifference
			       && Math.Abs(density1.m - density2.m) <= allowableDensityDifference
			       && Math.Abs(density1.y - density2.y) <= allowableDensityDifference;
		}
		
		private DENSITYSTRUCT_NS GetMeasuredPaperDensity(CapricornPaperMeasurement measurement)
		{
			// Polarized optics use the polarized density; every other optics type uses the
			// UV-included density.
			if (_opticsType.InstrumentOpticsType == EOpticsType.POLARIZED)
			{
				return new DENSITYSTRUCT_NS(measurement.MeasurementData.DensityPolarized);
			}

			return new DENSITYSTRUCT_NS(measurement.MeasurementData.DensityUVIncluded);
		}
	}
}
