/*
 * Tracks the state of each sheet (make-ready, production or OK sheet) through an ISheetsModel, and
 * keeps a job-wide current mode in a SheetStateMode. A new sheet takes the current mode. Choosing
 * an OK sheet retargets the other sheets according to the retarget flag and then switches the job
 * mode to production. Each successful single-sheet change raises eSheetStateChanged, and each mode
 * change raises eSheetStateModeChanged. Fields are only set by ReInit, which the public
 * constructor calls; with the protected constructor, ReInit must run before any other call.
 */
using System;
using System.Text;
using ColorBar;

namespace ATSIICore.Sheets
{
    /// <summary>
    /// This class handle managing the Sheet state BUT must make the difference between current Job mode and
    /// each Sheet state. It also handle the Job current mode
    /// </summary>
    public class SheetStateController : IOKSheetMonitor, ISheetModeState
    {
        /// <summary>
        /// Raised by SetCurrentMode with the mode read back after storing it, so an EOKSheet
        /// request is reported as EProduction.
        /// </summary>
        public delegate void SheetStateModeChangedDelegate(ESheetState eSheetState);
        public event SheetStateModeChangedDelegate eSheetStateModeChanged;

        /// <summary>
        /// Raised after every successful SetSheetState, with a one-based sheet number: index 0 is
        /// reported as 1.
        /// </summary>
        public delegate void SheetStateChangedDelegate(int iSheetNumber, ESheetState eSheetState);
        public event SheetStateChangedDelegate eSheetStateChanged;

        /// <summary>
        /// Results of GetOKSheetIndex when no stored sheet is in the OK state: -2 if the model has
        /// no OK sheet at all, -1 if only its separate OK sheet (imported) exists.
        /// SheetsModel.GetSheet maps index -1 to that OK sheet.
        /// </summary>
        public const int NO_OK_SHEET_SET = -2;
        public const int IMPORTED_OK_SHEET_INDEX = -1;

        private ISheetsModel m_ModelVisitor;
        /// <summary>
        /// True: SetSheetAsOKSheet turns every sheet before the new OK sheet into make-ready and
        /// every sheet after it into production. False: only the previous OK sheet is demoted.
        /// </summary>
        private bool m_bRetargetAllSheets;
        protected SheetStateMode m_CurrentMode;

        public SheetStateController(ISheetsModel modelVisitor, bool bRetargetAllSheets, SheetStateMode JobSheetState)
        {
            ReInit(modelVisitor, bRetargetAllSheets, JobSheetState);
        }

        /// <summary>
        /// Leaves the model, flag and mode null until ReInit is called.
        /// </summary>
        protected SheetStateController()
        {
        }

        //needed for 'new job' applyjobattributes ( 'change to perfecting' after a job has been open on simplex )
        public void ReInit(ISheetsModel modelVisitor, bool bRetargetAllSheets, SheetStateMode JobSheetState)
        {
            m_CurrentMode = JobSheetState;
            m_ModelVisitor = modelVisitor;
            m_bRetargetAllSheets = bRetargetAllSheets;
        }
        public void OnNewSheetEvent()
        {
            // Call after the model has appended the sheet, because the last index is taken as the
            // new sheet.
            SetSheetState(m_ModelVisitor.GetNumOfElement() - 1, m_CurrentMode.GetCurrentMode());
        }

        /// <summary>
        /// Example with retargeting on, five sheets and index 2: sheets 0 and 1 become make-ready,
        /// 2 is OK, 3 and 4 become production. With it off and the old OK sheet at 4, only sheet 4
        /// becomes production. A false result leaves earlier changes applied.
        /// </summary>
        public virtual bool SetSheetAsOKSheet(int iSheetIndex, bool bSetAllSide)
        {
            // Read before any change, because after the OK sheet is replaced the old index can no
            // longer be found. A -1 or -2 result never matches a loop index.
            int iOldOK = GetOKSheetIndex();
            if (bSetAllSide) //if SetAllSide is checked ,ALL OK sheets in all sides  become a production
                ReplaceAllOkSheetByProduction();
            if (!SetSheetState(iSheetIndex, ESheetState.EOKSheet)) //invalid sheet index ?
                return false;


            for(int i=0; i < m_ModelVisitor.GetNumOfElement(); i++)
            {
                if(m_bRetargetAllSheets)
                {
                    if(i < iSheetIndex)
                    {
                        // Make them into MakeReady
                        if (!SetSheetState(i, ESheetState.EMakeReady))
                            return false;
                    }
                    if(i > iSheetIndex)
                    {
                        // Turns sheets into Valid sheet
                        if (!SetSheetState(i, ESheetState.EProduction))
                            return false;

                    }
                }
                else
                {
                    if(i == iOldOK && i != iSheetIndex)
                    {
                        if (!SetSheetState(i, ESheetState.EProduction))
                            return false;
                    }
                }
            }
            // Once an OK sheet is chosen the job continues in production mode; this also raises
            // eSheetStateModeChanged.
            SetCurrentMode(ESheetState.EProduction);
            return true;
        }

