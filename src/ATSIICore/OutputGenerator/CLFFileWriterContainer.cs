namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// A container for a CLFFileWriter stored during a completed measurement
    /// in C# because C++/CLR doesn't provide the ability to store mutable instance variables.
    /// It is returned to ManagedPressInterface, the C++ class, and stored by it so that
    /// it can be used later to tie together write events that require the CLF data
    /// now but come after the PatchSetEnded event containing the CLF data.  The PatchSetEnded
    /// event is processed synchronously by the thread in the console driver that messages/invokes
    /// managedpressinterface, while the write events can be processed later, on a different
    /// thread in the main program.
    /// </summary>
    public class CLFFileWriterContainer
    {
        private ICLFFileWriter m_fileWriter;  // may be null if CLF disabled.

        /// <summary>
        /// Default CTOR is needed because C++-CLI doesn't support default interface methods
        /// </summary>
        public CLFFileWriterContainer(){}

        /// <summary>
        /// Swaps in the writer for the next measurement. Passing null turns both write methods into
        /// silent no-ops.
        /// </summary>
        public void Reset(ICLFFileWriter writer)
        {
            m_fileWriter = writer;
        }

        /// <summary>
        /// this method is invoked by C++ code.  It can not write the output CLF file
        /// containing density vs. key data because the output file may not exist
        /// yet at the time this method is invoked.   The event that needs to invoke
        /// WriteCLFFile() may be found on a different thread.
        /// </summary>
        public virtual void WriteCLFFile(bool bProcessBackSide)
        {
            // A null writer means CLF output is off, so the call does nothing instead of failing.
            if (m_fileWriter != null)
            {
                m_fileWriter.WriteCLFFile(bProcessBackSide);
            }
        }

        /// <summary>
        /// this method is invoked by C++ code to indicate that CLF file should be written.
        /// </summary>
        /// <param name="launchCLCProcess">if true launch and bring CLC process to top of Z-order</param>
        /// <param name="writeBothPerfectingSides"></param>
        public virtual void WriteCLFFileIfEnabled(bool launchCLCProcess,bool writeBothPerfectingSides)
        {
            // Same null rule as WriteCLFFile: without a writer, neither a file is written nor CLC
            // launched.
            if (m_fileWriter != null)
            {
                m_fileWriter.WriteCLFFileIfEnabled(launchCLCProcess,writeBothPerfectingSides);
            }
        }
    }
}
