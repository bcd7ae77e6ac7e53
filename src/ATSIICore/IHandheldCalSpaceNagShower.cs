/*
 * Takes a MismatchedCalSpaceException to handle through its single method.
 */
namespace ATSIICore
{
    public interface IHandheldCalSpaceNagShower
    {
        void HandleMismatchedCalSpaceException(MismatchedCalSpaceException e);
    }
}
