/*
 * Exports an XML report to PDF. GenerateReport gathers the selected attribute types, failing if
 * there are none, and asks the user where to save the PDF. If a path is given, it runs a long task
 * under the wait dialog. That task gets the XML from the supplied delegate and saves it to
 * dataPath. It copies the report layout next to that data, and for summary layouts also copies any
 * Top and Bottom companions. Finally it renders the copied layout to PDF at the chosen location.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using GenericGUI;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Configuration;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Export.Pdf.Page;
using GrapeCity.ActiveReports.Rendering.IO;
using AlraLio.Utility.Collections;
using Settings = GrapeCity.ActiveReports.Export.Pdf.Page.Settings;


namespace ATSIICore.Report
{
    public class ReportGenerator : IReportGenerator
    {
        /// <summary>
        /// Holds the path chosen in the last GenerateReport call, or null if the user cancelled;
        /// ReportFileName returns it.
        /// </summary>
        private string _reportDestination;
        readonly string _reportName;

        public ReportGenerator(string reportName)
        {
            _reportName = reportName;
        }


        public virtual void GenerateReport(
            string defaultReportDestination,
            string strReportType,
            System.Collections.Generic.Dictionary<EAttributeType, bool> attributes,
            GetReportDelegate getter,
            string reportPath,
            string dataPath,
            ShowerWaitDialog oShower
        )
        {
            // Done before the file dialog, so an empty selection throws before the user is asked
            // for a path.
            Set uniqueSelectedAttributeTypes = GetUniqueSelectedAttributeTypes(attributes);

            _reportDestination = oShower.PopupExportFileDialogWithDefaultFileName (
                ResourceBundleATSIICore.GetResourceBundle().GetString("pdf files (*.pdf)|*.pdf|All files (*.*)|*.*"),
                defaultReportDestination
            );

            // A null path means the dialog was cancelled, and no task runs.
            if (_reportDestination != null)
            {
                var task = new GenerateReportLongTask (
                    uniqueSelectedAttributeTypes,
                    _reportDestination,
                    reportPath,
                    dataPath);

                // The getter delegate goes to the wait dialog, which passes it back as the obj
                // argument of DoTask.
                oShower.ShowWaitDialog (task, getter, ResourceBundleATSIICore.GetResourceBundle().GetString("GENERATING REPORT"));
            }
        }

        private static Set GetUniqueSelectedAttributeTypes (IDictionary attributes)
        {
            var uniqueSelectedAttributeTypes = new Set ();
            IDictionaryEnumerator enumerator = attributes.GetEnumerator ();

            while (enumerator.MoveNext ())
            {
                // Keeps only keys whose value is true. Example: {L:true, A:false, B:true} gives
                // {L, B}.
                var type = (bool)enumerator.Value;
                if (type)
                {
                    uniqueSelectedAttributeTypes.Add (enumerator.Key);
                }
            }

            if (uniqueSelectedAttributeTypes.Count == 0)
            {
                throw new ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("You must select at least one computation type."));
            }

            return uniqueSelectedAttributeTypes;
        }

        public virtual string ReportFileName
        {
            get { return _reportDestination; }
        }

        public virtual string ReportName
        {
            get { return _reportName; }
        }

        #region Nested type: GenerateReportLongTask
        /// <summary>
        /// Runs on the wait dialog with everything it needs captured in its constructor; the
        /// delegate is the only input supplied at run time.
        /// </summary>
        private class GenerateReportLongTask : ILongTask
        {
            private readonly Set m_setAttributes;
            private readonly string m_strFileFullNameAndPath;
            private readonly string m_ReportPath;
            private readonly string m_DataPath;

            public GenerateReportLongTask (Set setAttributes, string strFileFullNameAndPath, string reportPath, string dataPath)
            {
                m_setAttributes = setAttributes;
                m_strFileFullNameAndPath = strFileFullNameAndPath;
                m_ReportPath = reportPath;
                m_DataPath = dataPath;
            }


            public void DoTask (object obj)
            {
              // The delegate receives the attribute set, so only the selected attribute types
              // reach the XML.
              XmlDocument report = ((GetReportDelegate)obj)(m_setAttributes);
              report.Save(m_DataPath);
              
              FileInfo info = new FileInfo(m_strFileFullNameAndPath);
              // Deletes any existing PDF at the target path before rendering.
              if(info.Exists)
                  info.Delete();
              
              //Copy the report file into the directory the data file is located in
              info = new FileInfo(m_DataPath);
              string dir = info.DirectoryName;
              info = new FileInfo(m_ReportPath);
              string dest = Path.Combine(dir, info.Name);
              // The layout is copied into the data file's directory, overwriting any earlier copy,
              // so the layout that is rendered sits beside the XML it reads.
              info.CopyTo(dest, true);           

              // The check ignores case, but the Replace calls below match "Report"
              // case-sensitively and replace every occurrence in the path. Example: a path ending
              // SummaryReport.rdlx looks for SummaryTop.rdlx and SummaryBottom.rdlx; missing
              // companions are skipped.
              if (m_ReportPath.ToUpper().Contains("SUMMARY"))
              {
                info = new FileInfo(m_ReportPath.Replace("Report", "Top"));
                if (info.Exists)
                {
                  string destTop = Path.Combine(dir, info.Name);
                  info.CopyTo(destTop, true);           
                }

                info = new FileInfo(m_ReportPath.Replace("Report", "Bottom"));
                if (info.Exists)
                {
                  string destBottom = Path.Combine(dir, info.Name);
                  info.CopyTo(destBottom, true);           
                }
              }


              // Renders the copy in the data directory, not the original at m_ReportPath.
              info = new FileInfo(dest);

                var _report = new PageDocument(new PageReport(info)
                {
                    ConfigurationProvider = new DefaultConfigurationProvider()
                });
                var renderingExtension = new PdfRenderingExtension();

                // Writes output into the destination's directory, using its file name without
                // extension as the base name.
                var streamProvider = new FileStreamProvider(new DirectoryInfo(Path.GetDirectoryName(m_strFileFullNameAndPath)), Path.GetFileNameWithoutExtension(m_strFileFullNameAndPath));

                var renderingParameters = new Settings();

                string currentDirectory = Directory.GetCurrentDirectory();
                // Switches the process-wide current directory to the data directory during
                // rendering, so relative paths resolve there, then restores the previous
                // directory.
                Directory.SetCurrentDirectory(dir);
                _report.Render(renderingExtension, streamProvider, renderingParameters);
                Directory.SetCurrentDirectory(currentDirectory);
            }
        }
        #endregion
    }
}
