using ATSIICore.Jobs;
using Sheet = ATSIICore.Sheets.Sheet;

namespace ATSIICore.OutputGenerator
{
    /// <summary> Provides functionality to
    /// - save the colors 
    /// - the sheet statistics 
    /// - job and standard toleranzes
    /// - spectral data of the sheet
    /// - density drift data of the sheet
    /// which belongs to the passed JobData object to the passed file location (Color Log File)
    /// </summary>

    public interface IFileWriterCLF
    {
        /// <summary> Saves the job data object to the 
        /// passed file location in CLF format </summary>
        void Write(string strFileName, Job job,
            JobAndDensityInfoHolder jobAndDensityInfoHolderFront,
            JobAndDensityInfoHolder jobAndDensityInfoHolderBack,
            bool isContinuousPerfectingEnabled);
    }
}
