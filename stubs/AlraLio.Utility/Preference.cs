// Stand-in for the vendor library AlraLio.Preference: imported by InkWell.cs, which uses nothing of it.
namespace AlraLio.Preference
{
    internal static class PreferenceNamespace
    {
    }
}
