/*
 * Writes the per-sheet averages into the PostScan/Averages element of an XML document, with one
 * child element per supported attribute type and one Ink element per color key under it.
 * WriteAverages groups the Hashtable keys by attribute type. Each group then goes through
 * WriteAveragesForAttribute and WriteAverageForInk, which add the ink name, a Substrate marker for
 * the job's paper, tint percentages and the averaged value or values. For delta E attributes, the
 * job serves as the delta E parameter source, which decides the DeltaEType text and which
 * weighting constants are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ATSIICore.Jobs;
using ATSIICore.Sheets;
using AlraLio.ColorEnumerations;
using AlraLio.Localization;
using AlraLio.Utility;
using AlraLio.Utility.Logging;

namespace ATSIICore.FileWriters
{
    internal class AveragesWriterHelper
    {
        /// <summary>
        /// Entry point. The keys of sheetAverages must be TColorKeyAndEAttribute and the values
        /// AverageCalculatedValue. isFront selects which paper of the job counts as the substrate.
        /// </summary>
        public static void WriteAverages(Job job, XDocument xDoc, Hashtable sheetAverages, bool isFront)
        {
            try
            {
                // A null table writes nothing and leaves the Averages element untouched.
                if (sheetAverages == null) { return; }
                // The document must already contain PostScan/Averages. Without it, the failure
                // surfaces as an exception and is logged by the catch below.
                XElement averagesElement = xDoc.Element("PostScan").Element("Averages");
            
                // Groups the Hashtable keys by attribute type. For example, keys (Cyan, L),
                // (Magenta, L) and (Cyan, Density) give two groups: L with two keys and Density
                // with one.
                var keyAndAttributes = new Dictionary<EAttributeType, IList<TColorKeyAndEAttribute>>();
                foreach (TColorKeyAndEAttribute colorKeyAndEAttribute in sheetAverages.Keys)
                {
                    if (!keyAndAttributes.ContainsKey(colorKeyAndEAttribute.AttrType))
                    {
                        keyAndAttributes.Add(colorKeyAndEAttribute.AttrType, new List<TColorKeyAndEAttribute>());
                    }
                    keyAndAttributes[colorKeyAndEAttribute.AttrType].Add(colorKeyAndEAttribute);
                }

                foreach (EAttributeType attributeType in keyAndAttributes.Keys)
                {
                    // The job is passed in as the IDeltaEParameters argument. The paper's color
                    // name and group name identify which ink entry is the substrate.
                    WriteAveragesForAttribute(attributeType, keyAndAttributes[attributeType], sheetAverages, averagesElement, job, job.GetPaper(isFront).ColorName, job.GetPaper(isFront).ColorGroupName);
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed. Attribute elements already appended
                // stay in the document, and later attributes are not written.
                ATSIIScanLogger.LogException("There was an error writing the Averages section of the XML File Writer", ex);
            }
        }

        private static void WriteAveragesForAttribute(EAttributeType attributeType, IList<TColorKeyAndEAttribute> colorKeyAndEAttributes, Hashtable sheetAverages, XElement averagesElement, IDeltaEParameters deltaEParameters, string paperName, string paperLibrary)
        {
            // Unsupported attribute types produce no element at all.
            if (!IsSupportedAveragesAttribute(attributeType)) { return; }
            // The attribute element is appended to Averages only after all of its inks are
            // written. If one ink throws, the whole attribute element is left out.
            var attributeNode = new XElement(AttributeTypeEnglishStrings.GetAttributeNameForXMLElements(attributeType));
            foreach (TColorKeyAndEAttribute colorKeyAndEAttribute in colorKeyAndEAttributes)
            {
                // The cast throws InvalidCastException if a value in the table is not an
                // AverageCalculatedValue.
                var calculatedValue = (AverageCalculatedValue)sheetAverages[colorKeyAndEAttribute];
                WriteAverageForInk(deltaEParameters, colorKeyAndEAttribute, calculatedValue, attributeNode, IsPaper(colorKeyAndEAttribute, paperName, paperLibrary));
            }
            averagesElement.Add(attributeNode);
        }

        private static bool IsPaper(TColorKeyAndEAttribute colorKeyAttribute, string paperName, string paperLibrary)
        {
            // Both names must match exactly, using case-sensitive ordinal comparison. A null
            // ColorName or GroupName on the key throws.
            return (colorKeyAttribute.ColorKey.ColorName.Equals(paperName) && colorKeyAttribute.ColorKey.GroupName.Equals(paperLibrary));
        }

        /// <summary>
        /// The listed types return false and are never written. Every other attribute type returns
        /// true.
        /// </summary>
        private static bool IsSupportedAveragesAttribute(EAttributeType attributeType)
        {
            switch (attributeType)
            {
                case EAttributeType.ATTRIBUTE_COLOR_AT_EQUIVALENT_DENSITY:
                case EAttributeType.ATTRIBUTE_L:
                case EAttributeType.ATTRIBUTE_A:
                case EAttributeType.ATTRIBUTE_B:
                case EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1:
                case EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2:
                case EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3:
                case EAttributeType.ATTRIBUTE_INVALID:
                case EAttributeType.ATTRIBUTE_MAX:
                case EAttributeType.ATTRIBUTE_VERBAL_COLOR:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Builds one Ink element with its children in a fixed order: InkName, optional Substrate,
        /// tint percentages, then the values. Numbers are formatted with two decimals in the
        /// current culture, so 3.14159 becomes "3.14".
        /// </summary>
        private static void WriteAverageForInk(IDeltaEParameters deltaEParameters, TColorKeyAndEAttribute colorKeyAttribute, AverageCalculatedValue calculatedValue, XContainer attributeNode, bool isPaper)
        {
            var inkNode = new XElement("Ink");
            inkNode.Add(new XElement("InkName", colorKeyAttribute.ColorKey.ColorName));
            if (isPaper)
            {
                // An empty Substrate element marks the entry whose name and group match the job's
                // paper.
                inkNode.Add(new XElement("Substrate"));
            }
            WriteAveragesInkTints(colorKeyAttribute, inkNode);

            // Delta E attributes write the four components DValue1 to DValue4 as l, a, b and
            // Average, followed by the calculation type and its constants. All other attributes
            // write only DValue1 as Average.
            if (SheetAverages.IsDeltaEAttribute(colorKeyAttribute.AttrType))
            {
                // Write Delta Values
                inkNode.Add(new XElement("l", calculatedValue.ActualValue.DValue1.ToString("f2")));
                inkNode.Add(new XElement("a", calculatedValue.ActualValue.DValue2.ToString("f2")));
                inkNode.Add(new XElement("b", calculatedValue.ActualValue.DValue3.ToString("f2")));
                inkNode.Add(new XElement("Average", calculatedValue.ActualValue.DValue4.ToString("f2")));
                // The DeltaEType text reflects the job's current default calculation at write
                // time.
                inkNode.Add(new XElement("DeltaEType", DeltaECalculationNameConverter.GetDeltaEStringFromEnum(deltaEParameters.GetDefaultDeltaECalculation())));
                WriteDeltaEConstants(deltaEParameters,inkNode);
            }
            else
            {
                // Write Attribute value
                inkNode.Add(new XElement("Average", calculatedValue.ActualValue.DValue1.ToString("f2")));
            }
            attributeNode.Add(inkNode);
        }

        /// <summary>
        /// CIE_76 writes no constants. Every other calculation writes the l and c constants, and
        /// the h constant only where IsSupportsDeltaEHueConstant allows it.
        /// </summary>
        private static void WriteDeltaEConstants(IDeltaEParameters deltaEParameters, XContainer inkNode)
        {
            if (deltaEParameters.GetDefaultDeltaECalculation() != EDeltaECalculation.CIE_76)
            {
                inkNode.Add(new XElement("DeltaEParameter_l", GetDeltaEParameterL(deltaEParameters)));
                inkNode.Add(new XElement("DeltaEParameter_c", GetDeltaEParameterC(deltaEParameters)));
                // Only CIE_2000 and CIE_94 get a DeltaEParameter_h element, and for both of them
                // the value is the fixed 1.0 from GetDeltaEParameterH.
                if (IsSupportsDeltaEHueConstant(deltaEParameters))
                {
                    inkNode.Add(new XElement("DeltaEParameter_h", GetDeltaEParameterH(deltaEParameters)));
                }
            }
        }

        private static bool IsSupportsDeltaEHueConstant(IDeltaEParameters deltaEParameters)
        {
            return (deltaEParameters.GetDefaultDeltaECalculation() == EDeltaECalculation.CIE_2000 || deltaEParameters.GetDefaultDeltaECalculation() == EDeltaECalculation.CIE_94);
        }

        /// <summary>
        /// Maps the default calculation to its lightness weight: kL for CIE_2000 and the dedicated
        /// getter for CIE_94 and CMC. Any other calculation throws, and WriteAverages logs the
        /// exception.
        /// </summary>
        private static double GetDeltaEParameterL(IDeltaEParameters deltaEParameters)
        {
            switch (deltaEParameters.GetDefaultDeltaECalculation())
            {
                case EDeltaECalculation.CIE_2000:
                    return deltaEParameters.GetKL();
                case EDeltaECalculation.CIE_94:
                    return deltaEParameters.GetLDeltaECIE94();
                case EDeltaECalculation.CMC:
                    return deltaEParameters.GetLDeltaECMC();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        private static double GetDeltaEParameterC(IDeltaEParameters deltaEParameters)
        {
            switch (deltaEParameters.GetDefaultDeltaECalculation())
            {
                case EDeltaECalculation.CIE_2000:
                    return deltaEParameters.GetKC();
                case EDeltaECalculation.CIE_94:
                    return deltaEParameters.GetCDeltaECIE94();
                case EDeltaECalculation.CMC:
                    return deltaEParameters.GetCDeltaECMC();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static double GetDeltaEParameterH(IDeltaEParameters deltaEParameters)
        {
            switch (deltaEParameters.GetDefaultDeltaECalculation())
            {
                case EDeltaECalculation.CIE_2000:
                    return 1.0;
                case EDeltaECalculation.CIE_94:
                    return 1.0;
                case EDeltaECalculation.CMC:
                    return deltaEParameters.GetCDeltaECMC();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }


        /// <summary>
        /// Parses the tint percentages from the color name. With one positive tint, it writes
        /// TintPercent from the first array entry. With several, it writes TintPercent_1 to
        /// TintPercent_n from the first n entries, so [50, 40, 0] gives TintPercent_1=50 and
        /// TintPercent_2=40. With none, it writes nothing.
        /// </summary>
        private static void WriteAveragesInkTints(TColorKeyAndEAttribute colorKeyAttribute, XContainer inkNode)
        {
            int[] tintPercentages = TargetColorNamer.ExtractTintPercentagesStatic(colorKeyAttribute.ColorKey.ColorName);
            int numberOfTints = GetNumberTints(tintPercentages);
            if (numberOfTints == 1)
            {
                inkNode.Add(new XElement("TintPercent", tintPercentages[0]));
            }
            else if (numberOfTints > 1)
            {
                for (int tintIndex = 0; tintIndex < numberOfTints; tintIndex++)
                {
                    inkNode.Add(new XElement(string.Format("TintPercent_{0}", (tintIndex + 1)), tintPercentages[tintIndex]));
                }
            }
        }

        /// <summary>
        /// Zero and negative entries are not counted as tints.
        /// </summary>
        private static int GetNumberTints(IEnumerable<int> tintPercentages)
        {
            return tintPercentages.Count(tintPercentage => tintPercentage > 0);
        }
    }
}
