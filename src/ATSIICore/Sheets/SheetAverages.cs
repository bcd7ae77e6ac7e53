using System;
using System.Collections;
using System.Collections.Generic;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;

namespace ATSIICore.Sheets
{
    /// <summary>
    /// Represents the averages for all patch types on a particular sheet.
    /// </summary>
    [Serializable()]
    public class SheetAverages
    {
        /// <summary>
        /// Computes and returns the averages of the sheet.  The computation is based off the zone average
        /// that are already pre-computed.  The averatges are not pre-computed for the sheet however.
        /// </summary>
        /// <param name="tarTolsWrapper">Used for the targets in the delta E calculation</param>
        /// <param name="measCondColor">Measurement condition used to retrieve the targets</param>
        /// <param name="zoneAverages">All available zone</param>
        /// <param name="iMinPrintedZone">the zone number representing the smallest zone in this sheet ( normally one(1) )</param>
        /// <param name="iMaxPrintedZone">the zone number representing the largest zone in this sheet</param>
        /// <param name="deltaEParameters">Used for kl, kc, and kh values</param>
        /// <returns></returns>
        public virtual Hashtable GetSheetAverages(
            TargetTolerance.TarTolsWrapper tarTolsWrapper,
            DeviceMeasurementCondition measCondColor, 
            ZoneAverages zoneAverages, 
            int iMinPrintedZone, 
            int iMaxPrintedZone, 
            IDeltaEParameters deltaEParameters)
        {
            // an hashtable composed of color keys and average calculated values
            Hashtable patchTotalNumberMap = new Hashtable();
            // For each key, averageHashtable holds the running average and patchTotalNumberMap
            // holds how many zones have been folded into it.
            Hashtable averageHashtable = new Hashtable();

            // Zones are visited from min to max. A zone whose lookup throws ApplicationException
            // is skipped and does not count towards any average.
            for (int iZoneNumber = iMinPrintedZone; iZoneNumber <= iMaxPrintedZone; iZoneNumber++)  // 1 is the first printed zone
            {
                IDictionary<TColorKeyAndEAttribute, AverageCalculatedValue> tHashForZoneNumber;
                try
                {
                    tHashForZoneNumber = zoneAverages.GetHashtableForZoneNumber(iZoneNumber);
                }
                catch (ApplicationException)
                {
                    continue;
                }

                foreach (TColorKeyAndEAttribute colorKeyAndEAttribute in tHashForZoneNumber.Keys)
                {
                    TColorKeyAndEAttribute tColorKeyAndEAttribute = colorKeyAndEAttribute;
                    AverageCalculatedValue tAverageCalculatedValue = tHashForZoneNumber[tColorKeyAndEAttribute];

                    if (tAverageCalculatedValue != null)
                    {
                        //check it this type of average has already been looked at.
                        if (averageHashtable.ContainsKey(tColorKeyAndEAttribute)
                            && averageHashtable[tColorKeyAndEAttribute] != null)
                        {
                            AverageCalculatedValue currentAverageValue = (AverageCalculatedValue)averageHashtable[tColorKeyAndEAttribute];

                            // amount is the number of zones already in the average; the new value
                            // gets weight 1. Example: average 2 over 1 zone with new value 4 gives
                            // (2*1+4)/2 = 3. Then 6 with amount 2 gives (3*2+6)/3 = 4.
                            int amount = (int)patchTotalNumberMap[tColorKeyAndEAttribute];

                            // Delta E is not averaged directly. The three Lab components are
                            // averaged, and delta E is recomputed from the averaged Lab against
                            // the running target. The result is the delta E of the mean color, not
                            // the mean of the zones' delta E values.
                            if (IsDeltaEAttribute(tColorKeyAndEAttribute.AttrType))
                            {
                                var l = tarTolsWrapper.GetTarTol(tColorKeyAndEAttribute.ColorKey.ColorName, EAttributeType.ATTRIBUTE_L).GetRunningToNumbersTarget(measCondColor);
                                var a = tarTolsWrapper.GetTarTol(tColorKeyAndEAttribute.ColorKey.ColorName, EAttributeType.ATTRIBUTE_A).GetRunningToNumbersTarget(measCondColor);
                                var b = tarTolsWrapper.GetTarTol(tColorKeyAndEAttribute.ColorKey.ColorName, EAttributeType.ATTRIBUTE_B).GetRunningToNumbersTarget(measCondColor);
                                var targetRunningToLab = new CIELABCOORD(l, a, b);
                                currentAverageValue.ActualValue = AverageDeltaE(currentAverageValue.ActualValue, amount, tAverageCalculatedValue.ActualValue, targetRunningToLab, deltaEParameters);
                            }
                            else
                            {
                                currentAverageValue.ActualValue =
                                    Average(currentAverageValue.ActualValue, amount, tAverageCalculatedValue.ActualValue);
                            }

                            patchTotalNumberMap[tColorKeyAndEAttribute] = amount + 1;
                        }
                        else // this is the first time given color / type of average is seen.
                        {
                            // Cloned so that updating the running average does not write into the
                            // zone's own stored value. A key seen in only one zone keeps that
                            // zone's values unchanged, including its stored delta E.
                            averageHashtable[tColorKeyAndEAttribute] = tAverageCalculatedValue.Clone(); // Make a clone.
                            patchTotalNumberMap[tColorKeyAndEAttribute] = 1;
                        }
                    }
                }
            }

            return averageHashtable;
        }

