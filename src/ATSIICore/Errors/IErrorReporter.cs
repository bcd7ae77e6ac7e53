/*
 * Lets callers ask whether any errors have been recorded.
 */
namespace ATSIICore.Errors
{
    public interface IErrorReporter
    {
        bool HasErrors();
    }
}
