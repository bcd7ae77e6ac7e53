/*
 * Identifies which editor an action belongs to.
 */
namespace ATSIICore.Editors
{
    public enum EEditorType
    {
        PressEditor,
        TargetLibraryEditor,
        TargetEditor,
        ColorBarEditor,
        ProfileTargetEditor,
        ProjectTemplateEditor
    }
}
