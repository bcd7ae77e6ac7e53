/*
 * Holds sheet-report options for one job. The sheet number and perfecting side live in fields,
 * while ActualMode reads and writes the INI file directly. ResetDefaults stores the job ID and
 * selects the front side before UpdateSheetNumber asks the OK-sheet source for that job's sheet
 * number.
 */
using ATSIICore.Sheets;
using ATSIICore.Utility;
using AlraLio.Utility;
using AlraLio.Utility.IniFile;

namespace ATSIICore.SheetReport.SheetReportOptions.Data
{ 
    public class SheetReportOptionsModel : ReportOptionsModel
    {
        public SheetReportOptionsModel(IOKSheetDataSource okSheetDataSource, ATS2IniFile ats2INIFile)
        {
            m_okSheetDataSource = okSheetDataSource;
            _ats2INIFile = ats2INIFile;
        }
        protected SheetReportOptionsModel()
        {
        }        
        
        /// <summary>
        /// Run this before relying on UpdateSheetNumber, since the job ID is otherwise 0.
        /// </summary>
        public virtual void ResetDefaults(int iJobId) 
        {
            m_iJobId = iJobId;
			IsFrontPerfecting = true;
			UpdateSheetNumber();
        }
        
        /// <summary>
        /// Set by the dialog and overwritten by UpdateSheetNumber whenever the side or job changes.
        /// </summary>
        public virtual int SheetNumber
        {
            get {return m_iSheetNumber;}
            set {m_iSheetNumber = value;}
        }
        
        public virtual bool IsFrontPerfecting
        {
            get {return m_bPerfectingIsFront;}
            set {m_bPerfectingIsFront = value;}
        }
        
        public virtual bool ActualMode
        {
            get {return _ats2INIFile.GetUseActualModeForSheetReport();}
            set {_ats2INIFile.SetUseActualModeForSheetReport(value);}
        }
        
        public virtual void UpdateSheetNumber()
        {
            // The lookup depends on both the job and the current side, so a side change needs a
            // new call.
            m_iSheetNumber = m_okSheetDataSource.GetOKSheetNumber(m_iJobId, 
                IsFrontPerfecting);
            
            // A result of -1 is replaced by sheet 1, so the model never reports -1.
            if(m_iSheetNumber == -1)
            {
                m_iSheetNumber = 1;
            }
        }
        
        private int m_iSheetNumber;
        private bool m_bPerfectingIsFront;
        private readonly IOKSheetDataSource m_okSheetDataSource;
        private readonly ATS2IniFile _ats2INIFile;
        private int m_iJobId;
    }
}
