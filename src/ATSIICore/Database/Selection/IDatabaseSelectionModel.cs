/*
 * Supplies the list of choices and accepts the one that was picked.
 */
namespace ATSIICore.Database.Selection {
    public interface IDatabaseSelectionModel {
        string[] GetSelectionList();
        void SetSelection(string selection);
    }
}
