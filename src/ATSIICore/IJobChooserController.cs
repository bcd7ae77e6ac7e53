/*
 * Raises eJobSelectedDelegate, passing the selected job as a string.
 */
namespace ATSIICore
{
    public interface IJobChooserController
    {
        event JobSelectedDelegate eJobSelectedDelegate;
    }

    public delegate void JobSelectedDelegate(string strJob);
}
