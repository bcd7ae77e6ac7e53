/*
 * Loads one side's job color results for chosen attribute types and delta E parameters.
 */
using AlraLio.Utility.Collections;

namespace ATSIICore.Report
{
    public interface IDBJobReportDataSource
    {
        JobColorResults GetJobColorData(int jobID, Set attributeTypesSet, IDeltaEParameters deltaEParameters, bool isFront);
    }
}
