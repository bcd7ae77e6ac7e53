/*
 * Supplies paper color data, optionally for one side, and accepts paper data read before the first
 * color bar patch.
 */
using ColorBar;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Jobs
{
    public interface IPaperRefls
   {
		  ColorData GetPaperColorData();
       ColorData GetPaperColorData(bool bFront);

       void SetPaperColorDataFromBeforeColorBar(ColorData paperColorData);
       bool UsePaperBeforeFirstPatch();
   }
}
