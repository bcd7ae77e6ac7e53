/*
 * Coordinates a job side's sheets between the in-memory sheet state controller, the OK sheet
 * business logic, the sheets model and the database. ReInit supplies those collaborators and must
 * be called before the OK-sheet and delete operations, which throw until then. Public sheet
 * numbers are 1-based, while the state controller and the model use 0-based indexes. Each database
 * change runs in its own SqlTransaction on the shared connection. After an operation that can move
 * the OK sheet, the tracker refreshes its cached OK sheet number, which IsOKSheet reads.
 */
using System;
using System.Data.SqlClient;
using ATSIICore.Jobs;
using AlraLio.Utility.DB;

namespace ATSIICore.Sheets
{
  #region SheetsTracker

  public class SheetsTracker
  {
    /// <summary>
    /// Sentinel for m_iCurrentOKSheetNumber when the controller reports no OK sheet; it is
    /// negative, so it never equals a 1-based sheet number.
    /// </summary>
    private const int NO_CURRENT_OK_SHEET = -2;
    private readonly SheetsDataSourceFactory m_sheetsDataSourceFactory;
    private SheetStateController m_sheetStateController;
    private SheetsModel m_sheetsModel;
    private IJobSheetSide m_jobSheetSide;
    private IOkSheetBusinessLogic m_okSheetBusinessLogic;
    private IJobInfo m_jobInfo;
    private bool m_bInitialized;
    /// <summary>
    /// Cached 1-based OK sheet number, refreshed only by UpdateOkSheetNumberForTracker; between a
    /// change and that refresh it still names the previous OK sheet.
    /// </summary>
    private int m_iCurrentOKSheetNumber;
    private IDBSheetsDataSource m_sheetsDataSource;
    private readonly SqlConnection m_connection;

    private DBSpecificKeyTargetsDataSource _sktDS;

    #region Constructors

    /// <summary>
    /// Both arguments are required; the specific key targets source is built here from its own
    /// factory, while the sheets data source is created lazily on first use.
    /// </summary>
    internal SheetsTracker(
      SqlConnection connection,
      SheetsDataSourceFactory sheetsDataSourceFactory)
    {
      if (connection == null)
        throw new ArgumentNullException("connection");
      if (sheetsDataSourceFactory == null)
        throw new ArgumentNullException("sheetsDataSourceFactory");

      m_connection = connection;
      m_sheetsDataSourceFactory = sheetsDataSourceFactory;
      _sktDS = new SpecificKeyTargetsDataSourceFactory().BuildDBSpecificKeyTargetsDataSource();
    }

    #endregion Constructors
    #region Protected methods for mocks

    /// <summary>
    /// Leaves the connection and the sheets data source factory null; the parameterless form below
    /// also leaves _sktDS null.
    /// </summary>
    protected SheetsTracker(DBSpecificKeyTargetsDataSource sktDS)
    {
      _sktDS = sktDS;
    }

    protected SheetsTracker() { }

    #endregion Protected methods for mocks

    /// <summary>
    /// m_bInitialized is cleared before the argument checks, so if any argument is null the tracker
    /// stays unusable until a later successful ReInit. The cached OK sheet number is read last,
    /// after the flag is set, because HasOkSheet requires it.
    /// </summary>
    public void ReInit(
      SheetStateController sheetStateController,
      IOkSheetBusinessLogic okSheetBusinessLogic,
      SheetsModel sheetsModel,
      IJobSheetSide jobSheetSide,
      IJobInfo jobInfo)
    {
      m_bInitialized = false;

      if (sheetStateController == null)
        throw new ArgumentNullException("sheetStateController");
      if (jobSheetSide == null)
        throw new ArgumentNullException("jobSheetSide");
      if (okSheetBusinessLogic == null)
        throw new ArgumentNullException("okSheetBusinessLogic");
      if (sheetsModel == null)
        throw new ArgumentNullException("sheetsModel");
      if (jobInfo == null)
        throw new ArgumentNullException("jobInfo");

      m_sheetStateController = sheetStateController;
      m_jobSheetSide = jobSheetSide;
      m_okSheetBusinessLogic = okSheetBusinessLogic;
      m_jobInfo = jobInfo;
      m_sheetsModel = sheetsModel;
      m_bInitialized = true;
      UpdateOkSheetNumberForTracker();
    }

