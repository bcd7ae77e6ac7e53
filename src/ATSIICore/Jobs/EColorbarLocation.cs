/*
 * Where the color bar sits on the sheet, with -1 meaning invalid.
 */
namespace ATSIICore.Jobs
{
    public enum EColorbarLocation
    {
        COLORBAR_INVALID = -1,
        COLORBAR_TRAILING = 0,
        COLORBAR_GRIPPER = 1
    }
}
