/*
 * Selects a value file format: SVF, three TVF target and retarget variants, TVF setup, and a
 * print-check SVF.
 */
namespace ATSIICore.OutputGenerator
{
    public enum EValueFileFormat
    {
        SVF,
        TVFTarget1,
        TVFTarget2,
        TVFTarget3,
        TVFSetup,
        TVFRetarget1,
        TVFRetarget2,
        TVFRetarget3,
        SVFPrintCheckPrintOptimizer
    };
}
