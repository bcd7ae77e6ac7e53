/*
 * Collects measured results for one sheet, grouped first by ColorKey and then by attribute type. A
 * ColorKey's inner container is created the first time a result arrives for that key. Readers get
 * a copied key list, and a lookup for an unknown key returns null rather than throwing.
 */
using System.Collections.Generic;

namespace ATSIICore.Report
{
    public class ColorKeyAndAttributeColorResults
    {
        private readonly Dictionary<ColorKey, JobAttributeColorResults> colorKeyToJobAttributeResults;

        public ColorKeyAndAttributeColorResults()
        {
            colorKeyToJobAttributeResults = new Dictionary<ColorKey, JobAttributeColorResults>();
        }

        public void AddJobAttributeResult(
            ColorKey colorKey, 
            EAttributeType attributeType, 
            double actualValue, 
            bool controlExceeded
        )
        {
            // The inner container is created lazily, so a key only appears in ColorKeys after at
            // least one result has been added for it.
            if (!colorKeyToJobAttributeResults.ContainsKey(colorKey))
            {
                colorKeyToJobAttributeResults.Add(colorKey, new JobAttributeColorResults());
            }

            colorKeyToJobAttributeResults[colorKey].AddColorResult(attributeType, actualValue, controlExceeded);
        }

        public IEnumerable<ColorKey> ColorKeys
        {
            get
            {
                // Returns a copy of the keys, so callers can enumerate it while more results are
                // added without breaking the enumeration.
                return new List<ColorKey>(colorKeyToJobAttributeResults.Keys);
            }
        }

        public JobAttributeColorResults GetJobAttributeColorResultsFor(ColorKey colorKey)
        {
            if (colorKeyToJobAttributeResults.ContainsKey(colorKey))
            {
                return colorKeyToJobAttributeResults[colorKey];
            }
            return null;
        }
    }
}
