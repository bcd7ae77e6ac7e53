// Stand-in for the vendor library ColorMeterMeasurementLib: the constants of the eXact family of handheld
// instruments and the exception raised when one cannot be connected.
using System;

namespace ColorMeterMeasurementLib
{
    public static class ExConsts
    {
        // Handheld models. The values are those of the application's EHandheldType (Aries = 0, SpectroEye = 1,
        // Handheld530 = 2, Exact2 = 3), so callers compare them with it directly.
        public static class HHType
        {
            public const int ARIES = 0;
        }
    }

    [Serializable]
    public class ExactConnectionException : Exception
    {
        public ExactConnectionException()
        {
        }

        public ExactConnectionException(string strMessage) : base(strMessage)
        {
        }

        public ExactConnectionException(string strMessage, Exception innerException) : base(strMessage, innerException)
        {
        }
    }
}