        protected void SetCurrentMode(ESheetState eSheetState)
        {
            m_CurrentMode.SetCurrentMode(eSheetState);
            OnSheetStateModeChanged();
        }

        /// <summary>
        /// For each index it takes every element GetElements returns, which in SheetsModel is the
        /// entries of all sides at that index. It stops at the first index that gives null, leaving
        /// later indices unchanged.
        /// </summary>
        protected void ReplaceAllOkSheetByProduction()
        {
            for(int i = 0; i < m_ModelVisitor.GetNumOfElement();++i)
            {
                object[] sheetElements = m_ModelVisitor.GetElements(i);
                if (sheetElements == null)
                    return;
                foreach(ISheetState sheet in sheetElements)
                {
                    if(sheet.GetState() == ESheetState.EOKSheet)
                    {
                        sheet.SetState(ESheetState.EProduction);
                    }
                }
            }
        }

        public void SetCurrentModeAsMakeReady()
        {
            SetCurrentMode(ESheetState.EMakeReady);
        }

        public void SetCurrentModeAsProduction()
        {
            SetCurrentMode(ESheetState.EProduction);
        }

        public ESheetState GetCurrentMode()
        {
            return m_CurrentMode.GetCurrentMode();
        }

        public void SetSheetAs(int iSheetIndex, ESheetState eSheetState)
        {
            // Unlike the bool-returning setters, an index without a sheet raises an
            // ApplicationException with a localized message.
            if (!SetSheetState(iSheetIndex, eSheetState))
                throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not change the mode of Sheet Number:  {0}  to {1}"), iSheetIndex, eSheetState.ToString()));
        }

        public bool SetSheetAsMakeReady(int iSheetIndex)
        {
            // The OK sheet is never demoted here; the call returns false instead. An invalid index
            // also yields false through SetSheetState.
            if (IsOKSheet(iSheetIndex))
                return false;
            return SetSheetState(iSheetIndex, ESheetState.EMakeReady);
        }

        public bool SetSheetAsProduction(int iSheetIndex)
        {
            if (IsOKSheet(iSheetIndex))
                return false;
            return SetSheetState(iSheetIndex, ESheetState.EProduction);
        }

        // This one return the Sheet Mode. If the Sheet is empty (never come or already deleted) it returns the job mode
        public ESheetState GetSheetState(int iSheetIndex)
        {
            ISheetState sheetState = m_ModelVisitor.GetSheet(iSheetIndex);
            if (sheetState == null)
                return m_CurrentMode.GetCurrentMode();
            return sheetState.GetState();
        }

        protected void OnSheetStateModeChanged()
        {
            if (eSheetStateModeChanged != null)
            {
                eSheetStateModeChanged(GetCurrentMode());
            }
        }

        private void OnSheetStateChanged(int iSheetNumber, ESheetState eSheetState)
        {
            // Copied to a local so the null check and the invocation use the same delegate.
            SheetStateChangedDelegate handler = eSheetStateChanged;
            if (handler != null)
                handler(iSheetNumber, eSheetState);
        }

        protected bool SetSheetState(int iSheetIndex, ESheetState eSheetState)
        {
            // An index with no sheet makes GetSheet return null; the resulting
            // NullReferenceException becomes false. The event is raised only after SetState
            // returns.
            try
            {
                m_ModelVisitor.GetSheet(iSheetIndex).SetState(eSheetState);
                OnSheetStateChanged(iSheetIndex + 1, eSheetState);
            }
            catch (NullReferenceException)
            {
                return false;
            }
            return true;
        }

        public virtual bool HasOKSheet()
        {
            // Also true when only an imported OK sheet exists (index -1).
            return (GetOKSheetIndex() != NO_OK_SHEET_SET);
        }

        public virtual int GetOKSheetIndex()
        {
            // Returns the first match in index order. Example: states [make-ready, OK, production]
            // give 1.
            for(int iSheetIndex = 0; iSheetIndex < m_ModelVisitor.GetNumOfElement(); iSheetIndex++)
            {
                if(IsOKSheet(iSheetIndex))
                {
                    return iSheetIndex;
                }
            }
            if (m_ModelVisitor.GetOKSheet() != null)
                return IMPORTED_OK_SHEET_INDEX;
            return NO_OK_SHEET_SET;
        }

        protected bool IsOKSheet(int iSheetIndex)
        {
            return (GetSheetState(iSheetIndex) == ESheetState.EOKSheet);
        }
    }

}
