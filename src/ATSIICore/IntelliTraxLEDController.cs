/*
 * An LED controller that does nothing; each state request simply reports success.
 */
namespace ATSIICore
{
    public class IntelliTraxLEDController : ILEDController
    {
        public bool SetMeasurementErrorState()
        {
            return true;
        }

        public bool SetCalibrationErrorState()
        {
            return true;
        }

        public bool SetDefaultState()
        {
            return true;
        }
    }
}
