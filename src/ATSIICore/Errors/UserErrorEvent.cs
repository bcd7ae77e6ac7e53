/*
 * Callback for a user error, with a flag set when it came from a scan.
 */
namespace ATSIICore.Errors
{
    public delegate void UserErrorEvent(UserError error, bool bIsScanError);
}