        /// <summary>
        /// Abstraction over the deltaE EAttribute enumerations
        /// </summary>
        /// <param name="attrType">The attribute type to check against</param>
        /// <returns>returns true if it is one of our named delta E attribute types</returns>
        public static bool IsDeltaEAttribute(EAttributeType attrType)
        {
            // Only these four attributes take the Lab-averaging path; any other attribute is
            // averaged component by component.
            return attrType == EAttributeType.ATTRIBUTE_DELTAE_CIE2000
                   || attrType == EAttributeType.ATTRIBUTE_DELTAE_CIE94
                   || attrType == EAttributeType.ATTRIBUTE_DELTAE_CMC
                   || attrType == EAttributeType.ATTRIBUTE_DELTAE_LAB;
        }

        /// <summary>
        /// Calculates the average of a given set of numbers following the next pattern:
        ///     ((number = (current number * amount) + value) / (amount + 1))
        /// </summary>
        /// <param name="currentAverage">current position of the data based on input and all calls made previously</param>
        /// <param name="amount">number of calls have been made to this object already</param>
        /// <param name="values">full set of data which will be added to calculate the new average</param>
        /// <param name="targetLab">in order to calculate the new delta E</param>
        /// <param name="deltaEParameters">in oder to calculate the new delta E</param>
        /// <returns>the sum of the data divided by the amount of sets</returns>
        private TAverageCalculatedValue AverageDeltaE(TAverageCalculatedValue currentAverage, int amount, TAverageCalculatedValue values, CIELABCOORD targetLab, IDeltaEParameters deltaEParameters)
        {
            double av1 = (currentAverage.DValue1 * amount + values.DValue1) / (amount + 1);
            double av2 = (currentAverage.DValue2 * amount + values.DValue2) / (amount + 1);
            double av3 = (currentAverage.DValue3 * amount + values.DValue3) / (amount + 1);
            // The fourth value is not averaged but replaced by the delta E of the averaged Lab.
            double am = CalculateDE(targetLab, deltaEParameters, new CIELABCOORD(av1, av2, av3));

            return new TAverageCalculatedValue(av1, av2, av3, am);
        }

        /// <summary>
        /// Abstraction over the delta E formulas
        /// </summary>
        /// <param name="targetLab">the target</param>
        /// <param name="deltaEParameters">the parameters used for calculating</param>
        /// <param name="trialLab">this is the actual in this context</param>
        /// <returns>Returns a delta E of target against trail using the specified formula in the parameters</returns>
        private static double CalculateDE(CIELABCOORD targetLab, IDeltaEParameters deltaEParameters, CIELABCOORD trialLab)
        {
            // The formula comes from the parameters. CIE_76 uses the plain Lab difference, and any
            // value not listed throws.
            switch (deltaEParameters.GetDefaultDeltaECalculation())
            {
                case EDeltaECalculation.CIE_2000:
                    return ColorLib.LabToDE2000(ref trialLab, ref targetLab, deltaEParameters.GetKL(), deltaEParameters.GetKC(), deltaEParameters.GetKH());
                case EDeltaECalculation.CIE_94:
                    return ColorLib.LabToDE94(ref trialLab, ref targetLab, deltaEParameters.GetLDeltaECIE94(), deltaEParameters.GetCDeltaECIE94());
                case EDeltaECalculation.CMC:
                    return ColorLib.LabToDEcmc(ref trialLab, ref targetLab, deltaEParameters.GetLDeltaECMC(), deltaEParameters.GetCDeltaECMC());
                case EDeltaECalculation.CIE_76:
                    return ColorLib.LabToDELab(ref trialLab, ref targetLab);
                default:
                    throw new ArgumentOutOfRangeException(); 
            }
        }

        /// <summary>
        /// Calculates the average of a given set of numbers following the next pattern:
        ///     ((number = (current number * amount) + value) / (amount + 1))
        /// </summary>
        /// <param name="currentAverage">current number of the data base on input and all data  call made previously</param>
        /// <param name="amount">number of calls have been made to this object already</param>
        /// <param name="values">full set of data which will be added to calculate the new average</param>
        /// <returns>the sum of the data divided by the amount of sets</returns>
        private TAverageCalculatedValue Average(TAverageCalculatedValue currentAverage, int amount, TAverageCalculatedValue values)
        {
            double av1 = ((currentAverage.DValue1 * amount) + values.DValue1) / (amount + 1);
            // Single-value results only carry DValue1; the other components are neither averaged
            // nor kept.
            if (currentAverage.EValueType == EAverageCalculatedValueType.SINGLE_VALUE)
            {
                return new TAverageCalculatedValue(av1);
            }

            double av2 = ((currentAverage.DValue2 * amount) + values.DValue2) / (amount + 1);
            double av3 = ((currentAverage.DValue3 * amount) + values.DValue3) / (amount + 1);
            double av4 = ((currentAverage.DValue4 * amount) + values.DValue4) / (amount + 1);

            return new TAverageCalculatedValue(av1, av2, av3, av4);
        }
    }
}
