/*
 * Model behind the IntelliTrax dialog: connect, calibration setup and check, vacuum off and paper
 * measurement.
 */
using System.Windows.Forms;

namespace ATSIICore.Connection.Instrument
{
    public interface IIntelliTraxConnectionModel
    {
        bool Connected { get; }

        string InstrumentName { get; set; }
        int ConnectionPort { get; set; }

        bool SetupCalibration();
        bool Calibrate();
        /// <summary>
        /// The report text and the status code come back through ref arguments, next to the boolean
        /// result.
        /// </summary>
        bool CalibrationCheck(string strTargetFileSpec, ref string strReport, ref int iStatusCode);
        bool Connect();
        void Disconnect();
        void TurnOffVacuum();

        string LaunchCalibrationCheckFileChooser(IWin32Window parent);
        void MeasurePaper();
    }
}
