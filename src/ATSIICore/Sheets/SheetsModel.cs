/*
 * Stores measured sheets per side in a SidedSheetArrayList, plus one OK sheet and one imported
 * flag per side (slot 0 front, 1 back), and relays measuring and loading through events. A
 * measurement runs in order: OnNewMeasurement adds a sheet and announces it, OnNewZoneEvent
 * appends each zone to the last sheet, and OnMeasurementDoneEvent hands that sheet to the
 * zone-average updater and fires the completion broadcaster. Load replays a stored sheet's zones
 * through a ZoneBroadcaster between load-begin and load-end events. Most accessors use the side
 * IJobSheetSide reports at call time, and sheet index -1 means that side's OK sheet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ATSII.ContinuousMeasurement;
using ColorBar;
using System.Security.Permissions;

namespace ATSIICore.Sheets
{
    [Serializable]
    public class SheetsModel : ISheetsModel, IModel
    {
        public delegate void SheetsModelBroadcastResetDelegate();

        public delegate void SheetsModelBroadcastLoadSheetDelegate(
            DateTime timeStamp, 
            ESheetState sheetState, 
            int iCurrentSheetNumber, 
            int iNumberOfSheets);
        public delegate void SheetsModelBroadcastSheetAddedDelegate();

        public delegate void SheetsModelSheetLoadingBegin();

        public delegate void SheetsModelSheetLoadingEnd(
            int iMinPrintedZone,
            int iMaxPrintedZone,
            bool bEmptySheet,
            bool bLastSheet);
        public delegate void SheetsModelBroadcastSheetChangedCompleteDelegate(int iMinPrintedZone, int iMaxPrintedZone);

        public delegate void SheetsModelBroadcastSheetChangedCompletePostDelegate(int iMinPrintedZone, int iMaxPrintedZone);

        public delegate void SheetsModelBroadcastSheetMode(ESheetState sheetState);

        public delegate void SheetsModelBroadcastZoneDelegate(int iZoneNumber, MeasuredColorBarSegment[] zone);

        public event SheetsModelBroadcastSheetMode eSheetsModelBroadcastSheetMode;
        public event SheetsModelBroadcastZoneDelegate eSheetsModelBroadcastZoneDelegate;
        public event SheetsModelBroadcastResetDelegate eSheetsModelBroadcastResetDelegate;
        public event SheetsModelBroadcastSheetAddedDelegate eSheetsModelBroadcastSheetAddedDelegate;
        public event SheetsModelBroadcastSheetChangedCompleteDelegate eSheetsModelBroadcastSheetChangedCompleteDelegate;
        public event SheetsModelBroadcastSheetChangedCompletePostDelegate eSheetsModelBroadcastSheetChangedCompletePostDelegate;
        public event SheetsModelBroadcastLoadSheetDelegate eSheetsModelBroadcastLoadSheet;
        public event SheetsModelSheetLoadingBegin          eSheetLoadBegin;
        public event SheetsModelSheetLoadingEnd            eSheetLoadEnd;
        
        /// <summary>
        /// Slot 0 is the front and slot 1 the back, as in _okSheets; RemoveAllSheets recreates both
        /// arrays with two slots.
        /// </summary>
        private bool[] _isImportedOKSheet;
        /// <summary>
        /// OK sheet per side: either an imported sheet or a stored sheet whose state is EOKSheet.
        /// GetSheet(-1) returns it.
        /// </summary>
        private Sheet[] _okSheets;
        private SidedSheetArrayList _sheets;
        private readonly IJobSheetSide _jobSheetSide;
        private readonly ICMModeState _cmModeState;
        private AverageCalculatedItemHolder _averageCalculatedItemHolder;
        private ZoneAveragesUpdater _zoneAveragesUpdater;
        private readonly MeasurementCompleteBroadcaster _measurementCompleteBroadcaster;

        /// <summary>
        /// The first AddSheet after construction uses the Add overload with true, like
        /// ResetToEmptyFirstSheet; later calls take the normal path. RemoveAllSheets does not set
        /// it back.
        /// </summary>
        private bool isJobNewlyOpened = true;

        /// <summary>
        /// RemoveAllSheets must run here, before anything reads _sheets or _okSheets. The
        /// zone-average updater is subscribed to this model's own broadcaster.
        /// </summary>
        public SheetsModel(IJobSheetSide jobSheetSide, ICMModeState cmModeState)
        {
            _jobSheetSide = jobSheetSide;
            _cmModeState = cmModeState;
            _measurementCompleteBroadcaster = new MeasurementCompleteBroadcaster();
            RemoveAllSheets();
            AddZoneAveragesUpdater();
        }

        /// <summary>
        /// Leaves every field null, including the broadcaster and updater.
        /// </summary>
        protected SheetsModel()
        {
        }

        // CCDD Zone Average feature 
        private void AddZoneAveragesUpdater()
        {
            _averageCalculatedItemHolder = new AverageCalculatedItemHolder();
            _zoneAveragesUpdater = new ZoneAveragesUpdater(_averageCalculatedItemHolder, new ZoneAveragesBuilder());
            // From now on UpdateZoneAverages runs whenever this broadcaster fires its
            // post-calculation event, such as after OnMeasurementDoneEvent or
            // OnUpdateKeysOnOffStatusChange.
            MeasurementCompleteBroadcaster.eBroadcastMeasurementCompletePostCalculation +=
                new MeasurementCompleteBroadcaster.BroadcastMeasurementCompletePostCalculationDelegate(
                    _zoneAveragesUpdater.UpdateZoneAverages);
        }
        
        public ZoneAveragesUpdater GetZoneAveragesUpdater()
        {
            return _zoneAveragesUpdater;
        }

        /// <summary>
        /// Clears the sheets, OK sheets and imported flags of both sides. Event subscriptions and
        /// zone-average items are kept.
        /// </summary>
        public void RemoveAllSheets()
        {
            _sheets = new SidedSheetArrayList();
            _okSheets = new Sheet[2];
            _isImportedOKSheet = new bool[2];
        }

        public void ResetToEmptyFirstSheet()
        {
            RemoveAllSheets();
            _sheets.Add(new Sheet(), true, false);
        }

        public MeasurementCompleteBroadcaster MeasurementCompleteBroadcaster
        {
            get { return _measurementCompleteBroadcaster; }
        }
        
        public void SetImported(bool bImported)
        { 
            SetImported(bImported, _jobSheetSide.IsSheetFront()); 
        }
        public bool HasImported() 
        { 
            // Reads the flag of the side that is current at call time.
            return _isImportedOKSheet[_jobSheetSide.IsSheetFront() ? 0 : 1]; 
        } 
        public virtual Sheet GetOKSheet(bool bFront)
        { 
            return _okSheets[bFront ? 0 : 1];
        }
        private void SetOKSheet(Sheet sheet, bool bFront, bool bImported) 
        { 
            _okSheets[bFront ? 0 : 1] = sheet;
            SetImported(bImported, bFront);
        }
        public virtual Sheet GetSheet(int iSheetIndex)
        { 
            // Index -1 returns the current side's OK sheet instead of a stored sheet.
            if(iSheetIndex == -1)
                return GetOKSheet();
            return (Sheet)_sheets.Get(iSheetIndex, _jobSheetSide.IsSheetFront());
        }
        public virtual Sheet GetSheet(int iSheetIndex, bool isFront)
        {
            if (iSheetIndex == -1)
                return GetOKSheet(isFront);
            return (Sheet)_sheets.Get(iSheetIndex, isFront); 
        }
        public Sheet GetOKSheet() 
        { 
            return GetOKSheet(_jobSheetSide.IsSheetFront()); 
        }
        private void SetImported(bool bIsImported, bool bFront) 
        { 
            _isImportedOKSheet[bFront ? 0 : 1] = bIsImported; 
        }
        public virtual ArrayList GetSheets(bool isFront)
        {
            return _sheets.GetElementsArray(isFront);
        }

        public void SetAveragedCalculationItems(ICollection<AveragedCalculationItem> averagedCalculationItems)
        {
            // Copies the items into a new list, so the holder does not keep the caller's
            // collection.
            IList<AveragedCalculationItem> averageCalculatedItems = new List<AveragedCalculationItem>();
            foreach (AveragedCalculationItem averagedCalculationItem in averagedCalculationItems)
            {
                averageCalculatedItems.Add(averagedCalculationItem);
            }
            _averageCalculatedItemHolder.SetAveragedCalculationItems(averageCalculatedItems);
        }

        /// <summary>
        /// Order matters to listeners: averages are reset and the sheet added before the added
        /// event. The mode event carries the new sheet's state, because GetSheetState takes a
        /// one-based number and the count is the last sheet's number. The reset event fires before
        /// the sheet information.
        /// </summary>
        public void OnNewMeasurement()
        {
            // Reset color statistics for measurement. (in section _averageCalculatedItems only)
            ResetAverageCalculatedItems();
            AddSheet();
            if (eSheetsModelBroadcastSheetAddedDelegate != null)
            {
                eSheetsModelBroadcastSheetAddedDelegate();
            }
            FireSheetsModelBroadcastSheetMode(GetSheetState(_sheets.GetNumberElements()));
            if (eSheetsModelBroadcastResetDelegate != null)
            {
                eSheetsModelBroadcastResetDelegate();
            }
            // Same last sheet as above; its creation time goes out with sheet number equal to the
            // count.
            BroadcastSheetInformation(_sheets.GetNumberElements(), GetSheet(GetNumOfElement() - 1).CreationTime);
        }

        public void OnNewZoneEvent(int iZoneNumber, MeasuredColorBarSegment[] newZone)
        {
            // Zones always go to the last sheet of the current side. Without a sheet the zone is
            // dropped.
            Sheet sheet = GetSheet(GetNumOfElement() - 1);
            if (sheet == null)
                return;
            sheet.AppendNewZone(iZoneNumber, newZone);
            // The updated sheet is written back. Listeners hear about the zone only if ReplaceAt
            // reports success.
            if(!_sheets.ReplaceAt(GetNumOfElement() - 1, _jobSheetSide.IsSheetFront(), sheet))
                return;
            if (eSheetsModelBroadcastZoneDelegate != null)
            {
                eSheetsModelBroadcastZoneDelegate(iZoneNumber, newZone);
            }
        }

        public void OnMeasurementDoneEvent()
        {
            // Expects a sheet at the last index. With none, the sheet is null and reading its
            // printed zones fails.
            var sheet = GetSheet(GetNumOfElement() - 1);
            _zoneAveragesUpdater.SetSheet(sheet);
            MeasurementCompleteBroadcaster.OnMeasurementComplete(sheet.GetMinPrintedZone(), sheet.GetMaxPrintedZone());
        }
        /// <summary>
        /// Used when color keys are switched off.
        /// </summary>
        public void OnUpdateKeysOnOffStatusChange(Sheet currentSheet)
        {
            if (currentSheet == null)
            {
                throw new ArgumentNullException("currentSheet");
            }
            // Repeats the measurement-complete step for the given sheet, so averages are rebuilt
            // from its current zone range.
            _zoneAveragesUpdater.SetSheet(currentSheet);
            MeasurementCompleteBroadcaster.OnMeasurementComplete(
                currentSheet.GetMinPrintedZone(),
                currentSheet.GetMaxPrintedZone());
        }

        public void AddImportedOKSheet(Sheet sheet, bool bIsFront)
        {
            // Only fills the side's OK slot and marks it imported; the stored sheet list is
            // unchanged.
            SetOKSheet(sheet, bIsFront, true);
        }

        // Normal sheet creation
        public void AddSheet(Sheet sheet, bool bIsFront, int iSheetNumber)
        {
            // iSheetNumber is one-based: number 3 is stored at position 2. A sheet saved in the OK
            // state also becomes that side's OK sheet, flagged as not imported.
            _sheets.Add(sheet, bIsFront, iSheetNumber - 1);
            if (sheet.GetState() == ESheetState.EOKSheet)
                SetOKSheet(sheet, bIsFront, false);
        }
        public virtual void ResetAverageCalculatedItems()
        {
            _averageCalculatedItemHolder.ResetAverageCalculatedItems();
        }
        public virtual int GetNumOfElement()
        { 
            return _sheets.GetNumberElements();
        }
        /// <summary>
        /// The reset event always fires first, and the result is always true, even when no sheet
        /// exists at the index. For an existing sheet the order is load-begin, mode (one-based
        /// number), sheet information, zone replay ending in OnSheetChangedDoneEvent, then
        /// load-end.
        /// </summary>
        public bool Load(int iIndexElement)
        {
            Sheet sheet = GetSheet(iIndexElement);
            ResetSheetModelListeners();
            if (sheet == null)
                return true;
            BroadcastSheetLoadBegin();
            FireSheetsModelBroadcastSheetMode(GetSheetState(iIndexElement + 1));
            BroadcastSheetInformation(iIndexElement + 1, sheet.CreationTime);

            ZoneBroadcaster zoneBroadcaster = new ZoneBroadcaster(sheet, iIndexElement);
            zoneBroadcaster.eBroadcastZoneDelegate += BroadcastZone;
            zoneBroadcaster.eBroadcastMeasurementCompleteDelegate += OnSheetChangedDoneEvent;
            zoneBroadcaster.Broadcast();
            // Handlers are removed right after the synchronous replay, so this short-lived
            // broadcaster keeps no reference to the model.
            zoneBroadcaster.eBroadcastZoneDelegate -= BroadcastZone;
            zoneBroadcaster.eBroadcastMeasurementCompleteDelegate -= OnSheetChangedDoneEvent;

            BroadcastSheetLoadEnd(sheet.GetMinPrintedZone(), sheet.GetMaxPrintedZone(), sheet.IsEmpty(), IsLastElement(iIndexElement));
            return true;
        }
        public void LoadEmptyElement()
        {
            ResetSheetModelListeners();
            // Sheet number 0 maps to index -1, so the state sent is the current OK sheet's state,
            // or EInvalid if there is none.
            BroadcastSheetInformation(0, DateTime.MinValue);
        }
        public void ResetSheetModelListeners()
        {
            if (eSheetsModelBroadcastResetDelegate != null)
            {
                eSheetsModelBroadcastResetDelegate();
            }
        }
        public virtual object GetElement(int iIndexElement)
        {
            return GetSheet(iIndexElement);
        }
        public object[] GetElements(int iIndexElement)
        {
            // Returns what _sheets gives for the index without choosing a side;
            // SheetStateController uses this to reach the entries of all sides.
            return _sheets.Get(iIndexElement);
        }
        public virtual object GetLastNonEmptyElementForCurrentSide()
        {
            // Scans backward from the last index on the current side and returns the first
            // non-empty sheet. Returns null when the side is empty or every sheet there is empty.
            if (_sheets.IsEmptySide(_jobSheetSide.IsSheetFront()))
                return null;
            for (int i = _sheets.GetNumberElements() - 1; i >= 0; i--)
            {
                if ((!((Sheet)_sheets.Get(i, _jobSheetSide.IsSheetFront())).IsEmpty()))
                    return _sheets.Get(i, _jobSheetSide.IsSheetFront());
            }
            return null;
        }
        public bool IsEmpty()
        { 
            return _sheets.IsEmptySide(_jobSheetSide.IsSheetFront()); 
        }
        public bool IsAnySideEmpty()
        {
            // In perfecting mode an empty front or back counts; otherwise only the current side is
            // checked.
            if (_jobSheetSide.IsPerfecting())
                return _sheets.IsEmptyAnySide();
            return IsEmpty();
        }
        public void DeleteElement(int iIndexElement)
        {
            // Index -1 only clears the current side's OK slot; the stored list is untouched.
            if (iIndexElement == -1)
            {
                SetOKSheet(null, _jobSheetSide.IsSheetFront(), false);
                return;
            }
            if (!_sheets.IsValidIndex(iIndexElement))
                throw new ArgumentException(string.Format("Sheet could not be deleted. Invalid sheet index: [{0}].", iIndexElement));
            // Deleting the stored OK sheet also clears the OK slot, so GetSheet(-1) no longer
            // returns a sheet that was removed.
            if (((Sheet)_sheets.Get(iIndexElement, _jobSheetSide.IsSheetFront())).GetState() == ESheetState.EOKSheet)
                SetOKSheet(null, _jobSheetSide.IsSheetFront(), false);
            _sheets.Delete(iIndexElement, _jobSheetSide.IsSheetFront());
        }

        private bool IsLastElement(int iElementIndex)
        { 
            // Example: with 4 sheets, index 3 is the last.
            return (iElementIndex + 1 == GetNumOfElement());
        }
        private void BroadcastSheetLoadBegin()
        {
            if (eSheetLoadBegin != null)
                eSheetLoadBegin();
        }
        private void FireSheetsModelBroadcastSheetMode(ESheetState eSheetState)
        {
            // Copied to a local so the null check and the call use the same delegate.
            SheetsModelBroadcastSheetMode  sheetsModelBroadcastSheetMode = eSheetsModelBroadcastSheetMode;
            if (sheetsModelBroadcastSheetMode != null)
            {
                sheetsModelBroadcastSheetMode(eSheetState);
            }
        }
        private void BroadcastSheetLoadEnd(int iMinZonePrinted, int iMaxZonePrinted, bool bEmptySheet, bool bLastSheet)
        {
            if (eSheetLoadEnd != null)
                eSheetLoadEnd(iMinZonePrinted, iMaxZonePrinted, bEmptySheet, bLastSheet);
        }
        protected void BroadcastSheetInformation(int iCurrentSheetNumber, DateTime timeStamp)
        {
            if (eSheetsModelBroadcastLoadSheet != null)
            {
                // The state is looked up only when there is a subscriber; iCurrentSheetNumber is
                // one-based.
                ESheetState sheetState = GetSheetState(iCurrentSheetNumber);
                eSheetsModelBroadcastLoadSheet
                    (timeStamp, sheetState, iCurrentSheetNumber, _sheets.GetNumberElements());
            }
        }
        private ESheetState GetSheetState(int iCurrentSheetNumber)
        {
            // Converts the one-based number to an index: number 0 becomes -1 and reads the OK
            // sheet. A missing sheet gives EInvalid.
            Sheet sheetDone = GetSheet(iCurrentSheetNumber - 1);
            ESheetState sheetState = ESheetState.EInvalid;
            if (sheetDone != null)
                sheetState = sheetDone.GetState();
            return sheetState;
        }

        protected void BroadcastZone(int iZoneNumber, MeasuredColorBarSegment[] zone)
        {
            if (eSheetsModelBroadcastZoneDelegate != null)
            {
                eSheetsModelBroadcastZoneDelegate(iZoneNumber, zone);
            }
        }
        protected void AddSheet()
        {
            bool bIsFront = _jobSheetSide.IsSheetFront();
            if( isJobNewlyOpened )
            {
                isJobNewlyOpened = false ;
                _sheets.Add(new Sheet(), bIsFront, true);
            }
            else
            {
                // For a perfecting job on the front with continuous measuring enabled, when the
                // front lacks a valid last object but the back has one, the new sheet is added at
                // position equal to the current count. Every other case uses the plain Add.
                if ( _jobSheetSide.IsPerfecting() && 
                    bIsFront && 
                    _cmModeState.CMModeEnabled &&
                    !_sheets.HasValidLastObject(true) &&
                    _sheets.HasValidLastObject(false) )
                {
                    _sheets.Add(new Sheet(), bIsFront, _sheets.GetNumberElements());
                }
                else
                {
                    _sheets.Add(new Sheet(), bIsFront, false);
                }
            }
        }
        public bool HasValidLastObject(bool bIsFrontSide)
        {
            return _sheets.HasValidLastObject(bIsFrontSide);
        }
        /// <summary>
        /// Called by the ZoneBroadcaster at the end of Load. For a stored sheet it first updates
        /// the OK slot of the current side: a sheet in the OK state becomes the OK sheet, and a
        /// sheet that was the OK sheet but no longer is clears the slot. Index -1 skips this step.
        /// </summary>
        protected void OnSheetChangedDoneEvent(int iSheetIndex,int iMinPrintedZone,int iMaxPrintedZone)
        {
            Sheet sheetReceived = GetSheet(iSheetIndex);
            if (iSheetIndex > -1)
            {
                if (sheetReceived.GetState() == ESheetState.EOKSheet)
                    SetOKSheet(sheetReceived, _jobSheetSide.IsSheetFront(), false);
                else if ((object)GetOKSheet() == (object)sheetReceived)
                    SetOKSheet(null, _jobSheetSide.IsSheetFront(), false);
            }

            if (eSheetsModelBroadcastSheetChangedCompleteDelegate != null)
            {
                // Each handler is called in turn, all complete handlers before any post handler.
                // The first exception is wrapped in an ApplicationException carrying its message,
                // and it stops the remaining handlers and the post list.
                foreach (SheetsModelBroadcastSheetChangedCompleteDelegate d in eSheetsModelBroadcastSheetChangedCompleteDelegate.GetInvocationList())
                {
                    try
                    {
                        d(sheetReceived.GetMinPrintedZone(), sheetReceived.GetMaxPrintedZone());
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Measurement Done Event Failed{0}{1}"), "\r\n", e.Message));
                    }
                }
            }
            if (eSheetsModelBroadcastSheetChangedCompletePostDelegate != null)
            {
                foreach (SheetsModelBroadcastSheetChangedCompletePostDelegate d in eSheetsModelBroadcastSheetChangedCompletePostDelegate.GetInvocationList())
                {
                    try
                    {
                        d(sheetReceived.GetMinPrintedZone(), sheetReceived.GetMaxPrintedZone());
                    }
                    catch (Exception e)
                    {
                        throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Measurement Done Event Failed{0}{1}"), "\r\n", e.Message));
                    }
                }
            }
        }
    }
}
