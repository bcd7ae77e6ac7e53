/*
 * Write side of color bar recognition: lock patch index, X position and alignment.
 */
using ColorBar;

namespace ATSIICore.Jobs
{
   public interface ISetRecognitionInformation
   {
      void SetLockPatchIndex(uint patchIndex);
      void SetLockPatchXPosition(double lockPatchXPosition);
      void SetColorbarAlignment(EAlignment alignment);
   }
}
