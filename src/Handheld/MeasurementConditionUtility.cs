/*
 * Helper functions for device measurement conditions. They give a short label for each condition
 * and choose between a colorimetric and a densitometric condition for an attribute type. They also
 * check that the component colors of a multi-color target patch were measured under the same
 * colorimetric conditions. That check collects each component color's conditions into lists and
 * compares them as sets through the CompareListsEqual overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ATSIICore;
using AlraLio.ColorEnumerations;
using AlraLio.ColorLibIII;

namespace Handheld
{
    public static class MeasurementConditionUtility
    {
        public static string GetDescription(DeviceMeasurementCondition measurementCondition)
        {
            switch (measurementCondition)
            {
                // DMS_NONE is labelled "M0" and DMS_VTD2014 gets an empty label; any condition not
                // listed here throws ArgumentException.
                case DeviceMeasurementCondition.DMS_NONE:
                    return "M0";
                case DeviceMeasurementCondition.DMS_M1:
                    return "M1";
                case DeviceMeasurementCondition.DMS_M3:
                    return "M3";
                case DeviceMeasurementCondition.DMS_D65:
                    return "D65";
                case DeviceMeasurementCondition.DMS_VTD2014:
                    return "";
                default:
                    throw new ArgumentException(string.Format("Measurement Condition [{0}] is not supported", measurementCondition));
            }
        }

        public static DeviceMeasurementCondition GetMeasurementConditionForAttributeType(EAttributeType attributeType,DeviceMeasurementCondition colorimetricMeasurementCondition,DeviceMeasurementCondition densitometricMeasurementCondition)
        {
            // Color-difference, brightness, verbal color and the L, A and B attributes take the
            // colorimetric condition; every other attribute type takes the densitometric one.
            if (attributeType == EAttributeType.ATTRIBUTE_DELTAE_LAB || attributeType == EAttributeType.ATTRIBUTE_DELTAE_CMC
                || attributeType == EAttributeType.ATTRIBUTE_DELTAE_CIE94 || attributeType == EAttributeType.ATTRIBUTE_DELTAE_CIE2000
                || attributeType == EAttributeType.ATTRIBUTE_BRIGHTNESS || attributeType == EAttributeType.ATTRIBUTE_VERBAL_COLOR||
                attributeType == EAttributeType.ATTRIBUTE_G7_DELTAE_AB || attributeType == EAttributeType.ATTRIBUTE_L 
                ||attributeType == EAttributeType.ATTRIBUTE_A || attributeType == EAttributeType.ATTRIBUTE_B)
            {
                return colorimetricMeasurementCondition;
            }
            else
            {
                return densitometricMeasurementCondition;
            }
        }

        public static bool VerifyConsistentMeasurementConditions(ATSIICore.Targets.TargetColor tc)
        {
            // Overprint patches compare Color1 with Color2, and gray solid and gray tint patches
            // compare Color1, Color2 and Color3; any other patch type passes without a check.
            ColorBar.EPatchType patchType = tc.ColorType;
            switch (patchType)
            {
                case ColorBar.EPatchType.OVERPRINT:
                    // Only the colorimetric condition of each ColorData entry is gathered;
                    // densitometric conditions play no part in this check.
                    var Color1MeasureCond = tc.Color1.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList();
                    var Color2MeasureCond = tc.Color2.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList();
                    return CompareListsEqual(Color1MeasureCond, Color2MeasureCond);
                case ColorBar.EPatchType.GRAYSOLID:
                    var Color1MeasureCond1 = tc.Color1.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList();
                    var Color2MeasureCond1 = tc.Color2.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList();
                    var Color3MeasureCond = tc.Color3.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList();
                    return CompareListsEqual(Color1MeasureCond1, Color2MeasureCond1, Color3MeasureCond);
                case ColorBar.EPatchType.GRAYTINT:
                    var Color1MeasureCond2 = tc.Color1.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList();
                    var Color2MeasureCond2 = tc.Color2.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList();
                    var Color3MeasureCond2 = tc.Color3.ColorDataList.Select(cd => cd.ColorimetricMeasurementCondition).ToList();
                    return CompareListsEqual(Color1MeasureCond2, Color2MeasureCond2, Color3MeasureCond2);
                default:
                    return true;     
            }
        }

        /// <summary>
        /// Compares as sets, so order and duplicates are ignored: {DMS_M1, DMS_M1, DMS_D65} equals
        /// {DMS_D65, DMS_M1}. Two empty lists are equal, and a null list makes Except throw
        /// ArgumentNullException.
        /// </summary>
        internal static bool CompareListsEqual(IList<DeviceMeasurementCondition> list1,
            IList<DeviceMeasurementCondition> list2)
        {
            return !list1.Except(list2).Any() && !list2.Except(list1).Any();
        }

        /// <summary>
        /// Checks all six ordered pairs, so it is true only when the three lists contain the same
        /// set of distinct conditions. As in the two-list form, order, duplicates and empty lists
        /// follow set rules.
        /// </summary>
        internal static bool CompareListsEqual(IList<DeviceMeasurementCondition> list1,
            IList<DeviceMeasurementCondition> list2, IList<DeviceMeasurementCondition> list3)
        {
            // - check if we have same measurement condition for all the 3 collections
            return !list1.Except(list2).Any() && !list1.Except(list3).Any()
                && !list2.Except(list1).Any() && !list2.Except(list3).Any()
                && !list3.Except(list1).Any() && !list3.Except(list2).Any();
        }

    }
}
