/*
 * Base class for report controllers: it reads and writes the Report/OpenFileInBrowser INI setting
 * and decides how a finished report is shown. Subclasses supply the attribute selection, the XML
 * report, a popup and closing. ShowReportResults checks the INI setting. When the setting says to
 * open the file, it arms a private flag; otherwise it calls DisplayPopUp. LaunchReport later opens
 * m_strReportFilename only if that flag is armed, then clears it.
 */
using System;
using System.Collections.Generic;
using GenericGUI;
using AlraLio.Utility.Collections;
using AlraLio.Utility.Diagnostics;
using AlraLio.Utility.IniFile;
using Environment=System.Environment;
using InvalidOperationException=System.InvalidOperationException;

namespace ATSIICore.Report
{
    //Resources to generate report
    public abstract class ReportController
    {
        /// <summary>
        /// Left null by the parameterless constructor; a subclass built that way must assign it
        /// before any INI method is called.
        /// </summary>
        protected IFormattedINIFile m_reportIniFile;
        /// <summary>
        /// Must be set before LaunchReport can open anything; a null value makes LaunchReport do
        /// nothing.
        /// </summary>
        protected string m_strReportFilename;

        //Parameters
        public readonly string m_strOpenFileInBrowser = "OpenFileInBrowser";
        public readonly string m_strReport = "Report";

        protected ReportController(IFormattedINIFile iniFileReader)
        {
            m_reportIniFile = iniFileReader;
        }

        protected ReportController(INIFileFactory iniFileFactory, string strFileIniName)
        {
            m_reportIniFile = iniFileFactory.CreateINIFile(strFileIniName);
        }

        protected ReportController()
        {
        }

        protected virtual void OpenDocument(string strReportFileSpec)
        {
            // Hands the path to ProcessUtility, which opens the document when the system is idle.
            new ProcessUtility().OpenDocumentWhenSystemIsIdle(strReportFileSpec);
        }

        protected abstract Dictionary<EAttributeType, bool> GetAttributeTypeToSelectedMap();

        protected abstract System.Xml.XmlDocument GetXmlReport
            (Set setAttributes);

        public virtual bool GetOpenFileInBrowserFromIniFile()
        {
            // Reads the OpenFileInBrowser key from the Report section; the cast means the INI
            // object must also implement IINIFile.
            string sendValue = ((IINIFile)m_reportIniFile).GetIniValue(m_strReport, m_strOpenFileInBrowser);

            switch (sendValue)
            {
                case "true":
                    return true;
                case "false":
                    return false;
                // Matching is exact and case-sensitive, so "True", an empty value or a missing key
                // all return true; only the lowercase string "false" gives false.
                default: //Default to true, as this was option before
                    return true;
            }
        }

        /// <summary>
        /// Writes lowercase "true" or "false", the only spellings the reader above matches exactly.
        /// </summary>
        public void SetOpenFileInBrowserFrominiFile (bool bOpenFile)
        {
            string s;
            if (bOpenFile)
                s = "true";
            else
                s = "false";

            ((IINIFile)m_reportIniFile).SetValue(m_strReport, m_strOpenFileInBrowser, s);
        }

        /// <summary>
        /// Armed by ShowReportResults and cleared by LaunchReport, so a report opens at most once
        /// for each ShowReportResults call.
        /// </summary>
        private bool ShowReport { get; set; }

        #region LaunchReport
        /// <summary>
        /// Call after ShowReportResults; if the INI setting led to a popup instead, the flag is
        /// unset and nothing opens here.
        /// </summary>
        protected void LaunchReport()
        {
            if (m_strReportFilename != null && ShowReport)
            {
                OpenDocument(m_strReportFilename);
                ShowReport = false;
            }
        }
        #endregion

        #region ShowReportResults
        protected virtual void ShowReportResults(ShowerWaitDialog oShower)
        {
            try
            {
                if (GetOpenFileInBrowserFromIniFile())
                {
                    ShowReport = true;
                }
                else //popup dialog box
                {
                    DisplayPopUp();
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading the INI file or from the popup is shown through the
                // wait dialog and not rethrown.
                oShower.PopupErrorMessageBox(ex);
            }

        }
        #endregion

        protected abstract void DisplayPopUp();

        protected abstract void Close();
    }

}
