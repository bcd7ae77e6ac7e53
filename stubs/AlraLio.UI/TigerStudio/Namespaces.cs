// Stand-in for the vendor library AlraLio.UI.TigerStudio: keeps the namespaces AlraLio.UI.TigerStudio.Tabs and
// AlraLio.UI.TigerStudio.Factories that callers import; none of their types are used by the callers.
namespace AlraLio.UI.TigerStudio.Tabs
{
	internal static class TabsNamespace
	{
	}
}

namespace AlraLio.UI.TigerStudio.Factories
{
	internal static class FactoriesNamespace
	{
	}
}
