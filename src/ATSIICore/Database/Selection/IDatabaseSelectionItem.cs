/*
 * Exposes one selectable database entry as its selection string.
 */
namespace ATSIICore.Database.Selection {
    public interface IDatabaseSelectionItem {
        string GetSelection();
    }
}
