/*
 * Single-method contract for requesting a close.
 */
namespace ATSIICore
{
    public interface ICloseRequestor
    {
        void RequestClose();
    }
}
