/*
 * Gets and sets a job's paper target colors, overall and for each side.
 */
using ATSIICore.Targets;

namespace ATSIICore.Jobs
{
    public interface IPaperHolder
    {
		  TargetColor GetPaper();
		  TargetColor GetPaperBack();
		  TargetColor GetPaperFront();
		  void SetPaper(TargetColor tcPaper);
		  void SetPaperBack(TargetColor tcPaper);
    }
}
