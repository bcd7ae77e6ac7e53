/*
 * Shows the database selection dialog modally and returns the database name the model settled on,
 * or null when the dialog ends with anything other than OK.
 */
using System.Windows.Forms;

namespace ATSIICore.Database.Selection
{
    public class DatabaseSelectionLauncher : IDatabaseSelectionLauncher
    {
        private DatabaseSelectionBuilder m_builder;

        public DatabaseSelectionLauncher(DatabaseSelectionBuilder builder)
        {
            m_builder = builder;
        }

        public string ChangeDatabaseSelection(IWin32Window parent)
        {
            IDatabaseSelectionView view = m_builder.CreateIDatabaseSelectionView();
            IDatabaseSelectionItem model = m_builder.CreateDatabaseSelectionModel();
            // The presenter is not kept, because its constructor already subscribes to the view's
            // event and fills the list.
            m_builder.CreateDatabaseSelectionPresenter(view, model);

            if (view.ShowDialog(parent) == DialogResult.OK)
            {
                return model.GetSelection();
            }

            return null;
        }
    }
}
