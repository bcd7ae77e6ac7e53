namespace ATSIICore.Connection.Instrument
{
    using System;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Names the files of a measure color reference (calibration check): the HTML report of each check,
    /// stamped with its time, and the file that keeps the last check's data.
    /// </summary>
    public class CalibrationCheckFileNamer
    {
        private const string HTML_FILE_PREFIX = "MeasureColorReference_";
        private const string HTML_FILE_EXTENSION = ".html";
        private const string TIMESTAMP_FORMAT = "yyyy-MM-dd'T'HH-mm-ss";
        private const string CCV_FILE_NAME = "LastMeasureColorReference.ccv";

        private readonly string _strHtmlPath;
        private readonly string _strCcvPath;

        /// <param name="strHtmlPath">Folder of the HTML reports</param>
        /// <param name="strCcvPath">Folder of the last check's data file</param>
        public CalibrationCheckFileNamer(string strHtmlPath, string strCcvPath)
        {
            if (strHtmlPath == null) throw new ArgumentNullException("strHtmlPath");
            if (strCcvPath == null) throw new ArgumentNullException("strCcvPath");

            _strHtmlPath = strHtmlPath;
            _strCcvPath = strCcvPath;
        }

        /// <summary>
        /// Path of the HTML report of the check made at the time given; creates the report folder when it is missing.
        /// </summary>
        public string GetHTMLOuputPath(DateTime timestamp)
        {
            if (!Directory.Exists(_strHtmlPath))
            {
                Directory.CreateDirectory(_strHtmlPath);
            }
            return _strHtmlPath + "\\" + HTML_FILE_PREFIX + timestamp.ToString(TIMESTAMP_FORMAT, CultureInfo.InvariantCulture) + HTML_FILE_EXTENSION;
        }

        /// <summary>
        /// Path of the file that keeps the data of the last check.
        /// </summary>
        public string GetCCVOutputPath()
        {
            return _strCcvPath + "\\" + CCV_FILE_NAME;
        }
    }
}
