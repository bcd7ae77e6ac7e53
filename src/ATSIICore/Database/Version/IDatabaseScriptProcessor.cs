/*
 * Applies a set of script files for the given version number.
 */
using System.IO;

namespace ATSIICore.Database.Version
{
    public interface IDatabaseScriptProcessor
    {
        void ProcessScriptFiles(FileInfo[] scriptFiles, int iVersionToProcess);
    }
}
