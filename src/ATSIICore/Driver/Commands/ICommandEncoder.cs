/*
 * Produces the raw byte stream for one instrument command.
 */
namespace ATSIICore.Driver.Commands
{
    public interface ICommandEncoder
    {
        byte[] GetCommandStream();
    }
}
