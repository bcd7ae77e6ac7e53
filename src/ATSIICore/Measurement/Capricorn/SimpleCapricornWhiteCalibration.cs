/*
 * Runs a white calibration in two exchanges: a measurement configuration command, then a calibrate
 * command from the encoder factory stamped with the current time from IDateTime. An error in the
 * first step stops the sequence before calibration is sent. Any checker error or exception makes
 * Calibrate return false.
 */
using ATSIICore.Driver.Commands;
using AlraLio.Utility;

namespace ATSIICore.Measurement.Capricorn
{
  public class SimpleCapricornWhiteCalibration : ISimpleWhiteCalibration
  {
    private readonly ICommandEncoderFactory calibrationCommandFactory;
    private readonly ICapricornIO capricornIO;
    private readonly IDateTime dateTime;
    private readonly ICapricornCommandFactory capricornCommandFactory;
    private readonly IErrorChecker errorChecker;

    public SimpleCapricornWhiteCalibration(ICommandEncoderFactory calibrationCommandFactory,
      ICapricornCommandFactory capricornCommandFactory, ICapricornIO capricornIO,
      IDateTime dateTime, IErrorChecker errorChecker)
    {
      this.calibrationCommandFactory = calibrationCommandFactory;
      this.capricornCommandFactory = capricornCommandFactory;
      this.errorChecker = errorChecker;
      this.dateTime = dateTime;
      this.capricornIO = capricornIO;
    }

    public bool Calibrate()
    {
      try
      {
        SendResult result = capricornIO.SendAndReceive(capricornCommandFactory.ConfigureMeasurement);
        if (errorChecker.HasError(result))
        {
          return false;
        }

        ICommandEncoder calibrateCommandEncoder = calibrationCommandFactory.CalibrateCommand(dateTime.Now);
        // Uses the default response size but ten times the default timeout (2000 × 10 = 20000),
        // longer than the configuration step's plain default.
        result = capricornIO.SendAndReceive(calibrateCommandEncoder.GetCommandStream(),
          CapricornInstrumentConnectionWrapper.DEFAULT_RESPONSE_SIZE, 
          CapricornInstrumentConnectionWrapper.DEFAULT_RESPONSE_TIME * 10);
        if (errorChecker.HasError(result))
        {
          return false;
        }
      }
      catch
      {
        return false;
      }
      return true;
    }
  }
}
