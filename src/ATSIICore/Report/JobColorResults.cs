/*
 * Gathers every measured value for a job and files it in three views at once. The first is per
 * ColorKey across all sheets. The second is per sheet number, then per ColorKey. The third is per
 * ColorKey and attribute pair, holding tolerances and targets. AddColorResult is the only way in
 * and feeds all three, so they always describe the same set of measurements. Readers then query
 * whichever view a report needs; most getters index the dictionaries directly and throw
 * KeyNotFoundException for keys that were never added.
 */
using System.Collections.Generic;
using ATSIICore.TargetTolerance;

namespace ATSIICore.Report
{
    public class JobColorResults
    {
        /// <summary>
        /// Job-wide view, pooling each colour's values from every sheet.
        /// </summary>
        private readonly Dictionary<ColorKey, JobAttributeColorResults> colorKeyToJobAttributeColorResults;

        // map for overall report
        private readonly Dictionary<int, ColorKeyAndAttributeColorResults> sheetNumberToColorKeyResults;
        /// <summary>
        /// One TargetHolder per colour and attribute pair, holding the first tolerances seen and
        /// every target reported.
        /// </summary>
        private readonly Dictionary<TColorKeyAndEAttribute, TargetHolder> colorKeyAndAttributeToTargets;

        public JobColorResults ()
        {
            colorKeyToJobAttributeColorResults = new Dictionary<ColorKey, JobAttributeColorResults>();
            sheetNumberToColorKeyResults = new Dictionary<int, ColorKeyAndAttributeColorResults>();
            colorKeyAndAttributeToTargets = new Dictionary<TColorKeyAndEAttribute, TargetHolder>();
        }

        public int NumberSheets
        {
            get
            {
                // Counts the distinct sheet numbers that have received at least one result.
                var list = new List<int>(sheetNumberToColorKeyResults.Keys);
                return list.Count;
            }
        }

        public void AddColorResult (
            int sheetNumber,
            string colorGroupName,
            string colorName,
            EAttributeType attributeType,
            double actualValue,
            bool controlExceeded,
            double actionTolerance,
            double controlTolerance,
            double target)
        {
            // Builds the key from the two names; an equal ColorKey built later from the same names
            // is what the lookup methods expect.
            ColorKey key = CreateKey(colorGroupName, colorName);

            AddColorResultForColorKeyMap (
                key,
                attributeType,
                actualValue,
                controlExceeded);

            AddColorResultForSheetNumberColorKeyMap (
                sheetNumber,
                key,
                attributeType,
                actualValue,
                controlExceeded);

            AddTargetDataForTargetMap(
                key,
                attributeType,
                actionTolerance,
                controlTolerance,
                target);
        }

        public virtual IEnumerable<ColorKey> ColorKeys
        {
            get
            {
                return new List<ColorKey>(colorKeyToJobAttributeColorResults.Keys);
            }
        }
        /// <summary>
        /// Throws KeyNotFoundException for a sheet number that never received a result;
        /// SheetNumbers lists the valid values.
        /// </summary>
        public ColorKeyAndAttributeColorResults GetColorKeyAttributeResultFor(int sheetNumber)
        {
            return sheetNumberToColorKeyResults[sheetNumber];
        }

        public virtual IEnumerable<int> SheetNumbers
        {
            get
            {
                var result = new List<int>(sheetNumberToColorKeyResults.Keys);
                // Sorted ascending, so sheets come out in numeric order whatever order they were
                // added in; ColorKeys follows dictionary order instead.
                result.Sort();

                return result;
            }
        }

        public int NumberColorKeys
        {
            get
            {
                var keyList = new List<ColorKey>(colorKeyToJobAttributeColorResults.Keys);
                return keyList.Count;
            }
        }

        public JobAttributeColorResults GetJobAttributeColorResultsFor(ColorKey colorKey)
        {
            // Throws KeyNotFoundException for a ColorKey that never received a result.
            return colorKeyToJobAttributeColorResults[colorKey];
        }

        public virtual JobAttributeColorResults GetJobAttributeColorResultsFor(
            int sheetNumber,
            ColorKey colorKey
        )
        {
            // An unknown sheet number throws, but an unknown ColorKey on a known sheet returns
            // null, because the inner container returns null for missing keys.
            return sheetNumberToColorKeyResults[sheetNumber].GetJobAttributeColorResultsFor(colorKey);
        }

        public virtual TarTolData GetTargetFor(ColorKey colorKey, EAttributeType attributeType)
        {
            // Returns the tolerances from the first result added for this pair, together with the
            // mean of every target reported for it. Example: targets 50 and 52 give 51. Throws if
            // the pair is unknown, so call CombinationExists first when unsure.
            return colorKeyAndAttributeToTargets[new TColorKeyAndEAttribute (colorKey, attributeType)].CreateTarTolData();
        }

        public virtual bool CombinationExists(ColorKey colorKey, EAttributeType attributeType)
        {
            TColorKeyAndEAttribute colorKeyAndEAttribute= new TColorKeyAndEAttribute (colorKey, attributeType);
            return colorKeyAndAttributeToTargets.ContainsKey(colorKeyAndEAttribute);
        }

        private static ColorKey CreateKey(string colorGroupName, string colorName)
        {
            // The ColorKey constructor takes the colour name first and the group name second, the
            // reverse of this method's parameters.
            return new ColorKey(colorName, colorGroupName);
        }

        private void AddColorResultForColorKeyMap(
            ColorKey key, 
            EAttributeType attributeType,
            double actualValue,
            bool controlExceeded
        )
        {
            if (!colorKeyToJobAttributeColorResults.ContainsKey(key))
            {
                colorKeyToJobAttributeColorResults[key] = new JobAttributeColorResults();
            }
            colorKeyToJobAttributeColorResults[key].AddColorResult(attributeType, actualValue, controlExceeded);
        }

        private void AddColorResultForSheetNumberColorKeyMap(
            int sheetNumber,
            ColorKey key,
            EAttributeType attributeType,
            double actualValue,
            bool controlExceeded
        )
        {
            if (!sheetNumberToColorKeyResults.ContainsKey(sheetNumber))
            {
                sheetNumberToColorKeyResults.Add(sheetNumber, new ColorKeyAndAttributeColorResults());
            }
            sheetNumberToColorKeyResults[sheetNumber].AddJobAttributeResult(key, attributeType, actualValue, controlExceeded);
        }

        private void AddTargetDataForTargetMap(
            ColorKey colorKey,
            EAttributeType attributeType,
            double actionTolerance,
            double controlTolerance, 
            double target)
        {
            TColorKeyAndEAttribute colorKeyAndEAttribute = new TColorKeyAndEAttribute (colorKey, attributeType);
            TargetHolder _targetHolder = null;
            // The first result for a pair fixes its action and control tolerances; tolerances
            // passed with later results for the same pair are ignored, while each of their targets
            // is still recorded.
            if (!colorKeyAndAttributeToTargets.ContainsKey (colorKeyAndEAttribute))
            {
                _targetHolder = new TargetHolder(actionTolerance, controlTolerance);
                colorKeyAndAttributeToTargets.Add (colorKeyAndEAttribute, _targetHolder);
            }
            else
            {
                _targetHolder = colorKeyAndAttributeToTargets[colorKeyAndEAttribute];
            }

            _targetHolder.AddTarget(target);
        }
    }
}
