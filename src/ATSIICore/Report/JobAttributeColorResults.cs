/*
 * Holds one colour's results keyed by attribute type, each kept in a JobColorResult. Results
 * arrive in one of two ways. AddColorResult appends single measurements one at a time.
 * SetJobColorResult installs a finished result and refuses to replace one that is already there.
 * Lookups by attribute go straight to the dictionary.
 */
using System;
using System.Collections.Generic;

namespace ATSIICore.Report
{
    public class JobAttributeColorResults
    {
        private readonly Dictionary<EAttributeType, JobColorResult> attributeToColorResults;

        public JobAttributeColorResults ()
        {
            attributeToColorResults = new Dictionary<EAttributeType, JobColorResult>();
        }

        public void AddColorResult(EAttributeType attributeType, double actualValue, bool controlExceeded)
        {
            // The first value for an attribute creates its JobColorResult, so every stored entry
            // holds at least one value.
            if (!attributeToColorResults.ContainsKey(attributeType))
            {
                attributeToColorResults.Add(attributeType, new JobColorResult());
            }
            attributeToColorResults[attributeType].AddResult(actualValue, controlExceeded);
        }

        public void SetJobColorResult(EAttributeType attributeType, JobColorResult jobColorResult)
        {
            // Only installs a result for an attribute type that has no entry yet; a second call
            // for the same type throws instead of overwriting.
            if (!attributeToColorResults.ContainsKey(attributeType))
            {
                attributeToColorResults.Add(attributeType, jobColorResult);
            }
            else
            {
                throw new ApplicationException("The EAttributeType " + attributeType + " has already been added to this object");
            }
        }

        public List<EAttributeType> AttributeTypes
        {
            get
            {
                return new List<EAttributeType>(attributeToColorResults.Keys);
            }
        }

        public virtual JobColorResult GetColorResultFor(EAttributeType attributeType)
        {
            // Throws KeyNotFoundException for an attribute type that has no entry; read
            // AttributeTypes first to find the valid keys.
            return attributeToColorResults[attributeType];
        }
    }
}
