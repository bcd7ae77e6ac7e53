/*
 * Creates JobAndDensityInfoHolder instances through a virtual method, so a subclass can return a
 * different holder.
 */
using ATSIICore.Density;
using ATSIICore.Jobs;

namespace ATSIICore.OutputGenerator
{
	public class JobAndDensityInfoHolderFactory
	{
		public virtual JobAndDensityInfoHolder CreateJobAndDensityInfoHolder( 
			Job job, IDensityCollectorHolder densityCollectorMap, int nStartingColumnNumber, bool jobSheetSide)
		{
			return new JobAndDensityInfoHolder( job, densityCollectorMap, nStartingColumnNumber, jobSheetSide );
		}
	}
}
