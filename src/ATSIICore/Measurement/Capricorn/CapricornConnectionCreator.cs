/*
 * Opens, checks and closes a TCP/IP connection to a Capricorn instrument through an
 * ICapricornInstrumentConnectionWrapper. After a physical connect or a successful reconnect,
 * InitConnection runs a fixed sequence. It clears broadcast errors and configures the device, then
 * reads the OEM type, optics type, instrument type, head/lamp status and track length, keeping the
 * first three readings in fields. The initialization commands all go through
 * RunSimpleConnectionCommand, which disconnects and throws ExceptionIntelliTraxConnection on an
 * instrument error. Each compatibility check does the same, so a failing step ends the sequence
 * with the link closed. Before disconnecting or reconnecting, instrument events are disabled while
 * the link is still up.
 */
using System;
using System.Globalization;
using System.Text;
using ATSIICore.Connection.Handheld;
using ATSIICore.Errors;
using ATSIICore.Exceptions;

using ATSIICore.Util;
using AlraLio.Utility;

namespace ATSIICore.Measurement.Capricorn
{
  public class CapricornConnectionCreator : IConnectionCreator, IDisposable, IReconnectConnection, IIsConnected, IDisconnectConnection, Handheld.IHandheldConnectionStatus, IInstrumentOpticsType
  {
    private readonly ICapricornInstrumentConnectionWrapper _connection;
    private readonly IErrorBroadcaster _errorBroadcaster;
    private readonly ICapricornCommandFactory _commandFactory;
    private readonly IErrorChecker _errorChecker;
    private readonly InstrumentOptions _instrumentOptions;
    private readonly IConfigurationSettings _configSettings;
    /// <summary>
    /// _instrumentType starts as UNDEFINED and _instrumentOpticsType as NON_POLARIZED (set in the
    /// constructor), and only InitConnection's queries overwrite them. Until a connection has been
    /// initialized, IsDensityOnlyDevice and InstrumentOpticsType therefore report those starting
    /// values.
    /// </summary>
    private ECapricornInstrumentType _instrumentType;
    private EInstrumentOEMType _instrumentOemType;
    private EOpticsType _instrumentOpticsType;

    protected CapricornConnectionCreator()
    {
    }

    public CapricornConnectionCreator(ICapricornInstrumentConnectionWrapper connection, IErrorBroadcaster errorBroadcaster,
      ICapricornCommandFactory commandFactory, IErrorChecker errorChecker, InstrumentOptions instrumentOptions, IConfigurationSettings configSettings)
    {
      _connection = connection;
      _errorBroadcaster = errorBroadcaster;
      _commandFactory = commandFactory;
      _errorChecker = errorChecker;
      _instrumentOptions = instrumentOptions;
      _configSettings = configSettings;

      _instrumentType = ECapricornInstrumentType.UNDEFINED;
      _instrumentOpticsType = EOpticsType.NON_POLARIZED;
    }

    public bool IsDeviceConnected
    {
      get { return IsConnected(); }
    }

    public bool IsDensityOnlyDevice
    {
      // Reflects the type last parsed by QueryInstrumentType. That method assigns the field before
      // its compatibility check, so the parsed value stays here even when the check throws.
      get { return _instrumentType == ECapricornInstrumentType.DENSITOMETER; }
    }

    public EConnectionType GetConnectionType()
    {
      return EConnectionType.TcpIp;
    }

    public EOpticsType InstrumentOpticsType
    {
      get { return _instrumentOpticsType; }
    }

    /// <summary>
    /// Only builds the transport through the wrapper, which destroys any prior connection first; it
    /// neither connects nor runs initialization. The wrapper's status code is copied into
    /// statusCode whether creation succeeded or not.
    /// </summary>
    public bool CreateConnection(string name, uint port, ref int statusCode)
    {
      SimpleResult result = _connection.CreateConnection(name, port);
      statusCode = result.Code;
      return result.Result;
    }

