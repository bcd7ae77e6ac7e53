// Stand-in for GrapeCity ActiveReports, the vendor renderer of ATSIICore's .rdlx report layouts. A renderer
// is not rebuilt here: this plain stand-in reads the layout, takes the XML data file the layout names
// (its ConnectString "xmldoc=..."), and writes a plain PDF listing the layout's title and the report data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using GrapeCity.ActiveReports.Configuration;
using GrapeCity.ActiveReports.Export.Pdf.Page;
using GrapeCity.ActiveReports.Rendering.IO;

namespace GrapeCity.ActiveReports.Configuration
{
    public class DefaultConfigurationProvider
    {
    }
}

namespace GrapeCity.ActiveReports.Rendering.IO
{
    public class FileStreamProvider
    {
        private readonly DirectoryInfo _directory;
        private readonly string _strPrimaryName;

        public FileStreamProvider(DirectoryInfo directory, string strPrimaryName)
        {
            _directory = directory;
            _strPrimaryName = strPrimaryName;
        }

        internal Stream CreatePrimaryStream(string strExtension)
        {
            if (!_directory.Exists)
            {
                _directory.Create();
            }
            return File.Create(Path.Combine(_directory.FullName, _strPrimaryName + strExtension));
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Pdf.Page
{
    /// <summary>
    /// Empty in this stub, while the library's PDF Settings class carries export options;
    /// PageDocument.Render takes it but never reads it.
    /// </summary>
    public class Settings
    {
    }

    public class PdfRenderingExtension
    {
        private const int LinesPerPage = 60;

        internal void Render(string strTitle, IList<string> lines, Stream output)
        {
            var pages = new List<List<string>>();
            var page = new List<string> { strTitle, "" };
            foreach (string strLine in lines)
            {
                if (page.Count == LinesPerPage)
                {
                    pages.Add(page);
                    page = new List<string>();
                }
                page.Add(strLine);
            }
            pages.Add(page);

            var objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            var kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++)
            {
                kids.Append(4 + 2 * i).Append(" 0 R ");
            }
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            for (int i = 0; i < pages.Count; i++)
            {
                var content = new StringBuilder("BT /F1 10 Tf 40 800 Td 12 TL\n");
                foreach (string strLine in pages[i])
                {
                    content.Append('(').Append(Escape(strLine)).Append(") Tj T*\n");
                }
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + Encoding.ASCII.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(Encoding.ASCII.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int iXref = Encoding.ASCII.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int iOffset in offsets)
            {
                pdf.Append(iOffset.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(iXref).Append("\n%%EOF\n");
            byte[] bytes = Encoding.ASCII.GetBytes(pdf.ToString());
            output.Write(bytes, 0, bytes.Length);
        }

        private static string Escape(string strText)
        {
            var sb = new StringBuilder();
            foreach (char c in strText)
            {
                if (c == '(' || c == ')' || c == '\\')
                {
                    sb.Append('\\');
                }
                // Text is set in Helvetica at 10 points, every character outside printable ASCII
                // becomes '?', and none of the layout's design is drawn; the library renders the
                // report as it was designed.
                sb.Append(c < 32 || c > 126 ? '?' : c);
            }
            return sb.ToString();
        }
    }
}

namespace GrapeCity.ActiveReports
{
    public class PageReport
    {
        private readonly FileInfo _layout;

        /// <summary>
        /// This stub only keeps the file, so a missing or malformed layout first fails in
        /// PageDocument.Render; the library's PageReport loads the layout when it is constructed.
        /// </summary>
        public PageReport(FileInfo layout)
        {
            _layout = layout;
        }

        public DefaultConfigurationProvider ConfigurationProvider { get; set; }

        internal FileInfo Layout
        {
            get { return _layout; }
        }
    }
}

namespace GrapeCity.ActiveReports.Document
{
    public class PageDocument
    {
        private readonly PageReport _report;

        public PageDocument(PageReport report)
        {
            _report = report;
        }

        /// <summary>
        /// Reads the layout and the XML data it names (relative to the current directory, as the layout's
        /// data file is), and writes the rendered report through the stream provider.
        /// </summary>
        public void Render(PdfRenderingExtension renderingExtension, FileStreamProvider streamProvider, Settings settings)
        {
            var layout = new XmlDocument();
            layout.Load(_report.Layout.FullName);
            string strTitle = Path.GetFileNameWithoutExtension(_report.Layout.Name);
            var lines = new List<string>();
            foreach (XmlNode node in layout.GetElementsByTagName("ConnectString"))
            {
                foreach (string strPart in node.InnerText.Split(';'))
                {
                    string[] pair = strPart.Split(new[] { '=' }, 2);
                    if (pair.Length == 2 && pair[0].Trim().Equals("xmldoc", StringComparison.OrdinalIgnoreCase) && File.Exists(pair[1].Trim()))
                    {
                        var data = new XmlDocument();
                        data.Load(pair[1].Trim());
                        AddLines(data.DocumentElement, "", lines);
                    }
                }
            }
            using (Stream output = streamProvider.CreatePrimaryStream(".pdf"))
            {
                renderingExtension.Render(strTitle, lines, output);
            }
        }

        private static void AddLines(XmlElement element, string strIndent, List<string> lines)
        {
            bool bLeaf = true;
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    bLeaf = false;
                }
            }
            var sb = new StringBuilder(strIndent).Append(element.Name);
            foreach (XmlAttribute attribute in element.Attributes)
            {
                sb.Append(' ').Append(attribute.Name).Append('=').Append(attribute.Value);
            }
            if (bLeaf)
            {
                sb.Append(": ").Append(element.InnerText);
            }
            lines.Add(sb.ToString());
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    AddLines((XmlElement)child, strIndent + "  ", lines);
                }
            }
        }
    }
}
