/*
 * Holds a visual score in public mutable fields; the arrays hold 16 ink names, 16 ink scores and
 * 14 defect flags.
 */
namespace ATSIICore.FileWriters
{
    public class VisualScore
    {
        public int numInks;
        public string[] inkName = new string[16];
        public int[] inkScore = new int[16];
        public int printClarityScore;
        public bool[] defect = new bool[14];
        public string barcodeQuality;
            
        public VisualScore()
        {

        }
    }
}
