/*
 * Action bar for the editors. It raises ActionClicked with the editor and action type, shows the
 * item position such as 3 of 10, and takes write-only enabled and selected flags for each action.
 */
using System;

namespace ATSIICore.Editors {
    public interface IEditorActionsView {
        event Action<EEditorType, EEditorActionType> ActionClicked;

        void SetItemSelectionNumber(int iCurrentNumber, int iTotalNumber);

        bool CreateEnabled { set; }
        bool RenameEnabled { set; }
        bool EditEnabled { set; }
        bool DuplicateEnabled { set; }
        bool DeleteEnabled { set; }
        bool ExportEnabled { set; }
        bool ImportEnabled { set; }

        bool CreateSelected { set; }
        bool RenameSelected { set; }
        bool EditSelected { set; }
        bool DuplicateSelected { set; }
        bool DeleteSelected { set; }
        bool ExportSelected { set; }
        bool ImportSelected { set; }
    }
}
