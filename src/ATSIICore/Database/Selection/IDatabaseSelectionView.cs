/*
 * Modal database picker that is filled with a list, raises a change event, and returns the chosen
 * string and dialog result.
 */
using System;
using System.Windows.Forms;

namespace ATSIICore.Database.Selection {
    public interface IDatabaseSelectionView {
        event Action DatabaseSelectionChanged;

        void SetSelectionList(string[] list);
        string GetSelection();

        void Close();

        DialogResult ShowDialog(IWin32Window owner);

        DialogResult DlgDialogResult { get; }
    }
}
