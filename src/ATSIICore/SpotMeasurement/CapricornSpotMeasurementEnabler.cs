/*
 * Turns the instrument's spot-measurement mode on or off by taking the enable or disable command
 * bytes from the command factory and sending them through the IO channel; the reply is ignored.
 */
using ATSIICore.Measurement.Capricorn;

namespace ATSIICore.SpotMeasurement
{
    public class CapricornSpotMeasurementEnabler
    {
        private readonly ICapricornIO capricornIO;
        private readonly ICapricornCommandFactory commandFactory;

        public CapricornSpotMeasurementEnabler(ICapricornIO capricornIO, ICapricornCommandFactory commandFactory)
        {
            this.capricornIO = capricornIO;
            this.commandFactory = commandFactory;
        }

        public void SetEnabled(bool bEnabled)
        {
            byte[] command = bEnabled ? commandFactory.EnableSpotMeasurement : commandFactory.DisableSpotMeasurement;
            capricornIO.SendAndReceive(command);
        }
    }
}
