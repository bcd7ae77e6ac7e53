namespace ATSIICore
{
    public enum EPatchManagedStatus
    {
        Enabled = 0,
        ManagedOut = 1,
        Disabled = 2
    }
}
