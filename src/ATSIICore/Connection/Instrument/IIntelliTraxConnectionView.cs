/*
 * View for the IntelliTrax connection dialog that can itself serve as a WinForms owner window. It
 * exposes an editable name and port, a set-only enable flag for each action, and parameterless
 * events that a presenter subscribes to.
 */
using System.Windows.Forms;

namespace ATSIICore.Connection.Instrument {
    public interface IIntelliTraxConnectionView : IWin32Window {
        string InstrumentName { get; set; }
        int ConnectionPort { get; set; }

        bool ConnectEnabled { set; }
        bool DisconnectEnabled { set; }
        bool VacuumOffEnabled { set; }
        bool CalibrateEnabled { set; }
        bool CalibrationCheckEnabled { set; }
        bool MeasurePaperEnabled { set; }

        void Close();
        event System.Action CloseView;
        event System.Action Connect;
        event System.Action Disconnect;
        event System.Action Calibrate;
        event System.Action CalibrationCheck;
        event System.Action VacuumOff;
        event System.Action InstrumentNameChanged;
        event System.Action MeasurePaperEvent;

        DialogResult ShowDialog(IWin32Window parent);
    }
}
