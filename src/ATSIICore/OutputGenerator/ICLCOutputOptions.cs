/*
 * Settings for producing a CLC file: the enable flag, file path and executable path.
 */
namespace ATSIICore.OutputGenerator
{
    public interface ICLCOutputOptions
    {
        string CLCFile
        { get; set; }

        bool ProduceCLCFile
        { get; set; }

        string CLCExecutablePath
        { get; set; }
    }
}