    #region Properties

    public virtual SheetsModel GetSheetsModelVisitor
    {
      get
      {
        return m_sheetsModel;
      }
    }

    #endregion Properties

    #region Methods

    #region OK Sheet Functions
    public virtual bool HasOkSheet()
    {
      if (!m_bInitialized)
        throw new ApplicationException("SheetsTracker not initialized.");

      return m_sheetStateController.HasOKSheet();
    }

    /// <summary>
    /// Converts the controller's 0-based index to a 1-based number, e.g. index 2 gives sheet 3;
    /// throws when there is no OK sheet or the tracker is uninitialized.
    /// </summary>
    public virtual int GetOkSheetNumber()
    {
      if (!HasOkSheet())
        throw new ApplicationException("Ok sheet number not set.");

      return m_sheetStateController.GetOKSheetIndex() + 1;
    }

    /// <summary>
    /// The old OK sheet's spectral data is deleted only when the number changes, in its own
    /// transaction. Then the controller and business logic are updated in memory, the database in a
    /// second transaction, and last the cached number. Setting the same sheet again keeps its
    /// spectral data.
    /// </summary>
    public virtual void SetAsOkSheet(int iSheetNumber)
    {
      if (!m_bInitialized)
        throw new ApplicationException("SheetsTracker not initialized.");

      if (m_sheetStateController.GetOKSheetIndex() + 1 != iSheetNumber)
        DeleteColorSpectralDataForOKSheet();

      m_sheetStateController.SetSheetAsOKSheet(iSheetNumber - 1, false);
      m_okSheetBusinessLogic.SetCurrentSheetAsOKSheet();

      SetAsOkSheetInDB(iSheetNumber);
      UpdateOkSheetNumberForTracker();
    }

    /// <summary>
    /// Called after every operation that can change the OK sheet; throws when the tracker is not
    /// initialized.
    /// </summary>
    public void UpdateOkSheetNumberForTracker()
    {
      if (HasOkSheet())
        m_iCurrentOKSheetNumber = GetOkSheetNumber();
      else
        m_iCurrentOKSheetNumber = NO_CURRENT_OK_SHEET;
    }

    #endregion OK Sheet Functions

    #region Sheet Functions

    /// <summary>
    /// Uses the cached number, so it must run before the cache is refreshed in order to recognize
    /// the sheet that was the OK sheet.
    /// </summary>
    public virtual void UpdateTarTolsWrapperForSheetDeleted(int iSheetNumber)
    {
      if (IsOKSheet(iSheetNumber))
        m_okSheetBusinessLogic.OKSheetDeleted();
    }

    /// <summary>
    /// The cache is refreshed only after commit; if the delete fails, the transaction is rolled
    /// back and the exception rethrown with the cache unchanged.
    /// </summary>
    public virtual void DeleteSheetNumber(int iSheetNumber, bool bUpdateSheetNumbers)
    {
      if (!m_bInitialized)
        throw new ApplicationException("SheetsTracker not initialized.");

      SqlTransaction sqlTrans = m_connection.BeginTransaction();

      try
      {
        DeleteSheetNumber(sqlTrans, iSheetNumber, bUpdateSheetNumbers);
        sqlTrans.Commit();
      }
      catch
      {
        sqlTrans.Rollback();
        throw;
      }

      UpdateOkSheetNumberForTracker();
    }

