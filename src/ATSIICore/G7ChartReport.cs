/*
 * Declares the G7 chart report type, whose CreatePDF method receives a destination file path.
 */
using System;



namespace ATSIICore
{
    public class G7ChartReport
    {
        public G7ChartReport()
        {
        }

        public void CreatePDF(String filePath)
        {
        }
    }
}
