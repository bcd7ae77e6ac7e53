/*
 * View side of the paper-measurement dialog. It raises events for measure, cancel and close, plus
 * separate dialog close and cancel events. It takes write-only flags that enable the measure
 * action and show a busy indicator, and it can be told to close.
 */
using AlraLio.Utility;

namespace ATSIICore.CapricornPaperInfo
{
    public interface IMeasureCapricornPaperInfoView
    {
        event GenericEventHandler MeasurePaperEvent;
        event GenericEventHandler MeasurePaperCancelledEvent;
        event GenericEventHandler MeasurePaperClosedEvent;
        event GenericEventHandler CloseDialogEvent;
        event GenericEventHandler CancelDialogEvent;

        bool MeasurePaperEnabled { set; }
        bool ShowBusyIndicator { set; }

        void CloseDialog();
    }
}
