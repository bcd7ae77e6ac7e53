/*
 * Start activities: load job, change target or key target, and set or delete OK sheet.
 */
namespace ATSIICore.OutputGenerator
{
    public enum ETVFStartActivity
    {
        LoadJob,
        ChangeTarget,
        ChangeKeyTarget,
        SetOKSheet,
        DeleteOKSheet
    }
}
