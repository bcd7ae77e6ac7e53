/*
 * Describes the sheet report options dialog. It raises events for OK, sheet number and side
 * changes, opening the file browser and actual mode. Callers can set those values and the selected
 * attributes and show the dialog modally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ATSIICore.Report.UI;

namespace ATSIICore.Reporting.UI
{
    /// <summary>
    /// View interface describing the sheet report options dialog.
    /// </summary>
    public interface IDlgSheetReportOptions
    {
        event Action OkButtonClicked;
        event Action<int> SheetNumberChanged;
        event Action<bool> PerfectingSideChanged;
        event Action OnOpenFileBrowserDelegate;
        event Action<bool> OnActualModeDelegate;

        IDensityOnlyAttributes DensityOnlyAttributes { get; }

        bool OpenFileInBrowser { get; }

        void SetSheetNumber(int iSheetNumber);
        void SetPerfectingVisible(bool bIsVisible);
        void SetPerfectingSheetSide(bool bIsFront);
        /// <summary>
        /// Each attribute type maps to whether it starts selected.
        /// </summary>
        void InitSelectedAttributes(Dictionary<EAttributeType, bool> eAttributeTypeToSelectedStateMap);
        void SetActualMode(bool mode);
        void Close();

        DialogResult ShowDialog(IWin32Window parent);
    }
}
