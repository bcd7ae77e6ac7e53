/*
 * An error made of a short description and a longer detail text.
 */
namespace ATSIICore.Errors
{
    public interface IError
    {
        string Description { get; }
        string Detail { get; }
    }
}
