/*
 * Patch managed status. On is an alias of Enabled, so both have the value 0.
 */
namespace ATSIICore
{
    public enum EPatchManagedStatus
    {
        Enabled = 0,
        On = Enabled,
        ManagedOut = 1,
        Disabled = 2
    }
}
