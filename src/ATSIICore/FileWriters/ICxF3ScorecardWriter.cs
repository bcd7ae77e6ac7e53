using ATSIICore.Jobs;

namespace ATSIICore.FileWriters
{
   /// <summary>
   /// Classes that implement this interface can export a CxF3 Document
   /// supporting attributes for Scorecard
   /// </summary>
   public interface ICxF3ScorecardWriter
   {
      /// <summary>
      /// Writes a CxF3 Document supporting attributes for Scorecard
      /// </summary>
      /// <param name="job">Job reference</param>
      /// <param name="sheetNumber">sheet number</param>
      /// <param name="filename">Output file name</param>
      /// <param name="isJobScore">True to include Job Score attributes</param>
      /// <param name="isNetProfiled">True to include netprofilercolorimetry</param>
      /// <param name="jsonJobScores">Job level scores string</param>
      void WriteCxF(Job job, int sheetNumber, string filename, bool isJobScore, bool isNetProfiled, string jsonJobScores="");
   }
}
