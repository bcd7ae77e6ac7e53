/*
 * Connects the sheet-report options dialog to its model. The constructor pushes the model's sheet
 * number, the front side and the actual mode into the dialog, then subscribes to the dialog's
 * events. Sheet-number, side and actual-mode changes are written into the model. OK and open-file
 * clicks are forwarded through this class's own events. ReInit resets the model for a new job and
 * refreshes the dialog from it.
 */
using ATSIICore.SheetReport.SheetReportOptions.Data;
using ATSIICore.Reporting.UI;
using System;
using System.Diagnostics.CodeAnalysis;

namespace ATSIICore.SheetReport.SheetReportOptions
{
    public class SheetReportOptionsController
    {
        public virtual event Action eOkButtonClicked;
        public virtual event Action eOpenFileBrowser;

        protected SheetReportOptionsController()
        {
        }
        public SheetReportOptionsController(SheetReportOptionsModel model, IDlgSheetReportOptions dlg)
        {
            if(model == null)
                throw new ArgumentNullException("model");
            
            if(dlg == null)
                throw new ArgumentNullException("dlg");

            m_model = model;
            m_dlg = dlg;
            
            // The dialog is filled before listeners attach, so any change events it raises while
            // being filled are not handled.
            InitializeDialog();
            AttachListeners();
        }

        public virtual SheetReportOptionsModel Model
        {
            get {return m_model;}
        }
        public virtual IDlgSheetReportOptions Dialog
        {
            get{return m_dlg;}
        }
        
        protected void AttachListeners()
        {
            m_dlg.OkButtonClicked += OnOkButtonClicked;
            m_dlg.SheetNumberChanged += OnSheetNumberChanged;
            m_dlg.PerfectingSideChanged += OnPerfectingSideChanged;
            
            m_dlg.OnOpenFileBrowserDelegate += OnOpenFileBrowserClickDelegate;
            m_dlg.OnActualModeDelegate += OnActualModeChanged;
        }        
        
        public void InitializeDialog()
        {
            m_dlg.SetSheetNumber(m_model.SheetNumber);
            // Always starts on the front side, regardless of the model's IsFrontPerfecting.
            m_dlg.SetPerfectingSheetSide(true);
            m_dlg.SetActualMode(m_model.ActualMode);
        }

        /// <summary>
        /// Called when the OK button is clicked
        /// </summary>
        private void OnOkButtonClicked()
        {
            // Nothing happens if nobody subscribed.
            eOkButtonClicked?.Invoke();
        }

        private void OnSheetNumberChanged(int iSheetNumber)
        {
            m_model.SheetNumber = iSheetNumber;
        }
        
        private void OnActualModeChanged(bool bActualMode)
        {
            m_model.ActualMode = bActualMode;
        }
        
        /// <summary>
        /// Switching sides reloads the sheet number from the source and shows it again, replacing
        /// any number the user typed for the other side.
        /// </summary>
        private void OnPerfectingSideChanged(bool bIsFront)
        {
            m_model.IsFrontPerfecting = bIsFront;
            m_model.UpdateSheetNumber();
            m_dlg.SetSheetNumber(m_model.SheetNumber);
                        
        }

        public virtual void ReInit(int iJobID, bool bIsPerfecting)
        {
            // ResetDefaults selects the front side and recomputes the sheet number, so the dialog
            // values below reflect the new job. The attribute selection map comes from the base
            // ReportOptionsModel.
            m_model.ResetDefaults(iJobID);
            m_dlg.InitSelectedAttributes(m_model.GetAttributeTypeToSelectedStateMap());
            m_dlg.SetSheetNumber(m_model.SheetNumber); 
            m_dlg.SetPerfectingSheetSide(m_model.IsFrontPerfecting); 
            // Perfecting controls are hidden when the job is not perfecting.
            m_dlg.SetPerfectingVisible(bIsPerfecting);
        }
        
        public virtual void Close()
        {
            // The dialog is null only for instances made with the protected constructor.
            if(m_dlg != null)
            {
                m_dlg.Close();
            }
        }
        private void OnOpenFileBrowserClickDelegate()
        {
            eOpenFileBrowser?.Invoke();
        }

        private readonly SheetReportOptionsModel m_model;
        private readonly IDlgSheetReportOptions  m_dlg;
    }
}