    /// <summary>
    /// A failed physical connect throws with the connection name in the detail text. A successful
    /// one goes on to InitConnection, which may itself disconnect and throw if the instrument fails
    /// a check.
    /// </summary>
    public virtual void EstablishConnection(string name)
    {
      if (!_connection.Connect())
      {
        throw new ExceptionIntelliTraxConnection(ResourceBundleATSIICore.GetResourceBundle().GetString("Unable to connect to instrument."),
          string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Invalid connection name: {0}"), name));
      }
      InitConnection();
    }

    public uint GetEthernetPort()
    {
      return _instrumentOptions.GetCapricornPort();
    }

    public string GetConnectionName()
    {
      return _instrumentOptions.GetCapricornName();
    }

    public void SetInstrumentName(string name)
    {
      _instrumentOptions.SetCapricornInstrumentName(name);
    }

    /// <summary>
    /// Disables instrument events on the old link, if it is still up, before the wrapper tears it
    /// down and reconnects. Initialization runs only when the reconnect reports success; otherwise
    /// false is returned without an exception.
    /// </summary>
    public bool Reconnect(string connection, uint uiPort)
    {
      DisposeConnection();
      bool result = _connection.ReconnectConnection(connection, GetEthernetPort());
      if (result)
      {
        InitConnection();
      }
      return result;
    }

    public EConnectionType ConnectionType
    {
      get
      {
        return IsConnected() ? EConnectionType.USB : EConnectionType.None;
      }
    }

    /// <inheritdoc cref="IDisposable"/>
    public void Dispose()
    {
      DisposeConnection();
      _connection.Dispose();
    }

    /// <summary>
    /// Asks the instrument to stop sending events before the link goes away, and is skipped when
    /// already disconnected. The result of GetError is not acted on, so a failed disable does not
    /// stop Dispose, Disconnect or Reconnect.
    /// </summary>
    private void DisposeConnection()
    {
      if (IsConnected())
      {
        SendResult result = _connection.SendAndReceive(_commandFactory.DisableInstrumentEvents);
        _errorChecker.GetError(result);
      }
    }

    private SendResult RunSimpleConnectionCommand(byte[] command)
    {
      return RunSimpleConnectionCommand(command, CapricornInstrumentConnectionWrapper.DEFAULT_RESPONSE_TIME);
    }

    /// <summary>
    /// Order matters: errors from before this session are cleared first, and the device is
    /// configured before any query. Every later step can disconnect and throw, so the track length
    /// update runs only after all the earlier checks have passed.
    /// </summary>
    private void InitConnection()
    {
      ClearPreviousErrors();
      ConfigureDevice();
      VerifyOEMVersion();
      QueryInstrumentOpticsType();
      QueryInstrumentType();
      QueryHeadAndLampStatus();
      QueryAndUpdateTrackLength();
    }

    private void ClearPreviousErrors()
    {
      _errorBroadcaster.ClearErrors();
    }

    private void QueryAndUpdateTrackLength()
    {
      // The reply is parsed with PARSE_CULTURE, and an unparsable reply counts as 0. Any value
      // below 255 sends SetTrackLength with 30 times the default response time (2000 × 30 =
      // 60000). Example: a reply of "120" gives 120, so the set command is sent; a reply of "300"
      // sends nothing.
      SendResult sendResult = RunSimpleConnectionCommand(_commandFactory.GetTrackLength);
      double position;
      try
      {
        position = double.Parse(sendResult.ResponseString, PARSE_CULTURE);
      }
      catch (Exception)
      {
        position = 0;
      }
      if (position < 255)
      {
        RunSimpleConnectionCommand(_commandFactory.SetTrackLength, CapricornInstrumentConnectionWrapper.DEFAULT_RESPONSE_TIME * 30);
      }
    }

    private void VerifyOEMVersion()
    {
      var result = RunSimpleConnectionCommand(_commandFactory.GetOEMTypeCommand);
      // The reply is parsed as an integer and cast to EInstrumentOEMType. Only the one OEM value
      // checked here, combined with IsBelreroApplication() returning true, is rejected. The link
      // is closed before the exception is thrown.
      _instrumentOemType = (EInstrumentOEMType)int.Parse(result.ResponseString);
      if (_instrumentOemType == EInstrumentOEMType.ALRALIO && _configSettings.IsBelreroApplication())
      {
        _connection.Disconnect();
        throw new ExceptionIntelliTraxConnection(ResourceBundleATSIICore.GetResourceBundle().GetString("The scanning instrument is not compatible with this version of the software."),
          ResourceBundleATSIICore.GetResourceBundle().GetString("Contact your closest office or reseller for assistance."));
      }
    }

    private void QueryInstrumentOpticsType()
    {
      var result = RunSimpleConnectionCommand(_commandFactory.GetOpticsTypeCommand);
      _instrumentOpticsType = (EOpticsType)int.Parse(result.ResponseString);
      // BOTH and LEGACY are rejected. Any other value is accepted and kept for
      // InstrumentOpticsType.
      if (_instrumentOpticsType == EOpticsType.BOTH || _instrumentOpticsType == EOpticsType.LEGACY)
      {
        _connection.Disconnect();
        throw new ExceptionIntelliTraxConnection(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("The instrument optics type [{0}] is not compatible with this version of the software."), _instrumentOpticsType),
          ResourceBundleATSIICore.GetResourceBundle().GetString("Contact your closest office or reseller for assistance."));
      }
    }

