// Stand-in for the vendor namespaces AlraLio.UI.Dialogs, AlraLio.UI.File and
// AlraLio.AUI.XtraLib.Controls.XtraPanel: the callers import them but use none of their types, so each only
// holds an internal marker that keeps the namespace.
namespace AlraLio.UI.Dialogs
{
    internal static class DialogsNamespace
    {
    }
}

namespace AlraLio.UI.File
{
    internal static class FileNamespace
    {
    }
}

namespace AlraLio.AUI.XtraLib.Controls.XtraPanel
{
    internal static class XtraPanelNamespace
    {
    }
}

// Stand-in for the vendor namespaces AlraLio.UI.Impl and AlraLio.UI.ColorProSuiteShell: imported by the callers,
// none of their types used.
namespace AlraLio.UI.Impl
{
    internal static class ImplNamespace
    {
    }
}

namespace AlraLio.UI.ColorProSuiteShell
{
    internal static class ColorProSuiteShellNamespace
    {
    }
}
