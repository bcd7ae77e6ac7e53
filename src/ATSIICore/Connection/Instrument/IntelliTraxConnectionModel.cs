namespace ATSIICore.Connection.Instrument
{
    using System;
    using System.Windows.Forms;
    using ATSIICore.CapricornPaperInfo;
    using ATSIICore.Exceptions;
    using ATSIICore.Measurement;
    using ATSIICore.Measurement.Capricorn;
    using GenericGUI;

    /// <summary>
    /// Model of the scanning instrument connection dialog: connects the instrument named in the dialog through
    /// the connection creator of the application's instrument (Capricorn, eXact scan), calibrates it on its white
    /// tile and measures the paper. Instruments reached this way have no vacuum table and do not measure a color
    /// reference card.
    /// </summary>
    public class IntelliTraxConnectionModel : IIntelliTraxConnectionModel
    {
        private readonly IConnectionCreator _connectionCreator;
        private readonly IIsConnected _connectionState;
        private readonly IDisconnectConnection _disconnector;
        private readonly ISimpleWhiteCalibration _whiteCalibration;
        private readonly IMeasureCapricornPaperInfoModel _paperInfoModel;
        private int? _iConnectionPort;

        public IntelliTraxConnectionModel(IConnectionCreator connectionCreator, IIsConnected connectionState,
            IDisconnectConnection disconnector, ISimpleWhiteCalibration whiteCalibration,
            IMeasureCapricornPaperInfoModel paperInfoModel)
        {
            if (connectionCreator == null) throw new ArgumentNullException("connectionCreator");
            if (connectionState == null) throw new ArgumentNullException("connectionState");
            if (disconnector == null) throw new ArgumentNullException("disconnector");
            if (whiteCalibration == null) throw new ArgumentNullException("whiteCalibration");
            if (paperInfoModel == null) throw new ArgumentNullException("paperInfoModel");

            _connectionCreator = connectionCreator;
            _connectionState = connectionState;
            _disconnector = disconnector;
            _whiteCalibration = whiteCalibration;
            _paperInfoModel = paperInfoModel;
        }

        public bool Connected
        {
            get { return _connectionState.IsConnected(); }
        }

        /// <summary>
        /// Name (address) of the instrument, kept by the connection creator in the instrument options.
        /// </summary>
        public string InstrumentName
        {
            get { return _connectionCreator.GetConnectionName(); }
            set { _connectionCreator.SetInstrumentName(value); }
        }

        /// <summary>
        /// Port the instrument is reached on; the one of the options until the dialog sets another.
        /// </summary>
        public int ConnectionPort
        {
            get { return _iConnectionPort ?? (int)_connectionCreator.GetEthernetPort(); }
            set { _iConnectionPort = value; }
        }

        /// <summary>
        /// Connects the instrument; throws <see cref="ExceptionIntelliTraxConnection"/> when the connection cannot be made.
        /// </summary>
        public bool Connect()
        {
            if (Connected)
            {
                return true;
            }
            string strName = InstrumentName;
            int iStatusCode = 0;
            if (!_connectionCreator.CreateConnection(strName, (uint)ConnectionPort, ref iStatusCode))
            {
                throw new ExceptionIntelliTraxConnection(
                    ResourceBundleATSIICore.GetResourceBundle().GetString("Unable to connect to instrument."),
                    string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid connection name: {0}"), strName)
                    + " [" + iStatusCode + "]");
            }
            _connectionCreator.EstablishConnection(strName);
            return Connected;
        }

        public void Disconnect()
        {
            if (Connected)
            {
                _disconnector.Disconnect();
            }
        }

        /// <summary>
        /// The instrument can be calibrated when it is connected.
        /// </summary>
        public bool SetupCalibration()
        {
            return Connected;
        }

        public bool Calibrate()
        {
            return _whiteCalibration.Calibrate();
        }

        public void TurnOffVacuum()
        {
            throw new NotSupportedException(ResourceBundleATSIICore.GetResourceBundle().GetString("The connected instrument has no vacuum."));
        }

        public bool CalibrationCheck(string strTargetFileSpec, ref string strReport, ref int iStatusCode)
        {
            throw new NotSupportedException(ResourceBundleATSIICore.GetResourceBundle().GetString("The connected instrument cannot measure a color reference card."));
        }

        /// <summary>
        /// Lets the user choose the reference file of the color reference card; empty when the user cancels.
        /// </summary>
        public string LaunchCalibrationCheckFileChooser(IWin32Window parent)
        {
            string strFile = new Shower(parent).PopupOpenFileDialog(
                ResourceBundleATSIICore.GetResourceBundle().GetString("Measure Color Reference"), null);
            return strFile ?? string.Empty;
        }

        /// <summary>
        /// Starts the measurement of the paper; its result and errors come through the paper info model's events.
        /// </summary>
        public void MeasurePaper()
        {
            _paperInfoModel.PerformMeasurePaperCommand();
        }
    }
}
