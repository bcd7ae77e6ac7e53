/*
 * Holds the data behind the selection dialog: a list that mixes existing databases, shown with
 * prefixed names, with backups that have no matching existing database, plus the database name
 * chosen from it. Choosing an existing entry only records its database name, while choosing a
 * backup name triggers a restore.
 */
namespace ATSIICore.Database.Selection
{
    public class DatabaseSelectionModel: IDatabaseSelectionModel, IDatabaseSelectionItem
    {
        private IDatabaseRestorer m_databaseRestorer;
        private DatabaseDisplayItem[] m_activeDatabases;
        private string m_selection;

        public DatabaseSelectionModel(IDatabaseRestorer databaseRestorer)
        {
            m_databaseRestorer = databaseRestorer;
        }

        public string[] GetSelectionList()
        {
            System.Collections.ArrayList retVal = new System.Collections.ArrayList();
            System.Collections.ArrayList activeFileNames = new System.Collections.ArrayList();
            m_activeDatabases = m_databaseRestorer.GetDatabaseDisplayItems();
            foreach (DatabaseDisplayItem databaseDisplayItem in m_activeDatabases)
            {
                retVal.Add(databaseDisplayItem.GetDisplayName());
                activeFileNames.Add(databaseDisplayItem.GetUnprefixedDisplayName());
            }

            string[] restoreShortFileNames = m_databaseRestorer.GetRestoreShortFileNames();
            foreach (string restoreShortFileName in restoreShortFileNames)
            {
                // Hides any backup whose short name equals an existing database's unprefixed name;
                // with existing Sales and backups Sales and Archive, the list is *Sales, Archive.
                if (!activeFileNames.Contains(restoreShortFileName))
                {
                    retVal.Add(restoreShortFileName);
                }
            }

            return (string[]) (retVal.ToArray(typeof(string)));
        }

        public void SetSelection(string selection)
        {
            // Relies on GetSelectionList having run first to fill m_activeDatabases; before that
            // the field is null and the loop throws.
            foreach (DatabaseDisplayItem databaseDisplayItem in m_activeDatabases)
            {
                if (databaseDisplayItem.GetDisplayName().Equals(selection))
                {
                    m_selection = databaseDisplayItem.GetDatabaseName();
                    return;
                }
            }
            
            // Any name that is not an existing display name is treated as a backup to restore, and
            // the restored database's name becomes the selection.
            string strRestoredDatabaseStatus = m_databaseRestorer.RestoreDatabase(selection);
            m_selection = strRestoredDatabaseStatus;

        }

        public string GetSelection()
        {
            return m_selection;
        }
    }
}
