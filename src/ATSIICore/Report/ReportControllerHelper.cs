/*
 * Gives callers outside the controller hierarchy the INI file access and report opening of
 * ReportController. It implements each abstract member by throwing NotSupportedException, so only
 * the INI accessors, the Filename setter and ShowResults can be used. ShowResults opens the file
 * directly and does not consult the OpenFileInBrowser setting.
 */
using System.Collections.Generic;
using System.Xml;
using GenericGUI;
using AlraLio.Utility.Collections;
using AlraLio.Utility.Diagnostics;
using AlraLio.Utility.IniFile;
using Environment = System.Environment;
using InvalidOperationException = System.InvalidOperationException;

namespace ATSIICore.Report
{
    public class ReportControllerHelper : ReportController, IReportControllerHelper
    {
        public ReportControllerHelper(INIFileFactory iniFileFactory, string strFileIniName)
            : base(iniFileFactory, strFileIniName)
        {
        }

        protected override Dictionary<EAttributeType, bool> GetAttributeTypeToSelectedMap()
        {
            // Throws NotSupportedException on every call.
            throw new System.NotSupportedException();
        }

        protected override System.Xml.XmlDocument GetXmlReport(Set setAttributes)
        {
            throw new System.NotSupportedException();
        }

        protected override void DisplayPopUp()
        {
            throw new System.NotSupportedException();
        }

        protected override void Close()
        {
            throw new System.NotSupportedException();
        }

        public IFormattedINIFile IniFileReader
        {
            get { return m_reportIniFile; }
        }

        /// <summary>
        /// Write-only; the value is read back only by ShowResults and by the base LaunchReport.
        /// </summary>
        public string Filename
        {
            set { m_strReportFilename = value; }
        }

        #region method: ShowResults

        /// <summary>
        /// Opens the file set through Filename unconditionally; the shower argument is not used and
        /// the ShowReport flag is not checked.
        /// </summary>
        public void ShowResults(ShowerWaitDialog shower)
        {
            new ProcessUtility().OpenDocumentWhenSystemIsIdle(m_strReportFilename);
        }

        #endregion
    }
}
