/*
 * Test double for IEditorActionsView that records what the code under test sets instead of drawing
 * anything. Tests read back the last item selection numbers and the enabled and selected flags,
 * and call FireActionClicked to simulate a button click.
 */
using System;
using AlraLio.Utility;

namespace ATSIICore.Editors
{
    public class EditorActionsViewMock : IEditorActionsView
    {
        public event Action<EEditorType, EEditorActionType> ActionClicked;

        /// <summary>
        /// Raises ActionClicked only when a handler is attached, so firing with no subscriber does
        /// nothing.
        /// </summary>
        public void FireActionClicked(EEditorType editorType, EEditorActionType actionType)
        {
            if (ActionClicked != null)
            {
                ActionClicked(editorType, actionType);
            }
        }

        /// <summary>
        /// Public fields that keep the arguments of the last SetItemSelectionNumber call; both
        /// start at 0.
        /// </summary>
        public int SetItemSelectionNumberCurrentNumber = 0;
        public int SetItemSelectionNumberTotalNumber = 0;
        public void SetItemSelectionNumber(int iCurrentNumber, int iTotalNumber)
        {
            SetItemSelectionNumberCurrentNumber = iCurrentNumber;
            SetItemSelectionNumberTotalNumber = iTotalNumber;
        }

        public bool CreateEnabled { get; set; }
        public bool RenameEnabled { get; set; }
        public bool EditEnabled { get; set; }
        public bool DuplicateEnabled { get; set; }
        public bool DeleteEnabled { get; set; }
        public bool ExportEnabled { get; set; }
        public bool ImportEnabled { get; set; }

        public bool CreateSelected { get; set; }
        public bool RenameSelected { get; set; }
        public bool EditSelected { get; set; }
        public bool DuplicateSelected { get; set; }
        public bool DeleteSelected { get; set; }
        public bool ExportSelected { get; set; }
        public bool ImportSelected { get; set; }
    }
}
