namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// Interfaces for CLF file output functionality. Has to be implemented for both, Linux and Windows.
    /// </summary>
    public interface ICLFFileWriter
    {
        /// <summary>
        /// Writes CLF file in  perfecting mode 
        /// </summary>
        /// <param name="bProcessBackSide">States if origin was front or back doesnt matter in perfecting mode because both are processed</param>
        void WriteCLFFile(bool bProcessBackSide);

        /// <summary>
        /// Conditional variant of WriteCLFFile. The flags choose whether the CLC process is
        /// launched and whether both perfecting sides are written.
        /// </summary>
        void WriteCLFFileIfEnabled(bool launchCLCProcess, bool writeBothPerfectingSides);
    }
}
