/*
 * Drives the instrument's LED through ICapricornIO by sending the command built from a
 * TLEDSettings value. Three fixed presets cover the measurement error, calibration error and
 * default states, and SetLEDState reports its outcome as a bool without throwing.
 */
namespace ATSIICore.Measurement.Capricorn
{
  public class CapricornLEDController : ILEDController
  {
    private readonly ICapricornIO _capricornIO;
    private readonly ICapricornCommandFactory _commandFactory;
    private readonly IErrorChecker _errorChecker;

    public CapricornLEDController(ICapricornIO capricornIO, ICapricornCommandFactory commandFactory, IErrorChecker errorChecker)
    {
      _capricornIO = capricornIO;
      _commandFactory = commandFactory;
      _errorChecker = errorChecker;
    }

    /// <inheritdoc cref="ILEDController"/>
    public bool SetLEDState(TLEDSettings ledSettings)
    {
      try
      {
        // An instrument error found by the checker and any exception while building or sending the
        // command both give false, so callers see no exception from this exchange.
        SendResult result = _capricornIO.SendAndReceive(_commandFactory.SetLEDState(ledSettings));
        if (_errorChecker.HasError(result))
        {
          return false;
        }
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <inheritdoc cref="ILEDController"/>
    public bool SetMeasurementErrorState()
    {
      return SetLEDState(new TLEDSettings(ELEDState.FlashingRedGreen, true));
    }

    /// <inheritdoc cref="ILEDController"/>
    public bool SetCalibrationErrorState()
    {
      return SetLEDState(new TLEDSettings(ELEDState.FlashingRedOrange, true));
    }

    /// <inheritdoc cref="ILEDController"/>
    public bool SetDefaultState()
    {
      return SetLEDState(new TLEDSettings(ELEDState.Orange, false));
    }

  }
}
