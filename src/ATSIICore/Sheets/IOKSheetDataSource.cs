namespace ATSIICore.Sheets
{
    /// <summary> Interface for the OK Sheet related parts of the DataSource </summary>
    public interface IOKSheetDataSource
    {
        /// <summary> Identify OK Sheet </summary>
        int GetOKSheetNumber(int iJobId, bool bIsFront);
    }
}