    private void QueryInstrumentType()
    {
      SendResult result = RunSimpleConnectionCommand(_commandFactory.GetInstrumentTypeCommand);
      _instrumentType = (ECapricornInstrumentType)int.Parse(result.ResponseString);
      // A densitometer is accepted only when the configuration is density-only. Any other
      // instrument type passes this check whatever the configuration.
      if (_instrumentType == ECapricornInstrumentType.DENSITOMETER && !_configSettings.IsDensityOnly())
      {
        _connection.Disconnect();
        throw new ExceptionIntelliTraxConnection(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Instrument type [{0}] does not match software type."), _instrumentType),
          ResourceBundleATSIICore.GetResourceBundle().GetString("Software is in Spectral mode and instrument is not a spectrophotometer."));
      }
    }

    private void QueryHeadAndLampStatus()
    {
      var result = RunSimpleConnectionCommand(_commandFactory.CreateGenericCommandBytes("ST")).ResponseString;
      // Only an 8-character reply that is not all zeros is examined; other replies pass. Its first
      // character is parsed as a digit of flags: bit 2 or bit 4 means a new read head, and
      // otherwise bit 1 means a new lamp. Example: "30000000" gives 3, and 3 & 2 is nonzero, so
      // the read-head error wins even though bit 1 is also set. "10000000" gives the lamp error,
      // and "80000000" gives 8, which has none of these bits and passes.
      if (result.Length == 8 && (!result.Equals("00000000")))
      {
        int hls = int.Parse(result.Substring(0, 1));
        if (((hls & 2) > 0) || ((hls & 4) > 0))
        {
          // new read head
          _connection.Disconnect();
          throw new ExceptionIntelliTraxConnection(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Instrument has a new read head."), _instrumentType),
            ResourceBundleATSIICore.GetResourceBundle().GetString("Please connect to the instrument using the Instrument Utility application and navigate to the Utilities tab to run the Read Head Replacement procedure."));
        }
        else if ((hls & 1) > 0)
        {
          // new lamp
          _connection.Disconnect();
          throw new ExceptionIntelliTraxConnection(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Instrument has a new lamp."), _instrumentType),
            ResourceBundleATSIICore.GetResourceBundle().GetString("Please connect to the instrument using the Instrument Utility application and navigate to the Utilities tab to run the Lamp Replacement procedure."));
        }
      }
    }

    private void ConfigureDevice()
    {
      RunSimpleConnectionCommand(_commandFactory.Configure);
    }

    private SendResult RunSimpleConnectionCommand(byte[] command, uint timeout)
    {
      // Sends with the default response size and the given timeout. On any error the checker
      // reports, the link is closed and the exception names the failing command by decoding its
      // bytes as ASCII, so a returned result has no error the checker detects.
      SendResult result = _connection.SendAndReceive(command, CapricornInstrumentConnectionWrapper.DEFAULT_RESPONSE_SIZE, timeout);
      if (_errorChecker.HasError(result))
      {
        _connection.Disconnect();
        throw new ExceptionIntelliTraxConnection(ResourceBundleATSIICore.GetResourceBundle().GetString("Instrument failed to respond during initialization.  Please retry instrument connection."),
                  string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Instrument failed to respond to [{0}] command."), Encoding.ASCII.GetString(command)));
      }
      return result;
    }

    /// <inheritdoc cref="IIsConnected"/>
    public virtual bool IsConnected()
    {
      return _connection.IsConnected();
    }

    /// <inheritdoc cref="IDisconnectConnection"/>
    public virtual void Disconnect()
    {
      if (IsConnected())
      {
        DisposeConnection();
        _connection.Disconnect();
      }
    }

    /// <summary>
    /// A fixed en-US culture makes track length replies parse with '.' as the decimal separator,
    /// whatever the thread culture is.
    /// </summary>
    private static readonly CultureInfo PARSE_CULTURE = new CultureInfo("en-US");
  }
}
