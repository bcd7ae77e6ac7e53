/*
 * Builds calibrate command encoders, one of which takes an injectable time source.
 */
using AlraLio.Utility;

namespace ATSIICore.Driver.Commands
{
    public interface ICommandEncoderFactory
    {
        ICommandEncoder CalibrateCommand(IDateTime time);
        ICommandEncoder LastCalibrateCommand();
    }
}
