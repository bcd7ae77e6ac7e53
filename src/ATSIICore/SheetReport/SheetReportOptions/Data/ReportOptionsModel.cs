using System;
using System.Collections.Generic;

namespace ATSIICore.SheetReport.SheetReportOptions.Data
{
    /// <summary>
    /// Model of a report options dialog: the attribute types a report can show, each with whether it is
    /// selected. The dialog edits the selection in the map it is given (GetAttributeTypeToSelectedStateMap),
    /// and the report is generated from that map.
    /// </summary>
    public class ReportOptionsModel
    {
        /// <summary>
        /// Starts empty, so GetAttributeTypeToSelectedStateMap returns an empty map, not null,
        /// before InitAttributeInfo is called.
        /// </summary>
        private Dictionary<EAttributeType, bool> m_attributeTypeToSelectedStateMap = new Dictionary<EAttributeType, bool>();

        /// <summary>
        /// Protected: only derived models are constructed.
        /// </summary>
        protected ReportOptionsModel()
        {
        }

        /// <summary>
        /// Sets the attribute types of the report and their selected states (e.g. from the local machine
        /// configuration: an attribute that is not shown there starts unselected).
        /// </summary>
        public virtual void InitAttributeInfo(Dictionary<EAttributeType, bool> attributeTypeToSelectedStateMap)
        {
            if (attributeTypeToSelectedStateMap == null)
            {
                throw new ArgumentNullException("attributeTypeToSelectedStateMap");
            }
            // A copy, so later changes to the caller's dictionary do not reach the model.
            m_attributeTypeToSelectedStateMap = new Dictionary<EAttributeType, bool>(attributeTypeToSelectedStateMap);
        }

        /// <summary>
        /// The attribute types of the report and their selected states.
        /// </summary>
        public virtual Dictionary<EAttributeType, bool> GetAttributeTypeToSelectedStateMap()
        {
            // Returns the live map, not a copy: the dialog's check boxes write into it, and those
            // edits are what the report is generated from.
            return m_attributeTypeToSelectedStateMap;
        }
    }
}
