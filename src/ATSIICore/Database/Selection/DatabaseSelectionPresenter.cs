/*
 * Connects the selection view to its model. On construction it subscribes to the view's selection
 * event and fills the list from the model. When the user picks an entry, it runs the model's
 * SetSelection inside the wait dialog and closes the view only if that call returns without an
 * exception.
 */
using System;

namespace ATSIICore.Database.Selection
{
    public class DatabaseSelectionPresenter
    {
        private IDatabaseSelectionView m_view;
        private IDatabaseSelectionModel m_model;
        private GenericGUI.ShowerWaitDialog m_shower;

        public DatabaseSelectionPresenter(IDatabaseSelectionView view, IDatabaseSelectionModel model, GenericGUI.ShowerWaitDialog shower)
        {
            m_view = view;
            m_model = model;
            m_shower = shower;
            // Loading the list may reach the server through the restorer, so a failure there
            // surfaces from this constructor.
            AttachListeners();
            InitializeView();
        }

        private void AttachListeners()
        {
            m_view.DatabaseSelectionChanged += OnListSelection;
        }

        private void InitializeView()
        {
            string[] strList = m_model.GetSelectionList();
            m_view.SetSelectionList(strList);
        }

        private void OnListSelection()
        {
            string strSelection = m_view.GetSelection();
            SetSelectionLongTask setSelectionLongTask = new SetSelectionLongTask(m_model, strSelection);

            try
            {
                m_shower.ShowWaitDialog(setSelectionLongTask, this, ResourceBundleATSIICore.GetResourceBundle().GetString("PREPARING REPORTING DATABASE"));
                m_view.Close();
            }
            catch (Exception e)
            {
                // The error is shown and Close is skipped, so the dialog stays open and the user
                // can pick another entry.
                m_shower.PopupErrorMessageBox(e);
            }
        }

        /// <summary>
        /// Wraps SetSelection, which may run a restore, as a task for the wait dialog; DoTask
        /// ignores its argument.
        /// </summary>
        private class SetSelectionLongTask : GenericGUI.ILongTask
        {
            private IDatabaseSelectionModel m_selectionModel;
            private string m_selection;

            public SetSelectionLongTask(IDatabaseSelectionModel model, string selection)
            {
                m_selectionModel = model;
                m_selection = selection;
            }

            public void DoTask(object obj)
            {
                m_selectionModel.SetSelection(m_selection);
            }
        }
    }
}
