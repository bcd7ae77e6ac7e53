/*
 * Lists the attribute types shown for paper under a delta E formula, and tests one attribute
 * against a patch type.
 */
using ColorBar;

namespace ATSIICore
{
	public interface IShowableAttributes
	{
		EAttributeType[] GetShowableAttributeTypesForPaper(EDeltaECalculation eDeltaECalculation);
		bool IsAttributeShow(EAttributeType eAttributeType, EPatchType ePatchType);
	}
}