    /// <summary>
    /// Relies on ReInit having set m_sheetsModel.
    /// </summary>
    public virtual void UpdateSheetInMemoryOnKeysOnOffStatusChange(
      InkWellKeyStatusTracker inkWellKeyStatusTracker,
      Sheet currentSheet)
    {
      if (inkWellKeyStatusTracker == null)
        throw new ArgumentNullException("inkWellKeyStatusTracker");
      if (currentSheet == null)
        throw new ArgumentNullException("currentSheet");

      // Reset the stats recalcs for all the sheets
      // This is an optimization since keep on off events are less frequent than the averages asks.
      m_sheetsModel.ResetAverageCalculatedItems();

      currentSheet.UpdateInMemoryOnKeysOnOffStatusChange(inkWellKeyStatusTracker);
    }

    public virtual bool IsSheetFront()
    {
      return m_jobSheetSide.IsSheetFront();
    }


    public void UpdateSheetInDBOnKeysOnOffStatusChange(Sheet currentSheet)
    {
      m_sheetsModel.OnUpdateKeysOnOffStatusChange(currentSheet);
    }

    /// <summary>
    /// When the OK sheet leaves OK state, its spectral data is removed in the same transaction as
    /// the mode change. After commit, the business logic is told the OK sheet was deleted if the
    /// cache names this sheet. Setting EOKSheet then runs SetAsOkSheet, which opens further
    /// transactions of its own.
    /// </summary>
    public virtual void SetSheetMode(ESheetState eSheetState, int iSheetNumber)
    {
      SqlTransaction sqlTrans = m_connection.BeginTransaction();
      try
      {
        if (IsOKSheet(iSheetNumber) && eSheetState != ESheetState.EOKSheet)
          DeleteColorSpectralDataForOKSheet(sqlTrans);

        UpdateOKSheetStatusInDB(sqlTrans, eSheetState, iSheetNumber);
        sqlTrans.Commit();
        UpdateTarTolsWrapperForSheetDeleted(iSheetNumber);
        SetSheetModeInMemory(eSheetState, iSheetNumber);
      }
      catch
      {
        sqlTrans.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Writes the memo for the given sheet number on the current sheet side in one transaction; any
    /// failure rolls back and rethrows.
    /// </summary>
    public virtual void SetSheetMemo(string sheetMemo, int sheetNumber)
    {
      SqlTransaction sqlTrans = m_connection.BeginTransaction();
      try
      {
        var currentSheetSideID = ATSIIUtility.GetCurrentSheetSideID(m_jobInfo, this.m_jobSheetSide);
        this.GetSheetsDataSource().SetSheetMemoInDB(sqlTrans, currentSheetSideID, sheetMemo, sheetNumber);
        sqlTrans.Commit();
      }
      catch
      {
        sqlTrans.Rollback();
        throw;
      }
    }

    private void SetSheetModeInMemory(ESheetState eSheetState, int iSheetNumber)
    {
      if (eSheetState == ESheetState.EOKSheet)
        SetAsOkSheet(iSheetNumber);
    }

    private void UpdateOKSheetStatusInDB(
      SqlTransaction sqlTrans,
      ESheetState eSheetState,
      int iSheetNumber)
    {
      GetSheetsDataSource().SetSheetModeInDB(
        sqlTrans,
        ATSIIUtility.GetCurrentSheetSideID(m_jobInfo, m_jobSheetSide),
        eSheetState,
        iSheetNumber);
    }

    /// <summary>
    /// False whenever no OK sheet is cached, because the sentinel is compared first.
    /// </summary>
    private bool IsOKSheet(int iSheetNumber)
    {
      return (m_iCurrentOKSheetNumber != NO_CURRENT_OK_SHEET &&
        iSheetNumber == m_iCurrentOKSheetNumber);
    }

    /// <summary>
    /// True only for the cached OK sheet, and only when the database reports the side's OK sheet as
    /// imported.
    /// </summary>
    private bool IsImportedOKSheet(SqlTransaction trans, int iSheetNumber)
    {
      return (IsOKSheet(iSheetNumber) &&
        GetSheetsDataSource().IsOKSheetImported(trans, m_jobInfo, m_jobSheetSide));
    }

    /// <summary>
    /// Every IsOKSheet test here sees the OK sheet as it was before the delete, because the cache
    /// is refreshed only after commit. For the OK sheet, its spectral data and the job's density
    /// specific key targets are removed first, and an imported OK sheet is deleted by its OK sheet
    /// ID instead of by number. With bUpdateSheetNumbers, UpdateSheetNumbers runs from the deleted
    /// number for the current side, and on a perfecting job for the opposite side too. For the OK
    /// sheet, sheet modes are then rewritten from the model's sheets of this side.
    /// </summary>
    private void DeleteSheetNumber(SqlTransaction trans,
      int iSheetNumber,
      bool bUpdateSheetNumbers)
    {
      if (IsOKSheet(iSheetNumber)) DeleteColorSpectralDataForOKSheet(trans);

      if (IsOKSheet(iSheetNumber))
      {
        _sktDS.DeleteAllSpecificKeyTargetsForJob(trans, m_jobInfo.GetJobID(), EAttributeType.ATTRIBUTE_DENSITY);
      }

      if (IsImportedOKSheet(trans, iSheetNumber))
      {
        int iOKSheetID = GetSheetsDataSource().GetOKSheetID(
          trans, m_jobInfo, m_jobSheetSide);

        GetSheetsDataSource().DeleteSheet(trans, m_jobInfo.GetJobID(), iOKSheetID);
      }
      else
      {
        GetSheetsDataSource().DeleteSheet(
          trans, m_jobInfo, m_jobSheetSide, iSheetNumber);
      }

      if (bUpdateSheetNumbers)
      {
        GetSheetsDataSource().UpdateSheetNumbers(
        trans, m_jobInfo, m_jobSheetSide.IsSheetFront(), iSheetNumber);

        if (m_jobSheetSide.IsPerfecting())
          GetSheetsDataSource().UpdateSheetNumbers(
            trans, m_jobInfo, !m_jobSheetSide.IsSheetFront(), iSheetNumber);
      }

      if (IsOKSheet(iSheetNumber))
      {
        GetSheetsDataSource().SetSheetModes(
          trans, m_jobInfo, m_jobSheetSide,
          m_sheetsModel.GetSheets(m_jobSheetSide.IsSheetFront()));
      }
    }

    /// <summary>
    /// Overridable transaction hooks; in this class only SetAsOkSheetInDB goes through them, while
    /// the other methods call the connection directly.
    /// </summary>
    protected virtual SqlTransaction BeginTransaction()
    {
      return m_connection.BeginTransaction();
    }

    protected virtual void CommitTransaction(SqlTransaction sqlTrans)
    {
      sqlTrans.Commit();
    }

    protected virtual void RollbackTransaction(SqlTransaction sqlTrans)
    {
      sqlTrans.Rollback();
    }

    protected virtual void SetAsOkSheetInDB(int iSheetNumber)
    {
      SqlTransaction sqlTrans = BeginTransaction();

      try
      {
        SetAsOkSheetInDB(sqlTrans, iSheetNumber);
        CommitTransaction(sqlTrans);
      }
      catch
      {
        RollbackTransaction(sqlTrans);
        throw;
      }
    }

    /// <summary>
    /// An imported OK sheet is deleted before the new number is stored, and for a number above zero
    /// the model is marked as no longer imported. The job's density specific key targets are
    /// cleared last, inside the same transaction.
    /// </summary>
    private void SetAsOkSheetInDB(SqlTransaction sqlTrans, int iSheetNumber)
    {
      IDBSheetsDataSource dbSheetsDataSource = GetSheetsDataSource();

      if (dbSheetsDataSource.IsOKSheetImported(sqlTrans, m_jobInfo, m_jobSheetSide))
      {
        int iOKSheetID = dbSheetsDataSource.GetOKSheetID(
          sqlTrans, m_jobInfo, m_jobSheetSide);

        dbSheetsDataSource.DeleteSheet(sqlTrans, m_jobInfo.GetJobID(), iOKSheetID);

        SetImportedIfRealOKSheetSet(iSheetNumber);
      }

      dbSheetsDataSource.SetOKSheetNumber(sqlTrans, m_jobInfo, m_jobSheetSide,
        iSheetNumber, m_sheetsModel.GetSheets(m_jobSheetSide.IsSheetFront()));

      // Force reflectance lib data to be loaded
      Sheet oNewOkSheet = m_sheetsModel.GetSheet(iSheetNumber - 1);
      if (oNewOkSheet != null)
      {
        oNewOkSheet.IsReflsAvailable();
      }

      _sktDS.DeleteAllSpecificKeyTargetsForJob(sqlTrans, m_jobInfo.GetJobID(), EAttributeType.ATTRIBUTE_DENSITY);
    }

    protected virtual void DeleteColorSpectralDataForOKSheet()
    {
      SqlTransaction sqlTrans = m_connection.BeginTransaction();

      try
      {
        DeleteColorSpectralDataForOKSheet(sqlTrans);
        sqlTrans.Commit();
      }
      catch
      {
        sqlTrans.Rollback();
        throw;
      }
    }

    private void DeleteColorSpectralDataForOKSheet(SqlTransaction sqlTrans)
    {
      GetSheetsDataSource().DeleteColorSpectralDataForOKSheet(
        sqlTrans, m_jobInfo, m_jobSheetSide);
    }

    /// <summary>
    /// Sheet number 3, for example, clears the imported flag, while 0 or below leaves it unchanged.
    /// </summary>
    private void SetImportedIfRealOKSheetSet(int iSheetNumber)
    {
      if (iSheetNumber > 0)
        this.m_sheetsModel.SetImported(false);
    }

    /// <summary>
    /// Runs under a ThreadSafeSql scope; sqlTrans starts null so the catch rolls back only when
    /// BeginTransaction succeeded.
    /// </summary>
    public virtual void SetSheetScores(int sheetNumber, string sheetScoresJson)
    {
      using (new ThreadSafeSql())
      {
        SqlTransaction sqlTrans = null;
        try
        {
          sqlTrans = m_connection.BeginTransaction();
          var currentSheetSideID = ATSIIUtility.GetCurrentSheetSideID(m_jobInfo, m_jobSheetSide);
          this.GetSheetsDataSource().SetSheetScoresInDB(sqlTrans, currentSheetSideID, sheetNumber, sheetScoresJson);
          sqlTrans.Commit();
        }
        catch
        {
          if (sqlTrans != null)
            sqlTrans.Rollback();
          // Swallowing errors when storing quality scores; failing to store quality scores shouldn't get in the user's way
        }
      }
    }

    public virtual void SetSheetVisualScores(int sheetNumber, string sheetVisualScoresJson)
    {
      SqlTransaction sqlTrans = m_connection.BeginTransaction();
      try
      {
        var sheetId = ATSIIUtility.GetCurrentSheetSideID(m_jobInfo, m_jobSheetSide);
        this.GetSheetsDataSource().SetSheetVisualScoresInDB(sqlTrans, sheetId, sheetNumber,
              sheetVisualScoresJson);
        sqlTrans.Commit();
      }
      catch
      {
        sqlTrans.Rollback();
        throw;
      }
    }

    #endregion Sheet Functions

    /// <summary>
    /// Creates the data source from the factory on the first call and reuses it afterwards.
    /// </summary>
    protected virtual IDBSheetsDataSource GetSheetsDataSource()
    {
      if (m_sheetsDataSource == null)
        m_sheetsDataSource = m_sheetsDataSourceFactory.CreateDBSheetsDataSource();

      return m_sheetsDataSource;
    }

    #endregion Methods
  }

  #endregion SheetsTracker
}
