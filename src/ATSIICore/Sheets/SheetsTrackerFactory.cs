/*
 * Creates SheetsTracker instances bound to the connection from DataBaseConnectionSingleton.
 * GetConnection is virtual, so a subclass can supply another connection. Each returned tracker
 * still needs ReInit before its OK-sheet and delete operations work.
 */
using System.Data.SqlClient;
using AlraLio.Utility.DB;

namespace ATSIICore.Sheets
{
  #region SheetsTrackerFactory

  public class SheetsTrackerFactory
  {
    #region Constructors

    public SheetsTrackerFactory()
    {
    }

    #endregion Constructors

    #region Methods

    protected virtual SqlConnection GetConnection()
    {
      return DataBaseConnectionSingleton.GetSqlConnection();
    }

    public virtual SheetsTracker
      CreateSheetsTracker(SheetsDataSourceFactory sheetsDataSourceFactory)
    {
      return new SheetsTracker(GetConnection(), sheetsDataSourceFactory);
    }

    #endregion Methods
  }

  #endregion SheetsTrackerFactory
}
