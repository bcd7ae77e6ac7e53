// Stand-in for the vendor namespace AccessControl: imported by ColorBarEditor.DBCurrentColorBarDataSource, which uses
// none of its members; this public holder only makes the namespace exist for that using directive.
namespace AccessControl
{
    public static class AccessControlNamespace
    {
    }
}
