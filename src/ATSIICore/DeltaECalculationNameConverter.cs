using System;

namespace ATSIICore
{
	/// <summary>
	/// Summary description for DeltaECalculationNameConverter.
	/// </summary>
	public class DeltaECalculationNameConverter
	{
		private const string CIE_2000 = "CIE 2000";
		private const string CIE_94 = "CIE 94";
		private const string CMC = "CMC";
		private const string CIE_76 = "CIE 76";

		/// <summary>
		/// Gets the delta E enum from the specified string; unknown strings give CIE 76.
		/// </summary>
		/// <param name="sDeltaE">Name of the delta E calculation.</param>
		/// <returns>If the delta E string is null, throws exception.</returns>
		public static EDeltaECalculation GetDeltaCalculationFromString(string sDeltaE)
		{
			if (sDeltaE == null)
			{
				throw new ArgumentNullException("sDeltaE");
			}

			// Every constant is already upper case, so upper-casing the input makes matching
			// case-insensitive. Spaces are not trimmed, so "CIE94" or " CMC" fall through to CIE
			// 76.
			sDeltaE = sDeltaE.ToUpper();

			if (CIE_94.Equals(sDeltaE))
			{
				return EDeltaECalculation.CIE_94;
			}
			else if (CIE_2000.Equals(sDeltaE))
			{
				return EDeltaECalculation.CIE_2000;
			}
			else if (CMC.Equals(sDeltaE))
			{
				return EDeltaECalculation.CMC;
			}
			else if (CIE_76.Equals(sDeltaE))
			{
				return EDeltaECalculation.CIE_76;
			}
			else
			{
				// Unknown names fall back to CIE 76 instead of throwing. The reverse conversion
				// below does throw.
				return EDeltaECalculation.CIE_76;
			}
		}

		/// <summary>
		/// Gets delta E string from the specified enum
		/// </summary>
		/// <param name="DECalc">Encapsulates what type of delta E calculation is desired.</param>
		/// <returns>If invalid delta E enumeration value is passed, throws and exception.</returns>
		public static string GetDeltaEStringFromEnum(EDeltaECalculation DECalc)
		{
			string sDE;

			switch (DECalc)
			{
				case EDeltaECalculation.CIE_94:
					sDE = CIE_94;
					break;
				case EDeltaECalculation.CIE_2000:
					sDE = CIE_2000;
					break;
				case EDeltaECalculation.CMC:
					sDE = CMC;
					break;
				case EDeltaECalculation.CIE_76:
					sDE = CIE_76;
					break;
				// Any value other than the four named ones throws, including a cast integer.
				default:
					throw new ArgumentException("Invalid Delta E value.");
			}

			return sDE;
		}
	}
}
