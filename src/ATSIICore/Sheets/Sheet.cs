using System;
using System.Collections;
using System.Collections.Generic;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Sheets
{
    /// <summary>
    /// This represent a basic measured sheet object for a printing press.
    /// </summary>
    [Serializable()]
    public class Sheet : ISheetState, IIsEmptyObject, IZoneContainer
    {
        /// <summary>
        /// List containing all pointer to each of the colors bar segment per zone
        /// </summary>
        protected IntToObjectMap m_colorBarSegmentsPerZone;
        
        /// <summary>
        /// Id of the smallest zone available from this collections.  It is set to 999 until a zone is appended.
        /// </summary>
        private int m_iMinPrintedZone;
        
        /// <summary>
        /// Id of the largest printed zone.
        /// </summary>
        protected int m_iMaxPrintedZone;

        /// <summary>
        /// Return the creation time of the sheet object
        /// </summary>
        protected DateTime m_CreationTime;

        /// <summary>
        /// State of the sheet ( Printed, Measurement, ... ) See the ESheetState class for more details.
        /// </summary>
        protected ESheetState m_eSheetState;
        
        /// <summary>
        /// Determine whether the this object is an empty sheet or not.
        /// </summary>
        protected bool m_bIsEmptySheet = true;

        /// <summary>
        /// This is the patch enabler this sheet will use to enable(pass)/disable(filter) the patches
        /// </summary>
        protected PatchEnabler m_PatchEnabler;

        /// <summary>
        /// A structure that has the average for each patch.
        /// </summary>
        protected ZoneAverages m_ZoneAverages;

        /// <summary>
        /// A simple message the user want to store on that memo. Empty by default.
        /// </summary>
        private string m_sheetMemo;

        /// <summary>
        /// Scores json as a string
        /// </summary>
        private string m_scoresJson;

        /// <summary>
        /// Visual scores json as a string
        /// </summary>
        private string m_visualScoresJson;

        private string _barcode;

        /// <summary>
        /// The color cert values stay 0 until set; nothing in this class computes them.
        /// </summary>
        private double m_colorCertScore = 0;

        private double m_colorCertPassTolerance = 0;

        private double m_colorCertWarnTolerance = 0;

        /// <summary>
        /// Dictionary that lists all tobedeleted patch <-> zone correspondance.
        /// this is to be used by the patch deleter in order not to recall the major method of this class
        /// if it is not required.
        /// </summary>
        protected Hashtable m_toBeDeletedPatchNumbersPerZone = new Hashtable();
        
        /// <summary>
        /// Contains the list of zone to be deleted
        /// </summary>
        protected ArrayList m_toBeDeletedZones = new ArrayList();

        /// <summary>
        /// default constructor for Sheet. Set Time of Creation, sheet state, the list of Color patches, ...
        /// </summary>
        public Sheet()
            : this(false)
        {
        }

        /// <summary>
        /// Constructor.  This method will initialize all the member objects.  An Empty value indicates that the object
        /// will not be considered as an empty sheet.
        /// </summary>
        /// <param name="bIsEmptySheet"></param>
        public Sheet(bool bIsEmptySheet)
        {
            // InitSheet runs first so the assignments below are not reset by it. The parameterless
            // constructor passes false, so a default Sheet is not empty although the field
            // initializer says true. Its state stays at the enum's default value.
            InitSheet();
            m_bIsEmptySheet = bIsEmptySheet;
            // Local time of construction; the full constructor takes the scanning time instead.
            m_CreationTime = DateTime.Now;
            m_sheetMemo = string.Empty;
        }

        /// <summary>
        /// Init all the member variables.  This will make sure that when a constructor is been called all the object are initialized.
        /// </summary>
        protected void InitSheet()
        {
            m_colorBarSegmentsPerZone = new IntToObjectMap();
            
            //Init max printed zone to zero
            m_iMaxPrintedZone = 0;

            // Init min printed zone to 999
            m_iMinPrintedZone = 999;

            // The enabler has no tracker until InitializePatchEnablerWithKeysOnOffStatus is
            // called. Until then every patch is reported enabled.
            m_PatchEnabler = new PatchEnabler();
            _barcode = string.Empty;
        }


        /// <summary>
        /// Constructor.  Init the sheet object and all it's member.
        /// </summary>
        /// <param name="eSheetState">The state of the sheet ( Printed, Measurment, .... )</param>
        /// <param name="dtScanningDateTime">Time when the object is created</param>
        /// <param name="bIsEmptySheet"> Indicate whether the object is an empty object or not </param>
        /// <param name="sheetMemo">The user's message in the memo section.  Default is empty</param>
        /// <param name="scoresJson">Scores json as a string</param>
        /// <param name="visualScoresJson">Visual scores json as a string</param>
        public Sheet(ESheetState eSheetState, DateTime dtScanningDateTime, bool bIsEmptySheet, string sheetMemo, string barcode, string scoresJson = null, string visualScoresJson = null)
        {
            InitSheet(); //init all the member objects
            m_CreationTime = dtScanningDateTime;//keep track of creation time
            m_eSheetState = eSheetState;//set the sheet state mode
            m_bIsEmptySheet = bIsEmptySheet; //if the object contain some patches or if it's a place holder
            m_sheetMemo = sheetMemo; //The memo of the user on the sheet object
            _barcode = barcode;
            m_scoresJson = scoresJson; //scores json as a string
            m_visualScoresJson = visualScoresJson; //visual scores json as a string
        }

        /// <summary>
        /// Get the type of the sheetsets since a sheet does not know it's sheetset class,
        /// it will automatically create his own object of a different class
        /// </summary>
        /// <returns> Type of the sheetsets it belongs to </returns>
        public ESheetState GetState()
        {
            return m_eSheetState;
        }

        /// <summary>
        /// Change the type associated with this object.
        /// </summary>
        /// <param name="eSheetState">Type of the sheetsets</param>
        public void SetState(ESheetState eSheetState)
        {
            m_eSheetState = eSheetState;
        }

        /// <summary>
        /// Return whether this object is an empty real sheet.  An empty real sheet indicates
        /// that this object is a place holder.
        /// </summary>
        /// <returns> Return true if the object is a empty place holder sheet</returns>
        public virtual bool IsEmpty()
        {
            return m_bIsEmptySheet;
        }

        /// <summary>
        /// Appends your zone to the collection of patches in the zone structure of the current sheet
        /// </summary>
        /// <param name="newZone">The zone to append to the sheet's collection</param>
        public void AppendNewZone(int iZoneNumber, ColorBar.MeasuredColorBarSegment[] newZone)
        {
            try
            {
                // Any exception from Add is swallowed. The min and max zone are still widened from
                // iZoneNumber even when the add failed.
                m_colorBarSegmentsPerZone.Add(iZoneNumber, newZone);
            }
            //note : this is used by the upper part of the code.
            //it is not supposed to throw any exception in order to
            //let the appname treat the number of patches in a special manner.
            catch
            {
            }

            // Both only widen the range: appending zones 3 then 1 gives min 1 and max 3.
            SetMaxPrintedZone(iZoneNumber);
            SetMinPrintedZone(iZoneNumber);
        }

        /// <summary>
        /// Answer if this sheet class supports absolute scan reflectance data
        /// </summary>
        /// <returns>True or False</returns>
        public virtual bool IsReflsAvailable()
        {
            // Only the first patch of the first segment of the first printed zone is checked. The
            // short-circuit guards cover a missing zone, an empty array, a null first segment and
            // an empty segment.
            ColorBar.MeasuredColorBarSegment[] firstPrintedZone = (ColorBar.MeasuredColorBarSegment[])m_colorBarSegmentsPerZone.Find(GetFirstPrintedZone());

            return (firstPrintedZone != null && firstPrintedZone.Length > 0 && firstPrintedZone[0] != null && firstPrintedZone[0].Count > 0 && firstPrintedZone[0][0].IsReflsAvailable());
        }

        /// <summary>
        /// Gets the color bar segment(s) belonging to zone. It may be more than one segment per zone.
        /// If the zone is not available it will return a null value.
        /// </summary>
        /// <param name="iZoneNumber">zone from which you want the measurement patches</param>
        /// <returns>Returns null value if there are no zone available, or returns the zone otherwise</returns>
        public ColorBar.MeasuredColorBarSegment[] GetZone(int iZoneNumber)
        {
            //Make sure the zone exists and return a null value otherwise since there is no zone
            if (!ZoneExists(iZoneNumber))
            {
                return null;
            }
            // Filtering writes each patch's Enabled flag in place, so every GetZone call
            // re-applies the current key status to the stored patches. Patches that are off stay
            // in their segment with Enabled false. They are only removed by
            // UpdateInMemoryOnKeysOnOffStatusChange.
            ColorBar.MeasuredColorBarSegment[] measuredColorBarSegmentsForZone = (ColorBar.MeasuredColorBarSegment[])m_colorBarSegmentsPerZone.Find(iZoneNumber);

            //Filter out the on/off keys
            FilterZoneForOnOffKeys(measuredColorBarSegmentsForZone);

            //Return the zone with its patches filtered
            return (ColorBar.MeasuredColorBarSegment[])m_colorBarSegmentsPerZone.Find(iZoneNumber);
        }

        /// <summary>
        /// Gets the color bar segment(s) belonging to zone. It may be more than one segment per zone. If the
        /// zone is not available it will return a null value.  This method does NOT check patche statuses and returns all patches.
        /// </summary>
        /// <param name="iZoneNumber">zone from which you want the measurement patches</param>
        /// <returns>Returns color bar segment for the zone or null if no zone is available </returns>
        protected virtual ColorBar.MeasuredColorBarSegment[] GetZoneWithoutFilteringZonesOnOff(int iZoneNumber)
        {
            // No filtering here: the Enabled flags are whatever the last GetZone call or status
            // update left.
            return ZoneExists(iZoneNumber) ? (ColorBar.MeasuredColorBarSegment[])m_colorBarSegmentsPerZone.Find(iZoneNumber) : null;
        }

        /// <summary>
        /// Return can array of color bar segments for each row/column
        /// </summary>
        /// <returns>Return array of color bar segment.  Empty array if non exists</returns>
        public virtual ColorBar.MeasuredColorBarSegment[] GetAllZones()
        {
            // Always two segments, even when no zone exists. Segment 0 collects the first segment
            // of every zone and segment 1 the second. Any further segment of a zone is left out.
            ColorBar.MeasuredColorBarSegment[] arrReturnedSegment = new ColorBar.MeasuredColorBarSegment[2];

            for (int index = 0; index < arrReturnedSegment.Length; index++)
            {
                arrReturnedSegment[index] = new ColorBar.MeasuredColorBarSegment();
            }

            // This goes through GetZone, so it also re-filters every zone. Numbers below the min
            // printed zone, or absent from the map, yield null and are skipped. Switched-off
            // patches are still merged, with Enabled false.
            for (int iZoneIdx = 1; iZoneIdx <= GetMaxPrintedZone(); iZoneIdx++)
            {
                ColorBar.MeasuredColorBarSegment[] zone = GetZone(iZoneIdx);
                if (zone != null && zone.Length > 0)
                {
                    if (zone[0] != null)
                    {
                        arrReturnedSegment[0].AddRange(zone[0]);
                    }
                    if (zone.Length > 1 && zone[1] != null)
                    {
                        arrReturnedSegment[1].AddRange(zone[1]);
                    }
                }
            }

            return arrReturnedSegment;
        }

        /// <summary>
        /// Get the overall sheet score
        /// </summary>
        /// <returns>value of the color bar sheet score</returns>
        public double GetColorCertSheetScore()
        {
            return m_colorCertScore;
        }

        /// <summary>
        /// Set the overall sheet score
        /// </summary>
        /// <param name="score">Value of color bar score</param>
        public void SetColorCertSheetScore(double score)
        {
            m_colorCertScore = score;
        }

        /// <summary>
        /// Get the overall sheet pass tolerance
        /// </summary>
        /// <returns>value of the color bar sheet pass tolerance percentage</returns>
        public double GetColorCertSheetPassTolerance()
        {
            return m_colorCertPassTolerance;
        }

        /// <summary>
        /// Set the overall sheet pass tolerance
        /// </summary>
        /// <param name="tolerance">value of the color bar sheet pass tolerance percentage</param>
        public void SetColorCertSheetPassTolerance(double tolerance)
        {
            m_colorCertPassTolerance = tolerance;
        }

        /// <summary>
        /// Gets the overall sheet warn tolerance
        /// </summary>
        /// <returns>value of the color bar sheet warn tolerance percentage</returns>
        public double GetColorCertSheetWarnTolerance()
        {
            return m_colorCertWarnTolerance;
        }

        /// <summary>
        /// Set the overall sheet warn tolerancey
        /// </summary>
        /// <param name="tolerance">value of the color bar sheet warn tolerance percentage</param>
        public void SetColorCertSheetWarnTolerance(double tolerance)
        {
            m_colorCertWarnTolerance = tolerance;
        }

        /// <summary>
        /// Check to see if the zone number exist for thoses patches
        /// </summary>
        /// <param name="iZoneNumber"></param>
        /// <returns></returns>
        public bool ZoneExists(int iZoneNumber)
        {
            return m_colorBarSegmentsPerZone.ContainsKey(iZoneNumber) ? true : false;
        }

        /// <summary>
        /// Creates and initializes the member data of the hidden filter/data cleaner.  This is normally
        /// called by the Measurment and sheet data constructor because Sheet's data members are not expected 
        /// to change from the time of creation of the object.
        /// </summary>
        /// <param name="inkWellKeyStatusTracker"> Virtual model of Inkwell configuration which will be used by the PatchEnabler </param>
        public virtual void InitializePatchEnablerWithKeysOnOffStatus(InkWellKeyStatusTracker inkWellKeyStatusTracker)
        {
            // Null is rejected here, so PatchEnabler's own null check only covers a sheet whose
            // enabler was never initialized.
            if (inkWellKeyStatusTracker == null)
            {
                throw new System.ArgumentNullException("inkWellKeyStatusTracker");
            }

            m_PatchEnabler.Init(inkWellKeyStatusTracker);
        }

        /// <summary>
        /// Getter for the creation time property
        /// </summary>
        public virtual DateTime CreationTime
        {
            get
            {
                return m_CreationTime;
            }
        }

        public virtual string Barcode
        {
            get
            {
                return _barcode;
            }
            set { _barcode = value; }
        }

        /// <summary>
        /// Getter of the maximum printed zone
        /// </summary>
        public virtual int GetMaxPrintedZone()
        {
            return m_iMaxPrintedZone;
        }

        /// <summary>
        /// Gets zone with the smallest id among all printed zones
        /// </summary>
        public virtual int GetMinPrintedZone()
        {
            return m_iMinPrintedZone;
        }

        /// <summary>
        /// See GetMinPrintedZone()
        /// </summary>
        /// <returns></returns>
        public int GetFirstPrintedZone()
        {
            return m_iMinPrintedZone;
        }

        /// <summary>
        /// Gets/Sets the zone averages for this sheet
        /// </summary>
        public virtual ZoneAverages ZoneAverages
        {
            get
            {
                // if no average yet calculated throw an exception
                if (m_ZoneAverages == null)
                {
                    // Reading before a value is set throws; check HasZoneAverages first.
                    throw new ApplicationException("Zone averages not set.");
                }

                return m_ZoneAverages;
            }

            set
            {
                m_ZoneAverages = value;
            }
        }

        /// <summary>
        /// Check if the zone averages has been set
        /// </summary>
        public virtual bool HasZoneAverages
        {
            get
            {
                return m_ZoneAverages != null;
            }
        }

        /// <summary>
        /// set / enable-on / disable-off the patch based on its keys status
        /// </summary>
        /// <param name="zone"></param>
        private void FilterZoneForOnOffKeys(IEnumerable<ColorBar.MeasuredColorBarSegment> zone)
        {
            foreach (ColorBar.MeasuredColorBarSegment cb in zone)
            {
                if (cb != null)
                {
                    // Then check for all ink well keys and set all colors to disabled if any ink well is off
                    foreach (ColorBar.PatchMeasured cm in cb)
                    {
                        int[] lstCurrentInkwellKeys = cm.GetInkwellsForPatch();
                        EPatchManagedStatus ePatchStatus = m_PatchEnabler.IsPatchEnabled(cm.Type, lstCurrentInkwellKeys, cm.ZoneNumber);
                        // ManagedOut counts as off too: only Enabled keeps a patch on.
                        cm.Enabled = ePatchStatus == EPatchManagedStatus.Enabled; // turn off this patch if its keys are off
                    }
                }
            }
        }
                        
        /// <summary>
        /// Accessor to patch deleter's list of to be deleted patch
        /// </summary>
        public virtual Hashtable ToBeDeletedPatchNumbersPerZone
        {
            get
            {
                // Live collection, cleared and refilled on each key status update.
                return m_toBeDeletedPatchNumbersPerZone;
            }
        }

        /// <summary>
        /// Accessor to patch deleter's list of to be deleted zone
        /// </summary>
        public virtual ArrayList ToBeDeletedZones
        {
            get
            {
                // Live collection, cleared and refilled on each key status update.
                return m_toBeDeletedZones;
            }
        }

        /// <summary>
        /// Get sheet memo message.
        /// </summary>
        public string SheetMemo
        {
            get
            {
                return m_sheetMemo;
            }
            set
            {
                m_sheetMemo = value;
            }
        }

        /// <summary>
        /// Scores json as a string
        /// </summary>
        public string JsonString
        {
            get
            {
                return m_scoresJson;
            }
            set
            {
                m_scoresJson = value;
            }
        }

        /// <summary>
        /// Visual scores json as a string
        /// </summary>
        public string VisualScoresJson
        {
            get
            {
                return m_visualScoresJson;
            }
            set
            {
                m_visualScoresJson = value;
            }
        }

        /// <summary>
        /// Sets the maximum printed zone if it is smaller than the candidate passed in
        /// </summary>
        /// <param name="iCandidateZoneNum"></param>
        protected void SetMaxPrintedZone(int iCandidateZoneNum)
        {
            // Only grows. The max is lowered only through UpdateMaxPrintedZone during a key status
            // update.
            if (iCandidateZoneNum > m_iMaxPrintedZone)
                UpdateMaxPrintedZone(iCandidateZoneNum);
        }

        /// <summary>
        /// Attributes the new value to the minimum printed zone
        /// </summary>
        /// <param name="iCandidateZoneNum">Zone number to be the new min printed zone</param>
        private void UpdateMinPrintedZone(int iCandidateZoneNum)
        {
            m_iMinPrintedZone = iCandidateZoneNum;
        }

        /// <summary>
        /// Attributes the new value to the maximum value attribute for the maximum printed zone
        /// </summary>
        /// <param name="iCandidateZoneNum">Zone number to be the new max printed zone</param>
        protected void UpdateMaxPrintedZone(int iCandidateZoneNum)
        {
            m_iMaxPrintedZone = iCandidateZoneNum;
        }

        /// <summary>
        /// Sets the minimum printed zone if it is smaller than the candidate passed in
        /// </summary>
        /// <param name="iCandidateZoneNum">The candidate's zone number to become the new min printed zone</param>
        private void SetMinPrintedZone(int iCandidateZoneNum)
        {
            if (iCandidateZoneNum < m_iMinPrintedZone)
            {
                UpdateMinPrintedZone(iCandidateZoneNum);
            }
        }

        /// <summary>
        /// This method will inform the sheet that a change in the key status has happened.  This should
        /// be avoided since the sheet should really be inmutable.
        /// </summary>
        /// <param name="tracker"></param>
        public virtual void UpdateInMemoryOnKeysOnOffStatusChange(InkWellKeyStatusTracker tracker)
        {
            // Init the patch Enabler (OVERRIDE)
            InitializePatchEnablerWithKeysOnOffStatus(tracker);
            // Prepare the data needed by the patch deleter	
            UpdatePatchesFromMemoryWhichUseSwitchedOnOffInks();
        }

        // Add in a to be deleted array for each zone we have
        // if some patch are to be deleted pass these to de delete procedure
        // if 1 zone is deleted keep track of this zone
        //*******************		
        private void UpdatePatchesFromMemoryWhichUseSwitchedOnOffInks()
        {
            // we must clear our patch list
            m_toBeDeletedPatchNumbersPerZone.Clear();
            // Both lists are rebuilt from scratch on every status change. Callers holding the
            // collections from ToBeDeletedPatchNumbersPerZone or ToBeDeletedZones see them emptied
            // and refilled.
            m_toBeDeletedZones.Clear();

            // get the printed zone
            int iMinPrintedZone = GetMinPrintedZone();
            // The bounds are read once. Min and max change inside the loop, but the scan still
            // covers the range as it stood before.
            int iMaxPrintedZone = GetMaxPrintedZone();

            int zone;
            for (zone = iMinPrintedZone; zone <= iMaxPrintedZone; zone++)
            {
                // Holds one entry per segment that lost patches, each entry a list of patch
                // numbers. Segments with no deletions add nothing, so an entry's index does not
                // match its segment's position.
                ArrayList arrZoneToBeDeletedPatches = new ArrayList();
                // try to get the current zone
                ColorBar.MeasuredColorBarSegment[] currentZone = GetZone(zone);

                // GetZone has just re-filtered this zone with the new tracker, so the Enabled
                // flags reflect the new key status.
                if (currentZone != null)
                {
                    // Holds one flag per non-null segment, true when the segment is empty after
                    // removal. A zone whose segments are all null leaves this list empty, and
                    // IsZoneEmpty then counts the zone as empty.
                    ArrayList arrSegmentEmptyStatus = new ArrayList();
                    foreach (ColorBar.MeasuredColorBarSegment Cb in currentZone)
                    {
                        if (Cb != null)
                        {
                            // Patches are collected into a separate list first so that Cb is not
                            // modified while it is being enumerated.
                            ArrayList arrCbToBeDeletedPatches =
                                IdentifyToBeDeletedPatchesPerColorBarSegment(Cb);

                            ArrayList arrCbDeletedPatchesNumber =
                                RemoveToBeDeletedPatchesPerColorBarSegmentInMemory(arrCbToBeDeletedPatches, Cb);

                            // create a collections of all to be removed patches from this cb
                            if (arrCbDeletedPatchesNumber.Count > 0)
                            {
                                arrZoneToBeDeletedPatches.Add(arrCbDeletedPatchesNumber);
                            }

                            // create a cb empty tracker
                            arrSegmentEmptyStatus.Add(Cb.Count == 0);
                        }
                    }
                    // Zones with nothing removed get no entry. Each zone is visited once after the
                    // Clear above, so Add never meets a duplicate key here.
                    if (arrZoneToBeDeletedPatches.Count > 0)
                        m_toBeDeletedPatchNumbersPerZone.Add(zone, arrZoneToBeDeletedPatches);

                    // Check if the zone is empty after deleting the requested patches
                    IdentifyToBeDeletedZone(arrSegmentEmptyStatus, zone);
                }
            }

            //remove empty zone from the zone list (in memory)
            foreach (int iZoneNumber in m_toBeDeletedZones)
            {
                // Empty zones leave the map only after the scan. ToBeDeletedZones itself is not
                // modified while it is enumerated.
                RemoveToBeDeletedZonesInMemory(iZoneNumber);
            }
        }

        /// <summary>
        /// Remove the list of provided zone numbers from the in memory collection
        /// </summary>
        /// <param name="iZoneNumber">The zone number to remove</param>
        protected virtual void RemoveToBeDeletedZonesInMemory(int iZoneNumber)
        {
            if (ZoneExists(iZoneNumber))
            {
                m_colorBarSegmentsPerZone.Remove(iZoneNumber);
            }
        }

        /// <summary>
        /// Remove the list of provided patches from the sheet in memory collection per color bar segment
        /// </summary>
        /// <param name="arrToBeDeletedPatches">List of patches to be removed</param>
        /// <param name="Cb">An color bar segment from the sheet in memory</param>
        /// <returns></returns>
        protected virtual ArrayList RemoveToBeDeletedPatchesPerColorBarSegmentInMemory(ArrayList arrToBeDeletedPatches, ColorBar.MeasuredColorBarSegment Cb)
        {
            if (arrToBeDeletedPatches == null)
            {
                throw new System.ArgumentNullException("arrToBeDeletedPatches");
            }
            if (Cb == null)
            {
                throw new System.ArgumentNullException("Cb");
            }

            // Patch numbers are recorded before removal so the deleter still knows which patches
            // went.
            ArrayList arrPatchNumber = new ArrayList();
            foreach (ColorBar.PatchMeasured cp in arrToBeDeletedPatches)
            {
                // record this patch for the deleter
                arrPatchNumber.Add(cp.PatchNumber);
                // delete it by removing it from the array
                Cb.Remove(cp);
            }

            return arrPatchNumber;
        }

        /// <summary>
        /// Identify the zone which are to be remove from the sheet cache base on the parameter
        /// provided.
        /// The output of this method should be the same as the method IsZoneEmpty
        /// </summary>
        /// <param name="bArrIsEmptyZone">List of boolean.  If all boolean are set to true the zone is considered empty</param>
        /// <param name="iZoneNumber">Zone number we are trying to identify</param>
        /// <returns>True if the zone of the sheet is empty and will be removed from cache as well as all event related to it.  False otherwise</returns>
        protected virtual bool IdentifyToBeDeletedZone(ArrayList bArrIsEmptyZone, int iZoneNumber)
        {
            // A non-empty zone sets max to itself just below. Since the scan is ascending, max
            // ends at the last non-empty zone scanned: e.g. 4 when zone 5 of zones 1..5 was
            // emptied. This can lower the max, which SetMaxPrintedZone never does.
            if (IsZoneEmpty(bArrIsEmptyZone))
            {
                // record this zone number if non following zone are valid - the deleter will have to take this into account
                m_toBeDeletedZones.Add(iZoneNumber);

                //Adjust minimum available to work with, in order to get to the adjustment routines
                int iCurrentMinimumPrintedZone = GetMinPrintedZone();
                // Because the scan is ascending, min advances across a run of empty leading zones.
                // With min 1 and zones 1 and 2 emptied, min becomes 2 and then 3.
                if (iCurrentMinimumPrintedZone == iZoneNumber)
                {
                    UpdateMinPrintedZone(iCurrentMinimumPrintedZone + 1);
                }

                return true;
            }

            // Just update the zone numbers..
            UpdateMaxPrintedZone(iZoneNumber);
            return false;
        }

        /// <summary>
        /// Answer if the zone is empty with the current input values.  If all boolean value
        /// in the provided list are true the zone will be considered empty. 
        /// </summary>
        /// <param name="bArrIsEmptyZone"></param>
        /// <returns></returns>
        protected virtual bool IsZoneEmpty(ArrayList bArrIsEmptyZone)
        {
            if (bArrIsEmptyZone == null)
            {
                throw new System.ArgumentNullException("bArrIsEmptyZone");
            }

            // An empty list counts as an empty zone.
            bool bIsEmptyZone = true;
            foreach (bool bElem in bArrIsEmptyZone)
            {
                if (!bElem)
                {
                    bIsEmptyZone = false;
                    break;
                }
            }

            return bIsEmptyZone;
        }

        /// <summary>
        /// Identify which patches in the provided color index segment are to be deleted.  The state of the patches
        /// will determine it.
        /// </summary>
        /// <param name="Cb"></param>
        /// <returns>Return array list of the patches tobe deleted</returns>
        protected virtual ArrayList IdentifyToBeDeletedPatchesPerColorBarSegment(ColorBar.MeasuredColorBarSegment Cb)
        {
            if (Cb == null)
            {
                throw new System.ArgumentNullException("Cb");
            }

            // The patches disabled here are the ones GetZone just switched off from the key
            // status.
            ArrayList arrToBeDeletedPatches = new ArrayList();
            foreach (ColorBar.PatchMeasured cp in Cb)
            {
                if (!cp.Enabled)
                {
                    arrToBeDeletedPatches.Add(cp);
                }
            }

            return arrToBeDeletedPatches;
        }
    }
}
