/*
 * Assembles the database selection dialog from a culture-specific form built by a type factory, a
 * selection model over the restorer, and a presenter that joins them with the wait-dialog helper.
 * The protected constructor leaves every field unset, so a subclass that uses it must override the
 * virtual Create methods it calls.
 */
using AlraLio.Utility;

namespace ATSIICore.Database.Selection
{
    public class DatabaseSelectionBuilder
    {
        private GenericGUI.ShowerWaitDialog m_shower;
        private IDatabaseRestorer           m_dbRestorer;
        private TypeConstructorFactory      m_databaseSelectionType;

        public DatabaseSelectionBuilder(DatabaseRestorer dbRestorer, GenericGUI.ShowerWaitDialog shower)
        {
            m_shower                = shower;
            m_dbRestorer            = dbRestorer;
            // The type factory is initialised once here, and each view request then goes through
            // GetCreatedType.
            m_databaseSelectionType = new TypeConstructorFactoryCultureSpecific(typeof (ATSIICore.Reporting.UI.FrmDatabaseSelector));
            m_databaseSelectionType.Initialize();
        }

        protected DatabaseSelectionBuilder()
        {}

        public virtual IDatabaseSelectionView CreateIDatabaseSelectionView()
        {
            return (ATSIICore.Reporting.UI.FrmDatabaseSelector) m_databaseSelectionType.GetCreatedType();
        }

        public virtual DatabaseSelectionPresenter CreateDatabaseSelectionPresenter(IDatabaseSelectionView view, IDatabaseSelectionItem model)
        {
            // DatabaseSelectionModel implements both interfaces; any other item type must
            // implement IDatabaseSelectionModel too, or this cast throws.
            return new DatabaseSelectionPresenter(view, (IDatabaseSelectionModel) model, m_shower);
        }

        public virtual IDatabaseSelectionItem CreateDatabaseSelectionModel()
        {
            return new DatabaseSelectionModel(m_dbRestorer);
        }
    }
}
