/*
 * Turns a set of attribute types into SQL text fragments using an AttributeToFieldMapper. The
 * select fragment lists every mapped field name, and the where fragment requires at least one
 * mapped field to be non-null. Both methods first add L, A and B to the caller's set whenever any
 * delta E type is selected.
 */
using System.Text;
using AlraLio.Utility.Collections;

namespace ATSIICore.Report
{
    public class ReportHelper
    {
        private readonly AttributeToFieldMapper m_attributeToFieldMapper;
        public ReportHelper(AttributeToFieldMapper attributeToFieldMapper)
        {
            m_attributeToFieldMapper = attributeToFieldMapper;
        }

        /// <summary>
        /// Leaves the mapper null, so both query methods would fail on an instance built this way.
        /// </summary>
        public ReportHelper()
        { }

        public string GetSelectQueryByAttributeType(Set setEAttrs)
        {
           // Changes the caller's set, not a copy, and does so before the loop so the set is not
           // altered while it is enumerated.
           UpdateAttributeSet(setEAttrs);

            var sb = new StringBuilder();            
            foreach (var eAttr in setEAttrs)
            {
                var aNames = m_attributeToFieldMapper.GetAllFieldNames((EAttributeType)eAttr);               
                foreach (var name in aNames)
                {
                    if (name != null)
                    {
                        // Every name is followed by ", ", so the result ends with a trailing comma
                        // and space that the caller must follow with another column. Example:
                        // fields X and Y give "X, Y, ". An empty set yields "".
                        sb.Append(name + ", ");
                    }
                }
            }
            return sb.ToString();
        }

        public string GetWhereQueryByAttributeType(Set setEAttrs)
        {
            UpdateAttributeSet(setEAttrs);

            var sb = new StringBuilder();
            bool bNeedsOR = false;
            foreach (var eAttr in setEAttrs)
            {
                string name = m_attributeToFieldMapper.GetActualFieldName((EAttributeType)eAttr);
                if (name != null)
                {
                    if (bNeedsOR)
                        sb.Append(" OR ");
                    else
                        bNeedsOR = true;
                    // Joins the conditions with OR. Example: X and Y give "X IS NOT NULL OR Y IS
                    // NOT NULL". Attributes with no mapped field are skipped, and if none map, the
                    // result is "".
                    sb.AppendFormat("{0} IS NOT NULL", name);
                }
            }
            return sb.ToString();
        }

        private static void UpdateAttributeSet (Set setEAttrs)
        {
            Set deltaESets = new Set();
            deltaESets.Add(EAttributeType.ATTRIBUTE_DELTAE_CIE2000);
            deltaESets.Add(EAttributeType.ATTRIBUTE_DELTAE_CIE94);
            deltaESets.Add(EAttributeType.ATTRIBUTE_DELTAE_CMC);
            deltaESets.Add(EAttributeType.ATTRIBUTE_DELTAE_LAB);

            // The & operator gives the intersection, so L, A and B are added only when at least
            // one of the four delta E types is present; adding them again when they are already in
            // the set has no effect.
            if ((setEAttrs & deltaESets).Count > 0)
            {
                setEAttrs.Add(EAttributeType.ATTRIBUTE_L);
                setEAttrs.Add(EAttributeType.ATTRIBUTE_A);
                setEAttrs.Add(EAttributeType.ATTRIBUTE_B);
            }
        }

    }
}
