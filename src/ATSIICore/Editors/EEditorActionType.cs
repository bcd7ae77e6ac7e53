/*
 * Actions an editor can perform on its items.
 */
namespace ATSIICore.Editors
{
    public enum EEditorActionType
    {
        Create,
        Delete,
        Rename,
        Duplicate,
        Edit,
        Import,
        Export
    }
}
