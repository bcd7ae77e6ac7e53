/*
 * Writes a TVF file in a given format for the front or back side, reporting success.
 */
namespace ATSIICore.OutputGenerator
{
    public interface ITVFFileWriter
    {
        bool WriteTVFFile(EValueFileFormat eValueFileFormat, bool bIsFront);
    }
}
