/*
 * Tells whether print contrast is valid for a given tint value.
 */
namespace ATSIICore
{
    public interface IValidPrintContrast
    {
        bool IsValidPrintContrast(int iTint);
    }
}
