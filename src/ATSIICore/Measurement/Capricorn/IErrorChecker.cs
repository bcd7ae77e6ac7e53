/*
 * Inspects a SimpleResult to tell whether it failed and to extract its error.
 */
namespace ATSIICore.Measurement.Capricorn
{
    public interface IErrorChecker
    {
        bool HasError(SimpleResult result);
        SimpleResultError GetError(SimpleResult result);
    }
}
