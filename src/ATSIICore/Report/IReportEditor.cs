/*
 * Renames colors and groups by patch type, and decides which attribute types a report may show for
 * a patch type.
 */
using ColorBar;

namespace ATSIICore.Report
{
    public interface IReportEditor
    {
        string[] RenameColorNameAndGroup(string originalName, string groupName, EPatchType patchType);

        bool IsAttributeTypeValidForPatchTypeForReportType(EPatchType patchType, EAttributeType attributeType);
    }
}
