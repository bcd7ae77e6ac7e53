/*
 * Distinguishes notes attached to a job from notes attached to a sheet.
 */
namespace ATSIICore.Notes
{
    public enum ENoteType
    {
        JobNote,
        SheetNote
    }
}
