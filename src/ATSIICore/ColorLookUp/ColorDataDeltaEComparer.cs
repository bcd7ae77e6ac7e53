/*
 * Computes a color difference (DE) between two ColorData values, using whichever representation
 * the two of them can both supply.
 */
using System;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;

namespace ATSIICore.ColorLookUp
{
	public class ColorDataDeltaEComparer
	{
		public ColorDataDeltaEComparer()
		{
		}

		/// <summary>
		/// Cases are tried in order. If both have reflectances, DE is computed from the spectra
		/// under cd1's illuminant/observer. If one has reflectances and the other has Lab, the
		/// reflectances are converted to Lab under the Lab side's illuminant/observer. If both have
		/// Lab, they are compared only when their illuminant/observer match. When no case applies
		/// the method returns false and leaves dDE unchanged, so callers must check the result.
		/// </summary>
		public virtual bool Compare(ColorData cd1, ColorData cd2, EDEType edeType, double KL, double KC, double KH, ref double dDE)
		{
			// The value returned by ColorData.GetNull() is rejected the same way as null.
			if (cd1 == null || cd1 == ColorData.GetNull())
				throw new ArgumentNullException("cd1");
			if (cd2 == null || cd2 == ColorData.GetNull())
				throw new ArgumentNullException("cd2");

			if (cd1.IsReflsAvailable() && cd2.IsReflsAvailable())
			{
				dDE = ColorLib.CalculateDE(cd1.GetRefls(), cd2.GetRefls(), cd1.GetIllumObs(), edeType, KL, KC, KH);
				return true;
			}

			if (cd1.IsReflsAvailable() && cd2.IsLabAvailable())
			{
				CIELABCOORD cieLab1 = ColorLib.ReflToCIELab(cd1.GetRefls(), cd2.GetIllumObs());
				dDE = ColorLib.CalculateDE(cieLab1, cd2.GetLab(), edeType, KL, KC, KH);
				return true;
			}

			if (cd1.IsLabAvailable() && cd2.IsReflsAvailable())
			{
				CIELABCOORD cieLab2 = ColorLib.ReflToCIELab(cd2.GetRefls(), cd1.GetIllumObs());
				dDE = ColorLib.CalculateDE(cd1.GetLab(), cieLab2, edeType, KL, KC, KH);
				return true;
			}

			if (cd1.IsLabAvailable() && cd2.IsLabAvailable())
			{
				if (cd1.GetIllumObs() != cd2.GetIllumObs())
					return false;
				dDE = ColorLib.CalculateDE(cd1.GetLab(), cd2.GetLab(), edeType, KL, KC, KH);
				return true;
			}

			return false;
		}
	}
}
