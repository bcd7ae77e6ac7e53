/*
 * Turns a raw import stream into a processed IStream for target import.
 */
using System.IO;
using AlraLio.Utility;

namespace ATSIICore.Data.ImportPreprocessor
{
    public interface ITargetImportPreProcessor
    {
        IStream GetProcessedStream(Stream fStream);
    }
}
